/*
 * Tests the variable, multi-variable, tree iterator, date and script item routines of Module1.
 * Each native object is built by hand and its fields are poked at fixed byte offsets. Multi builds
 * a multi-variable as a circular doubly linked list of long variables. Longs walks it back with
 * the module's iterator routines into comma-terminated text such as "7,8,1,". Tree, date and
 * script item tests set raw words and bytes, then check them through the module's getters, copy,
 * erase and tidy routines.
 */
using Xunit;

public unsafe class VariableTests
{
	/// <summary>
	/// Hands back 160 raw bytes from the module allocator, with no construction of its own.
	/// </summary>
	private static clsSingleVar* Var() => (clsSingleVar*)Module1.@new(160U);

	/// <summary>
	/// Word 20 of a multi-variable holds its sentinel node. The sentinel's first word is the first
	/// node and its second word the last node.
	/// </summary>
	private static int Head(void* multi) => *(int*)((byte*)multi + 20);

	// A multi-variable holding long variables, its nodes linked through the layout.
	private static clsMultiVar* Multi(params int[] values)
	{
		clsMultiVar* multi = (clsMultiVar*)Module1.@new(28U);
		Module1.MultiVarClear(multi);
		// The sentinel is read after MultiVarClear, and the loop dereferences it, so the clear has
		// to leave a valid node at word 20.
		int head = Head(multi);
		foreach (int value in values)
		{
			byte* node = (byte*)Module1.@new(168U);
			// The variable lives 8 bytes into the node, after the two link words.
			Module1.SingleVarConstructLong((clsSingleVar*)(node + 8), value);
			// The node is spliced in before the sentinel. Its first word points to the sentinel
			// and its second to the old last node. The old last node and the sentinel are then
			// pointed at it, and word 24 rises by one. For 1, 2, 3 the forward chain is head, 1,
			// 2, 3, head.
			int prev = *(int*)(head + 4);
			*(int*)node = head;
			*(int*)(node + 4) = prev;
			*(int*)prev = (int)node;
			*(int*)(head + 4) = (int)node;
			*(int*)((byte*)multi + 24) += 1;
		}
		return multi;
	}

	private static string Longs(clsMultiVar* multi)
	{
		if (*(int*)multi == 0)
		{
			// A multi-variable whose first word is zero gets its container constructed before any
			// iteration.
			Module1.VarAuxContainerConstruct((std.list_clsSingleVar_aux*)multi, null);
		}
		std.list_clsSingleVar.iterator it, end;
		Module1.MultiVarBegin(multi, &it);
		*(int*)((byte*)&end + 4) = Head(multi);
		string seen = "";
		// end copies the container word from it and takes the sentinel as its node, so the two
		// differ only in the node. Each step replaces it's node with that node's first word, the
		// next link.
		for (*(int*)&end = *(int*)&it; Module1.MultiVarIteratorNotEquals(&it, &end); *(int*)((byte*)&it + 4) = *(int*)*(int*)((byte*)&it + 4))
		{
			seen += Module1.SingleVarAsLong((clsSingleVar*)(*(int*)((byte*)&it + 4) + 8)) + ",";
		}
		return seen;
	}

	[Fact]
	public void ConstructorsSetTypeAndValue()
	{
		clsSingleVar* text = Var(), number = Var(), real = Var(), list = Var(), one = Var(), multi = Var(), date = Var();
		Module1.SingleVarConstructString(text, H.W("hello"));
		Module1.SingleVarConstructLong(number, 42);
		Module1.SingleVarConstructDouble(real, 3.9);
		Module1.SingleVarConstructList(list, H.List("a,b"));
		Module1.SingleVarConstructList(one, H.W("only"));
		Module1.SingleVarConstructMultiVar(multi, Multi(1, 2, 3));
		Module1.DateTimeConstruct(Module1.SingleVarGetDate(date));
		Module1.SingleVarConstructDate(date, H.Date(new System.DateTime(2020, 5, 6)));
		Assert.Equal("hello", H.S((std.wstring*)((byte*)text + 60)));
		// The expected type codes are 1 for string, 2 for long, 3 for double, 6 for both list
		// forms, 5 for the multi-variable and 7 for date.
		Assert.Equal(new[] { 1, 2, 3, 6, 6, 5, 7 }, new[] { (int)Module1.SingleVarGetType(text), (int)Module1.SingleVarGetType(number), (int)Module1.SingleVarGetType(real), (int)Module1.SingleVarGetType(list),
			(int)Module1.SingleVarGetType(one), (int)Module1.SingleVarGetType(multi), (int)Module1.SingleVarGetType(date) });
		Assert.Equal("a|b", H.Join(Module1.SingleVarGetList(list)));
		Assert.Equal("only", H.Join(Module1.SingleVarGetList(one)));
		Assert.Equal("1,2,3,", Longs(Module1.SingleVarGetMultiVar(multi)));
		Assert.Equal(new System.DateTime(2020, 5, 6), H.Get(Module1.SingleVarGetDate(date)));
		// AsLong truncates 3.9 to 3 and returns the element count for the list (2) and the
		// multi-variable (3).
		Assert.Equal(new[] { 42, 3, 2, 3 }, new[] { Module1.SingleVarAsLong(number), Module1.SingleVarAsLong(real), Module1.SingleVarAsLong(list), Module1.SingleVarAsLong(multi) });
	}

