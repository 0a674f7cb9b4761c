/*
 * Checks Module1's vector of wstrings: assign, range insert, bounds-checked access, iteration,
 * tidy and Split with each trim mode. Lists come from H.List, and iterators are moved by hand, by
 * adding 28 bytes (one wstring) to the element pointer at offset 4. A list from a fresh @new block
 * is treated as empty.
 */
using Xunit;

public unsafe class ListTests
{
	[Fact]
	public void AssignCopiesIntoEmptySmallerAndLargerLists()
	{
		std.vector_wstring* source = H.List("a,b,c");
		std.vector_wstring* empty = (std.vector_wstring*)Module1.@new(24U);
		std.vector_wstring* smaller = H.List("x");
		std.vector_wstring* larger = H.List("1,2,3,4,5");
		Module1.StringListAssign(empty, source);
		Module1.StringListAssign(smaller, source);
		Module1.StringListAssign(larger, source);
		Assert.Equal("a|b|c", H.Join(empty));
		Assert.Equal("a|b|c", H.Join(smaller));
		Assert.Equal("a|b|c", H.Join(larger));
		Module1.StringListAssign(larger, H.List("p"));
		// Shrinking to one element and then assigning three again checks growth after a shrink.
		Module1.StringListAssign(larger, source);
		Assert.Equal("a|b|c", H.Join(larger));
		// Assigning an empty list must empty the target.
		Module1.StringListAssign(larger, (std.vector_wstring*)Module1.@new(24U));
		Assert.True(Module1.StringListIsEmpty(larger));
	}

	[Fact]
	public void InsertRangeInTheMiddle()
	{
		std.vector_wstring* list = H.List("a,d");
		std.vector_wstring* source = H.List("b,c");
		std.vector_wstring.iterator where;
		std.vector_wstring.const_iterator first, last;
		Module1.StringListBegin(list, &where);
		*(int*)((byte*)&where + 4) += 28;
		Module1.StringListInsertRange(list, where, *Module1.StringListConstBegin(source, &first), *Module1.StringListConstEnd(source, &last));
		Assert.Equal("a|b|c|d", H.Join(list));
	}

	[Fact]
	public void AtOutOfRangeRaises()
	{
		std.vector_wstring* list = H.List("a,b");
		Assert.Equal("b", H.S(Module1.StringListElementAt(list, 1U)));
		// Index 2 of two reaches the runtime's invalid-parameter path, which raises
		// InvalidOperationException in this build.
		Assert.Throws<System.InvalidOperationException>(() => Module1.StringListAt(list, 2U));
	}

	[Fact]
	public void BeginToEndVisitsEachString()
	{
		std.vector_wstring* list = H.List("a,b,c");
		Module1.VarAuxContainerConstruct((std.list_clsSingleVar_aux*)list, null);
		std.vector_wstring.iterator it, end;
		Module1.StringListBegin(list, &it);
		Module1.StringListEnd(list, &end);
		string seen = "";
		for (; Module1.StringListIteratorNotEquals(&it, &end); *(int*)((byte*)&it + 4) += 28)
		{
			seen += H.S((std.wstring*)*(int*)((byte*)&it + 4));
		}
		Assert.Equal("abc", seen);
		Assert.True(Module1.StringListIteratorEquals(&it, &end));
	}

	[Fact]
	public void TidyFreesTheStrings()
	{
		std.vector_wstring* list = H.List("a,b");
		Module1.StringListTidy(list);
		// Tidy zeroes the three pointers at ints 3, 4 and 5, and the size then reads 0.
		Assert.Equal(new[] { 0, 0, 0 }, new[] { ((int*)list)[3], ((int*)list)[4], ((int*)list)[5] });
		Assert.Equal(0U, Module1.StringListSize(list));
	}

	/// <summary>
	/// Trim codes for " b ": 0 keeps it, 1 strips the front ("b "), 2 the back (" b"), 3 both
	/// ("b"). The empty piece between ",," is kept in every mode.
	/// </summary>
	[Theory]
	[InlineData(0, "a| b ||c")]
	[InlineData(1, "a|b ||c")]
	[InlineData(2, "a| b||c")]
	[InlineData(3, "a|b||c")]
	public void SplitTrimsEachPiece(int trim, string expected)
	{
		std.vector_wstring* list = H.List("old");
		// The list starts as "old", and none of it survives: Split replaces the contents.
		Module1.Split(list, H.W("a, b ,,c"), ',', (enumTrimLineType)trim);
		Assert.Equal(expected, H.Join(list));
	}
}
