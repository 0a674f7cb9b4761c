/*
 * Tests the Module1 text helpers on wide and narrow strings. They cover nth-match search, in-place
 * replace, digit and numeric checks, number parsing, case-insensitive range comparison, path
 * separators and concatenation chain nodes. Results are compared with plain .NET values, and the
 * chain nodes are checked by reading raw 32-bit words from native memory.
 */
using Xunit;

public unsafe class TextTests
{
	[Fact]
	public void FindNthFindsCharactersAndSubstrings()
	{
		std.wstring* text = H.W("abcABCabc");
		// In "abcABCabc" the lowercase b sits at 1 and 7 and the uppercase B at 4. With the flag
		// false the second match is 7; with it true B also matches, so the second match is 4.
		Assert.Equal(7U, Module1.FindNth(text, 'b', false, 0U, 2));
		Assert.Equal(4U, Module1.FindNth(text, 'b', true, 0U, 2));
		// A count of -1 searched from Npos walks backward, so the last case-sensitive B, at 4, is
		// found.
		Assert.Equal(4U, Module1.FindNth(text, 'B', false, H.Npos, -1));
		Assert.Equal(H.Npos, Module1.FindNth(text, 'z', true, 0U, 1));
		// A count of zero matches nothing and yields Npos even though a is present.
		Assert.Equal(H.Npos, Module1.FindNth(text, 'a', false, 0U, 0));
		Assert.Equal(1U, Module1.FindNth(text, H.W("bc"), false, 0U, 1));
		// Ignoring case, "bc" matches at 1 and at "BC" at 4, so the second match is 4.
		Assert.Equal(4U, Module1.FindNth(text, H.W("bc"), true, 0U, 2));
		Assert.Equal(7U, Module1.FindNth(text, H.W("bc"), false, H.Npos, -1));
		Assert.Equal(H.Npos, Module1.FindNth(H.W(""), H.W("a"), false, 0U, 1));
	}

	[Fact]
	public void InPlaceReplaceAllReplacesEveryMatch()
	{
		std.wstring* text = H.W("a-b-c");
		Module1.InPlace_ReplaceAll(text, '-', '+', false);
		Assert.Equal("a+b+c", H.S(text));
		text = H.W("x.y.z");
		// The replacement is longer than the match, so the text grows from five to seven
		// characters.
		Module1.InPlace_ReplaceAll(text, H.W("."), H.W("::"), false);
		Assert.Equal("x::y::z", H.S(text));
		std.@string* narrow = H.N("a.b.c");
		Module1.InPlace_ReplaceAll(narrow, (sbyte)'.', (sbyte)'-', false);
		Assert.Equal("a-b-c", new string(Module1.NarrowStringCStr(narrow)));
		text = H.W("Banana");
		Module1.InPlace_ReplaceAll(text, 'a', 'A', true);
		// The B never matches a in any case, so the result is BAnAnA whether or not the second
		// call changes anything.
		Module1.InPlace_ReplaceAll(text, H.W("a"), H.W("A"), true);
		Assert.Equal("BAnAnA", H.S(text));
		narrow = H.N("Banana");
		Module1.InPlace_ReplaceAll(narrow, (sbyte)'a', (sbyte)'A', true);
		Assert.Equal("BAnAnA", new string(Module1.NarrowStringCStr(narrow)));
	}

	[Fact]
	public void NarrowTextFindsAndUppercases()
	{
		std.@string* text = H.N("abcabc");
		// Ignoring case, B matches the b at 1 and at 4, so the second is 4; case-sensitive,
		// "abcabc" has no B at all.
		Assert.Equal(4U, Module1.FindNth(text, (sbyte)'B', true, 0U, 2));
		Assert.Equal(H.Npos, Module1.FindNth(text, (sbyte)'B', false, 0U, 1));
		Assert.Equal((sbyte)'A', Module1.ToUpper((sbyte)'a'));
		Assert.Equal((sbyte)'1', Module1.ToUpper((sbyte)'1'));
		std.logic_error* error = (std.logic_error*)Module1.@new(40U);
		// The message is written into the string 12 bytes into the raw 40-byte block, and the
		// getter must return that same text.
		Module1.NarrowStringAssign((std.@string*)((byte*)error + 12), H.N("bad index"));
		Assert.Equal("bad index", new string(Module1.GetLogicErrorMessage(error)));
	}