	[Fact]
	public void AsLongAndIsEmptyFollowTheType()
	{
		clsSingleVar* v = Var();
		Module1.SingleVarConstructString(v, H.W("0x1F"));
		// AsLong on a string parses the hex text: 0x1F gives 31.
		Assert.Equal(31, Module1.SingleVarAsLong(v));
		Assert.False(Module1.SingleVarIsEmpty(v));
		Module1.SingleVarConstructString(v, H.W(""));
		Assert.True(Module1.SingleVarIsEmpty(v));
		Module1.SingleVarConstructLong(v, 0);
		Assert.True(Module1.SingleVarIsEmpty(v));
		Module1.SingleVarConstructDouble(v, 0.0);
		Assert.True(Module1.SingleVarIsEmpty(v));
		Module1.SingleVarConstructList(v, (std.vector_wstring*)Module1.@new(24U));
		Assert.True(Module1.SingleVarIsEmpty(v));
		Module1.SingleVarConstructMultiVar(v, Multi());
		Assert.True(Module1.SingleVarIsEmpty(v));
		Module1.DateTimeConstruct(Module1.SingleVarGetDate(v));
		clsDateTime* date = H.Date(default);
		Module1.DateTimeSetSeconds(date, 12345U);
		Module1.SingleVarConstructDate(v, date);
		// A date of 12345 seconds is not empty, and AsLong returns those seconds.
		Assert.False(Module1.SingleVarIsEmpty(v));
		Assert.Equal(12345, Module1.SingleVarAsLong(v));
	}

	[Fact]
	public void ClearKeepsTheNameUnlessAsked()
	{
		clsSingleVar* v = Var();
		Module1.SingleVarConstructString(v, H.W("value"));
		Module1.WideStringAssign(Module1.SingleVarGetName(v), H.W("name"));
		// Clear with false resets the type to None and the value text at offset 60, but keeps the
		// name.
		Module1.SingleVarClear(v, false);
		Assert.Equal(enumVariableType.enumVariableType_None, Module1.SingleVarGetType(v));
		Assert.True(Module1.SingleVarIsEmpty(v));
		Assert.Equal("", H.S((std.wstring*)((byte*)v + 60)));
		Assert.Equal("name", H.S(Module1.SingleVarGetName(v)));
		Module1.SingleVarClear(v, true);
		Assert.Equal("", H.S(Module1.SingleVarGetName(v)));
	}

	[Fact]
	public void MultiVarsInsertCopyAndErase()
	{
		clsMultiVar* source = Multi(7, 8);
		clsMultiVar* target = Multi(1);
		std.list_clsSingleVar.iterator where, first, last;
		Module1.MultiVarBegin(target, &where);
		Module1.MultiVarBegin(source, &first);
		*(int*)((byte*)&last + 4) = Head(source);
		// where is target's first node and the range runs from source's first node up to its
		// sentinel. Both 7 and 8 land before 1.
		Module1.MultiVarInsertRange((std.list_clsSingleVar*)target, where, first, last);
		Assert.Equal("7,8,1,", Longs(target));
		clsSingleVar* copy = Var();
		Module1.SingleVarConstructMultiVar(copy, target);
		// The copy still reads 7,8,1 after target is cleared, so constructing from a
		// multi-variable copies the nodes.
		Module1.MultiVarClear(target);
		Assert.True(Module1.MultiVarIsEmpty(target));
		clsMultiVar* copied = Module1.SingleVarGetMultiVar(copy);
		Assert.Equal("7,8,1,", Longs(copied));
		std.list_clsSingleVar.const_iterator at;
		std.list_clsSingleVar.const_iterator* next = (std.list_clsSingleVar.const_iterator*)Module1.@new(8U);
		Module1.MultiVarBegin(copied, (std.list_clsSingleVar.iterator*)&at);
		// second is the first node's next link. Erase must report it through next once the first
		// node is gone.
		int second = *(int*)*(int*)((byte*)&at + 4);
		Module1.MultiVarErase(copied, next, at);
		Assert.Equal(second, *(int*)((byte*)next + 4));
		Assert.Equal("8,1,", Longs(copied));
		*(int*)((byte*)&at + 4) = Head(copied);
		std.list_clsSingleVar.const_iterator atEnd = at;
		// Erasing at the sentinel throws.
		Assert.Throws<System.InvalidOperationException>(() => Module1.MultiVarErase(copied, next, atEnd));
		Module1.MultiVarMapDestruct((std.list_clsSingleVar*)copied);
		// After destruction the sentinel word reads zero.
		Assert.Equal(0, Head(copied));
	}

