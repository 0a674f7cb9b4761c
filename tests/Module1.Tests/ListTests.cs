using Xunit;

public unsafe class ListTests
{
	[Fact]
	public void AssignCopiesIntoEmptySmallerAndLargerLists()
	{
		std.bo* source = H.List("a,b,c");
		std.bo* empty = (std.bo*)Module1.@new(24U);
		std.bo* smaller = H.List("x");
		std.bo* larger = H.List("1,2,3,4,5");
		Module1.StringListAssign(empty, source);
		Module1.StringListAssign(smaller, source);
		Module1.StringListAssign(larger, source);
		Assert.Equal("a|b|c", H.Join(empty));
		Assert.Equal("a|b|c", H.Join(smaller));
		Assert.Equal("a|b|c", H.Join(larger));
		Module1.StringListAssign(larger, H.List("p"));
		Module1.StringListAssign(larger, source);
		Assert.Equal("a|b|c", H.Join(larger));
		Module1.StringListAssign(larger, (std.bo*)Module1.@new(24U));
		Assert.True(Module1.StringListIsEmpty(larger));
	}

	[Fact]
	public void InsertRangeInTheMiddle()
	{
		std.bo* list = H.List("a,d");
		std.bo* source = H.List("b,c");
		std.ba where;
		std.cg first, last;
		Module1.StringListBegin(list, &where);
		*(int*)((byte*)&where + 4) += 28;
		Module1.StringListInsertRange(list, where, *Module1.StringListConstBegin(source, &first), *Module1.StringListConstEnd(source, &last));
		Assert.Equal("a|b|c|d", H.Join(list));
	}

	[Fact]
	public void AtOutOfRangeRaises()
	{
		std.bo* list = H.List("a,b");
		Assert.Equal("b", H.S(Module1.StringListElementAt(list, 1U)));
		Assert.Throws<System.InvalidOperationException>(() => Module1.StringListAt(list, 2U));
	}

	[Fact]
	public void BeginToEndVisitsEachString()
	{
		std.bo* list = H.List("a,b,c");
		Module1.VarAuxContainerConstruct((std.cc*)list, null);
		std.ba it, end;
		Module1.StringListBegin(list, &it);
		Module1.StringListEnd(list, &end);
		string seen = "";
		for (; Module1.StringListIteratorNotEquals(&it, &end); *(int*)((byte*)&it + 4) += 28)
		{
			seen += H.S((std.bd*)*(int*)((byte*)&it + 4));
		}
		Assert.Equal("abc", seen);
		Assert.True(Module1.StringListIteratorEquals(&it, &end));
	}

	[Fact]
	public void TidyFreesTheStrings()
	{
		std.bo* list = H.List("a,b");
		Module1.StringListTidy(list);
		Assert.Equal(new[] { 0, 0, 0 }, new[] { ((int*)list)[3], ((int*)list)[4], ((int*)list)[5] });
		Assert.Equal(0U, Module1.StringListSize(list));
	}

	[Theory]
	[InlineData(0, "a| b ||c")]
	[InlineData(1, "a|b ||c")]
	[InlineData(2, "a| b||c")]
	[InlineData(3, "a|b||c")]
	public void SplitTrimsEachPiece(int trim, string expected)
	{
		std.bo* list = H.List("old");
		Module1.Split(list, H.W("a, b ,,c"), ',', (enumTrimLineType)trim);
		Assert.Equal(expected, H.Join(list));
	}
}