	[Fact]
	public void DigitsAndNumbers()
	{
		Assert.True(Module1.HasDigits(H.W("ab1")));
		Assert.False(Module1.HasDigits(H.W("abc")));
		// The first flag allows a decimal point; without it "12.5" fails.
		Assert.True(Module1.IsNumeric(H.W("12.5"), true, false, false));
		Assert.False(Module1.IsNumeric(H.W("12.5"), false, false, false));
		Assert.False(Module1.IsNumeric(H.W("1.2.3"), true, false, false));
		// The last flag permits more than one point, which "1.2.3" needs.
		Assert.True(Module1.IsNumeric(H.W("1.2.3"), true, false, true));
		// The middle flag lets surrounding spaces pass.
		Assert.True(Module1.IsNumeric(H.W(" 12 "), false, true, false));
		Assert.False(Module1.IsNumeric(H.W(" 12 "), false, false, false));
		// A letter fails with every flag on, and so does empty text.
		Assert.False(Module1.IsNumeric(H.W("12a"), true, true, true));
		Assert.False(Module1.IsNumeric(H.W(""), true, true, true));
		// The 0x prefix is honoured: 0x1F is 16 + 15 = 31.
		Assert.Equal(31, Module1.UCStringToLong(H.W("0x1F")));
		Assert.Equal(3.25, Module1.UCStringToDouble(H.W("3.25")));
	}

	[Fact]
	public void CaseInsensitiveEqualRangeIgnoresCase()
	{
		fixed (char* a = "Hello", b = "hELLO", c = "Help!")
		{
			// Five characters of "Hello" are compared with "hELLO"; "Help!" differs at the fourth
			// character.
			Assert.True(Module1.CaseInsensitiveEqualRange(a, a + 5, b, default, default, default));
			Assert.False(Module1.CaseInsensitiveEqualRange(a, a + 5, c, default, default, default));
		}
	}

	/// <summary>
	/// Styles 0 to 2 append a slash and style 3 a backslash. No separator is added when the path
	/// already ends with one, and empty text becomes a lone separator.
	/// </summary>
	[Theory]
	[InlineData(0, "a", "a/")]
	[InlineData(1, "", "/")]
	[InlineData(2, "a/", "a/")]
	[InlineData(3, "a", "a\\")]
	[InlineData(3, "a\\", "a\\")]
	public void AppendPathSeparatorAddsOneSeparator(int style, string path, string expected)
	{
		std.wstring* text = H.W(path);
		Module1.AppendPathSeparator(text, (enumPathStyle)style);
		Assert.Equal(expected, H.S(text));
	}

	[Fact]
	public void ConcatBuildsChains()
	{
		std.wstring* wide = H.W("xy");
		UCStrCat* seed = Module1.Concat((UCStrCat*)Module1.@new(24U), (StrCatSeed*)null, wide);
		UCStrCat* chr = Module1.Concat((UCStrCat*)Module1.@new(24U), seed, '!');
		UCStrCat* str = Module1.Concat((UCStrCat*)Module1.@new(24U), chr, wide);
		// A chain's first node has zero in its first two words. Its fourth word is 2 for a string
		// piece, followed by the length and the character pointer.
		Assert.Equal(new[] { 0, 0, 0, 2, 2, (int)Module1.WideStringCStr(wide) }, Words(seed));
		// A linked node has 3 and its predecessor in its first two words. A single-character piece
		// has 1 in the fourth word and the character in the fifth.
		Assert.Equal(new[] { 3, (int)seed, 0, 1, '!', 0 }, Words(chr));
		Assert.Equal(new[] { 3, (int)chr, 0, 2, 2, (int)Module1.WideStringCStr(wide) }, Words(str));
		std.@string* narrow = H.N("abc");
		sbyte* literal = Module1.NarrowStringCStr(H.N("hello"));
		StrCat* nseed = Module1.Concat((StrCat*)Module1.@new(24U), (StrCatSeed*)null, narrow);
		StrCat* nchr = Module1.Concat((StrCat*)Module1.@new(24U), nseed, (sbyte)'?');
		StrCat* nstr = Module1.Concat((StrCat*)Module1.@new(24U), nchr, narrow);
		StrCat* nlit = Module1.Concat((StrCat*)Module1.@new(24U), nstr, literal);
		Assert.Equal(new[] { 0, 0, 0, 2, 3, (int)Module1.NarrowStringCStr(narrow) }, Words(nseed));
		Assert.Equal(new[] { 3, (int)nseed, 0, 1, '?', 0 }, Words(nchr));
		Assert.Equal(new[] { 3, (int)nchr, 0, 2, 3, (int)Module1.NarrowStringCStr(narrow) }, Words(nstr));
		// The literal "hello" is recorded with length 5 and its own character pointer.
		Assert.Equal(new[] { 3, (int)nstr, 0, 2, 5, (int)literal }, Words(nlit));
	}

	/// <summary>
	/// Reads the first six 32-bit words of a 24-byte chain node.
	/// </summary>
	private static int[] Words(void* node) => new[] { ((int*)node)[0], ((int*)node)[1], ((int*)node)[2], ((int*)node)[3], ((int*)node)[4], ((int*)node)[5] };
}