	[Fact]
	public void TreeIteratorsWalkInKeyOrder()
	{
		std.map_int* tree = (std.map_int*)Module1.@new(28U);
		Module1.VarAuxContainerConstruct((std.list_clsSingleVar_aux*)tree, null);
		byte* head = (byte*)Module1.@new(24U), one = (byte*)Module1.@new(24U), two = (byte*)Module1.@new(24U), three = (byte*)Module1.@new(24U);
		*(int*)((byte*)tree + 24) = (int)head;
		head[21] = 1;
		int h = (int)head;
		// Link writes left, parent, right and key at 0, 4, 8 and 12. The head points to one as
		// left, two as parent and three as right. Two is the root over one and three, whose links
		// lead back to the head.
		Link(head, (int)one, (int)two, (int)three, 0);
		Link(two, (int)one, h, (int)three, 2);
		Link(one, h, (int)two, h, 1);
		Link(three, h, (int)two, h, 3);
		std.map_int.iterator end;
		std.map_int.const_iterator* it = (std.map_int.const_iterator*)Module1.MapEndIterator(tree, &end);
		string keys = "";
		for (int i = 0; i < 3; i++)
		{
			keys += *Module1.MapNodeKey(Module1.MapConstIteratorNode(Module1.MapConstIteratorDecrement(it)));
		}
		// Three decrements from end visit 3, 2 and 1, and a fourth throws. The iterator stays on
		// 1, so the next increments give 2 and 3, building "32123".
		Assert.Throws<System.InvalidOperationException>(() => Module1.MapConstIteratorDecrement(it));
		for (int i = 0; i < 2; i++)
		{
			keys += *Module1.MapNodeKey(Module1.MapConstIteratorNode(Module1.MapConstIteratorIncrement(it)));
		}
		Assert.Equal("32123", keys);
		Assert.True(Module1.MapConstIteratorEquals(Module1.MapConstIteratorIncrement(it), (std.map_int.const_iterator*)&end));
		// Incrementing again after reaching end throws.
		Assert.Throws<System.InvalidOperationException>(() => Module1.MapConstIteratorIncrement(it));
		Module1.MapEraseSubtree(tree, (std._Tree_nod._Node*)two);
		// Erasing from the root leaves every erased key word at zero, while the head's byte 21
		// stays 1.
		Assert.Equal(new[] { 0, 0, 0, 1 }, new[] { *(int*)(one + 12), *(int*)(two + 12), *(int*)(three + 12), (int)head[21] });
	}

	private static void Link(byte* node, int left, int parent, int right, int key)
	{
		*(int*)node = left;
		*(int*)(node + 4) = parent;
		*(int*)(node + 8) = right;
		*(int*)(node + 12) = key;
	}

	[Fact]
	public void DatesSetAssignAndCompare()
	{
		clsDateTime* date = H.Date(default);
		Module1.DateTimeSetDateTime(date, 2024, 2, 29, 13, 14, 15);
		Assert.Equal(new System.DateTime(2024, 2, 29, 13, 14, 15), H.Get(date));
		Module1.DateTimeSetDate(date, 2023, 1, 2);
		Assert.Equal(new System.DateTime(2023, 1, 2), H.Get(date).Date);
		Module1.DateTimeSetTime(date, 1, 2, 3);
		Assert.Equal(new System.TimeSpan(1, 2, 3), H.Get(date).TimeOfDay);
		Module1.DateTimeSetSeconds(date, 90061U);
		// 90061 seconds is 86400 + 3600 + 60 + 1, one day, hour, minute and second after the start
		// of year 1.
		Assert.Equal(new System.DateTime(1, 1, 2, 1, 1, 1), H.Get(date));
		Module1.DateTimeSetNow(date);
		Assert.InRange((System.DateTime.Now - H.Get(date)).TotalSeconds, 0, 5);
		clsDateTime* later = H.Date(new System.DateTime(2030, 1, 1));
		clsDateTime* same = H.Date(default);
		Module1.DateTimeAssign(same, later);
		Assert.Equal(new System.DateTime(2030, 1, 1), H.Get(same));
		Assert.True(Module1.DateTimeGreaterThan(later, date));
		Assert.False(Module1.DateTimeGreaterThan(same, later));
		Assert.True(Module1.DateTimeLessOrEqual(same, later));
		Assert.False(Module1.DateTimeLessOrEqual(later, date));
	}

	private static clsFMPScriptItem* Item(int id, string text)
	{
		byte* item = (byte*)Module1.@new(140U);
		// The date at offset 120 is constructed before anything is assigned into it.
		Module1.DateTimeConstruct((clsDateTime*)(item + 120));
		*(int*)item = id;
		*(int*)(item + 4) = id + 1;
		for (int i = 0; i < 4; i++)
		{
			// The four wide strings start at 8 and are 28 bytes apart; each gets the text plus its
			// index.
			Module1.WideStringAssign((std.wstring*)(item + 8 + 28 * i), H.W(text + i));
		}
		*(int*)(item + 124) = id + 2;
		*(int*)(item + 132) = id + 3;
		item[128] = item[129] = item[136] = item[137] = 1;
		// The date is January 1 of year 2000 + id.
		System.DateTime when = new System.DateTime(2000 + id, 1, 1);
		Module1.DateTimeAssign((clsDateTime*)(item + 120), &when);
		return (clsFMPScriptItem*)item;
	}

	private static string Fields(clsFMPScriptItem* item)
	{
		byte* p = (byte*)item;
		// The fields are read back in the order Item wrote them, ending with the date's year.
		return string.Join(",", *(int*)p, *(int*)(p + 4), H.S((std.wstring*)(p + 8)), H.S((std.wstring*)(p + 36)), H.S((std.wstring*)(p + 64)), H.S((std.wstring*)(p + 92)),
			*(int*)(p + 124), p[128], p[129], *(int*)(p + 132), p[136], p[137], H.Get(p + 120).Year);
	}

	[Fact]
	public void ScriptItemsCopyAndTidy()
	{
		clsFMPScriptItem* source = Item(5, "script");
		clsFMPScriptItem* target = Item(0, "");
		Module1.ScriptItemAssign(target, source);
		// For id 5 Item wrote 5 and 6, script0 to script3, 7 with two set bytes, 8 with two set
		// bytes, and year 2005.
		Assert.Equal("5,6,script0,script1,script2,script3,7,1,1,8,1,1,2005", Fields(target));
		byte* from = (byte*)Module1.@new(280U), to = (byte*)Module1.@new(280U);
		// Each 280-byte block holds two 140-byte items, so dates are constructed at 120 and 260.
		for (int i = 120; i < 280; i += 140)
		{
			Module1.DateTimeConstruct((clsDateTime*)(from + i));
			Module1.DateTimeConstruct((clsDateTime*)(to + i));
		}
		Module1.ScriptItemAssign((clsFMPScriptItem*)from, Item(1, "a"));
		Module1.ScriptItemAssign((clsFMPScriptItem*)(from + 140), Item(2, "b"));
		// CopyRange returns the first destination byte past the last copied item, here to + 280.
		Assert.True(Module1.ScriptItemCopyRange((clsFMPScriptItem*)from, (clsFMPScriptItem*)(from + 280), (clsFMPScriptItem*)to) == to + 280);
		Assert.Equal(Fields((clsFMPScriptItem*)(from + 140)), Fields((clsFMPScriptItem*)(to + 140)));
		std.vector_clsFMPScriptItem* list = (std.vector_clsFMPScriptItem*)Module1.@new(24U);
		((int*)list)[3] = (int)to;
		((int*)list)[4] = ((int*)list)[5] = (int)(to + 280);
		Module1.ScriptItemListTidy(list);
		// Tidy must zero all three words and the first word of the second item's date at to + 260.
		Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { ((int*)list)[3], ((int*)list)[4], ((int*)list)[5], *(int*)(to + 260) });
	}
}
