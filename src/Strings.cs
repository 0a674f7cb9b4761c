// Wide (std.wstring, ucstring) and narrow (std.@string) strings, lists of wide strings
// (std.vector_wstring) and Split.
// A string is 28 bytes: +0 aux, +4 a 16-byte inline buffer or a pointer to an @new block,
// +20 length, +24 capacity; zero-filled memory reads as an empty string.
internal partial class Module1
{
	private static unsafe uint* nposBlock;

	/// <summary>
	/// Allocated on first read and then reused. FindNth reads it as int and casts back, which gives
	/// uint.MaxValue.
	/// </summary>
	internal static unsafe uint* Npos => (nposBlock != null) ? nposBlock : (nposBlock = NewNpos());

	private static unsafe uint* NewNpos()
	{
		uint* value = (uint*)@new(sizeof(uint));
		*value = uint.MaxValue;
		return value;
	}

	// w is the width of a character: 2 for std.wstring, 1 for std.@string.
	private static unsafe byte* StrData(void* self, int w)
	{
		unchecked
		{
			// A capacity below 16/w means the characters sit inline at +4. That is under 8 for
			// wide strings and under 16 for narrow ones, so a zero-filled string counts as inline.
			if (*(uint*)(((byte*)self) + 24) < (uint)(16 / w))
			{
				return ((byte*)self) + 4;
			}
			// Otherwise +4 holds the heap block's address in 32 bits.
			return (byte*)(*(int*)(((byte*)self) + 4));
		}
	}

	// Replaces count characters at pos with n characters from src, growing the block as needed.
	private static unsafe void StrReplace(void* self, int w, uint pos, uint count, void* src, uint n)
	{
		unchecked
		{
			byte* s = (byte*)self;
			uint length = *(uint*)(s + 20);
			if (pos > length)
			{
				_invalid_parameter_noinfo();
			}
			// count is clamped to the characters after pos. Replacing 10 characters at position 4
			// of a 6-character string removes only 2.
			count = System.Math.Min(count, length - pos);
			uint newLength = length - count + n;
			// temp gets the n new characters followed by the tail after the replaced span, so src
			// may point into this string's own data. For "abcdef" with pos 2, count 2 and "XYZ",
			// temp is "XYZef" and newLength is 6-2+3 = 7.
			byte[] moved = new byte[(length - pos - count + n) * w];
			fixed (byte* temp = moved)
			{
				System.Buffer.MemoryCopy(src, temp, moved.Length, n * w);
				System.Buffer.MemoryCopy(StrData(s, w) + (pos + count) * w, temp + n * w, moved.Length - n * w, (length - pos - count) * w);
				uint inlineSize = (uint)(16 / w);
				uint capacity = *(uint*)(s + 24);
				bool onHeap = capacity >= inlineSize;
				// The string grows when newLength leaves no room for the terminator. Example: a
				// wide inline string has inlineSize 8, so newLength 8 grows it to capacity max(8,
				// 8*3/2) = 12 in a block of 13*2 bytes.
				if (newLength >= (onHeap ? capacity + 1U : inlineSize))
				{
					uint newCapacity = System.Math.Max(newLength, (onHeap ? capacity : inlineSize) * 3U / 2U);
					byte* block = (byte*)@new((newCapacity + 1U) * (uint)w);
					// Only the prefix before pos is copied into the new block; the rest comes from
					// temp.
					System.Buffer.MemoryCopy(StrData(s, w), block, pos * w, pos * w);
					if (onHeap)
					{
						// The old block is freed only after its prefix has been copied out.
						delete(StrData(s, w));
					}
					(*(int*)(s + 4)) = (int)block;
					(*(uint*)(s + 24)) = newCapacity;
				}
				byte* data = StrData(s, w);
				System.Buffer.MemoryCopy(temp, data + pos * w, moved.Length, moved.Length);
				for (int i = 0; i < w; i++)
				{
					// Writes a terminator of w zero bytes after the last character.
					data[newLength * w + i] = 0;
				}
				(*(uint*)(s + 20)) = newLength;
			}
		}
	}

	private static unsafe void StrDestroy(void* self, int w)
	{
		unchecked
		{
			// Frees a heap block, then zeroes bytes 4 to 27 but keeps the aux word at +0, so the
			// string reads as empty and inline again.
			if (*(uint*)(((byte*)self) + 24) >= (uint)(16 / w))
			{
				delete(StrData(self, w));
			}
			for (int i = 4; i < 28; i++)
			{
				((byte*)self)[i] = 0;
			}
		}
	}

	internal static unsafe void WideStringClear(std.wstring* self)
	{
		// Clearing goes through StrReplace, so a heap block is kept for reuse rather than freed.
		StrReplace(self, 2, 0U, WideStringLength(self), null, 0U);
	}

	internal static unsafe uint WideStringLength(std.wstring* self)
	{
		return *(uint*)(((byte*)self) + 20);
	}

	internal static unsafe bool WideStringIsEmpty(std.wstring* self)
	{
		return WideStringLength(self) == 0U;
	}

	internal static unsafe char* WideStringCStr(std.wstring* self)
	{
		return (char*)StrData(self, 2);
	}

	internal static unsafe char* WideStringCharAt(std.wstring* self, uint _Off)
	{
		return WideStringCStr(self) + _Off;
	}

	internal static unsafe std.wstring* WideStringAssign(std.wstring* self, std.wstring* _Right)
	{
		if (self != _Right)
		{
			StrReplace(self, 2, 0U, WideStringLength(self), WideStringCStr(_Right), WideStringLength(_Right));
		}
		return self;
	}

	internal static unsafe void WideStringCopyConstruct(std.wstring* self, std.wstring* _Right)
	{
		// The 7 ints zeroed here are the string's 28 bytes, so StrReplace sees an empty inline
		// string before the copy is made.
		for (int i = 0; i < 7; i++)
		{
			((int*)self)[i] = 0;
		}
		WideStringAssign(self, _Right);
	}

	internal static unsafe void WideStringDestruct(std.wstring* self)
	{
		StrDestroy(self, 2);
	}

	internal static unsafe void WideStringAppend(std.wstring* self, char _Ch)
	{
		StrReplace(self, 2, WideStringLength(self), 0U, &_Ch, 1U);
	}

	internal static unsafe std.wstring* WideStringReplace(std.wstring* self, uint _Off, uint _N0, std.wstring* _Right)
	{
		StrReplace(self, 2, _Off, _N0, WideStringCStr(_Right), WideStringLength(_Right));
		return self;
	}

	internal static unsafe uint NarrowStringLength(std.@string* self)
	{
		return *(uint*)(((byte*)self) + 20);
	}

	internal static unsafe bool NarrowStringIsEmpty(std.@string* self)
	{
		return NarrowStringLength(self) == 0U;
	}

	internal static unsafe sbyte* NarrowStringCStr(std.@string* self)
	{
		return (sbyte*)StrData(self, 1);
	}

	internal static unsafe sbyte* NarrowStringCharAt(std.@string* self, uint _Off)
	{
		return NarrowStringCStr(self) + _Off;
	}

	internal static unsafe std.@string* NarrowStringAssign(std.@string* self, std.@string* _Right)
	{
		if (self != _Right)
		{
			StrReplace(self, 1, 0U, NarrowStringLength(self), NarrowStringCStr(_Right), NarrowStringLength(_Right));
		}
		return self;
	}

	internal static unsafe void NarrowStringCopyConstruct(std.@string* self, std.@string* _Right)
	{
		for (int i = 0; i < 7; i++)
		{
			((int*)self)[i] = 0;
		}
		NarrowStringAssign(self, _Right);
	}

	internal static unsafe void NarrowStringDestruct(std.@string* self)
	{
		StrDestroy(self, 1);
	}

	// The substring twin of FindNth(std.wstring*, char, ...): the position of the i_intOccurrence-th match
	// from i_intStart (counting backwards when negative), or npos.
	internal static unsafe uint FindNth(std.wstring* i_ustrWorking, std.wstring* i_ustrFind, bool i_bolCaseInsensitive, uint i_intStart = 0U, int i_intOccurrence = 1)
	{
		unchecked
		{
			uint result = (uint)(*(int*)Npos);
			// An empty working string or occurrence 0 returns npos. An empty find string matches
			// at every position, so occurrence 3 from start 5 returns 7.
			if (!WideStringIsEmpty(i_ustrWorking) && (i_intOccurrence != 0))
			{
				uint numChars = WideStringLength(i_ustrWorking);
				uint findChars = WideStringLength(i_ustrFind);
				// Start npos, or a start past the end when searching backwards, begins at the last
				// character.
				if (((int)i_intStart == *(int*)Npos) || ((i_intStart >= numChars) && (i_intOccurrence < 0)))
				{
					i_intStart = numChars - 1U;
				}
				int step = (i_intOccurrence > 0) ? 1 : -1;
				// result < numChars also ends a backward search: stepping down from 0 wraps to
				// uint.MaxValue. A forward start at or past the end returns npos without a test.
				for (result = i_intStart; result < numChars; result += (uint)step)
				{
					uint i = 0U;
					// result + i < numChars stops a partial match at the end of the working
					// string.
					while ((i < findChars) && (result + i < numChars) && (i_bolCaseInsensitive ? (ToWUpper(*WideStringCharAt(i_ustrWorking, result + i)) == ToWUpper(*WideStringCharAt(i_ustrFind, i))) : (*WideStringCharAt(i_ustrWorking, result + i) == *WideStringCharAt(i_ustrFind, i))))
					{
						i++;
					}
					if (i == findChars)
					{
						// Each match moves the count one step toward zero, and overlapping matches
						// count. Finding "aa" in "aaa" with occurrence 2 returns 1; "dog" in "The
						// dog sat on the dog mat" with occurrence 2 returns 19.
						i_intOccurrence -= step;
						if (i_intOccurrence == 0)
						{
							return result;
						}
					}
				}
				result = (uint)(*(int*)Npos);
			}
			return result;
		}
	}

	internal static unsafe void StringListClear(std.vector_wstring* self)
	{
		unchecked
		{
			// The list keeps its first element at +12, its end at +16 and its end of storage at
			// +20. Clearing destroys the elements and sets end to first but keeps the storage.
			StringListDestroyRange(self, (std.wstring*)(*(int*)(((byte*)self) + 12)), (std.wstring*)(*(int*)(((byte*)self) + 16)));
			(*(int*)(((byte*)self) + 16)) = *(int*)(((byte*)self) + 12);
		}
	}

	internal static void ThrowVectorTooLong()
	{
		throw new System.InvalidOperationException("vector<T> too long");
	}

	internal static unsafe std.wstring* StringAllocate(std.allocator_wstring* self, uint _Count)
	{
		// Each element is 28 bytes, and the multiplication is unchecked.
		return (std.wstring*)@new(unchecked(_Count * 28U));
	}

	// Copy-constructs [_First, _Last) at _Dest; returns the end of the copies.
	internal static unsafe std.wstring* StringListCopyConstructRange(std.vector_wstring* self, std.wstring* _First, std.wstring* _Last, std.wstring* _Dest)
	{
		unchecked
		{
			for (; _First != _Last; _First = (std.wstring*)((byte*)_First + 28))
			{
				StringConstruct((std.allocator_wstring*)(((byte*)self) + 8), _Dest, _First);
				_Dest = (std.wstring*)((byte*)_Dest + 28);
			}
			return _Dest;
		}
	}

	// Inserts copies of [_First, _Last) before _Where, in a new block that holds them all.
	internal static unsafe void StringListInsertCopies(std.vector_wstring* self, std.vector_wstring.iterator _Where, std.vector_wstring.const_iterator _First, std.vector_wstring.const_iterator _Last, std.forward_iterator_tag _Iter_cat)
	{
		unchecked
		{
			std.wstring* where = (std.wstring*)(*(int*)(((byte*)&_Where) + 4));
			std.wstring* first = (std.wstring*)(*(int*)(((byte*)&_First) + 4));
			std.wstring* last = (std.wstring*)(*(int*)(((byte*)&_Last) + 4));
			// The span length in elements, measured in 28-byte strides.
			uint count = (uint)(((byte*)last - (byte*)first) / 28);
			if (count != 0U)
			{
				std.wstring* oldFirst = (std.wstring*)(*(int*)(((byte*)self) + 12));
				std.wstring* oldLast = (std.wstring*)(*(int*)(((byte*)self) + 16));
				// Every insert allocates a block of exactly size plus count elements, and +20 is
				// set to its end, so capacity always equals size afterwards.
				std.wstring* block = StringAllocate((std.allocator_wstring*)(((byte*)self) + 8), StringListSize(self) + count);
				// The order is prefix, new copies, then suffix. All copies are made before the old
				// block is destroyed, so the inserted range may come from this same list.
				std.wstring* end = StringListCopyConstructRange(self, oldFirst, where, block);
				end = StringListCopyConstructRange(self, first, last, end);
				end = StringListCopyConstructRange(self, where, oldLast, end);
				if (oldFirst != null)
				{
					StringListDestroyRange(self, oldFirst, oldLast);
					delete(oldFirst);
				}
				(*(int*)(((byte*)self) + 12)) = (int)block;
				(*(int*)(((byte*)self) + 16)) = (int)end;
				(*(int*)(((byte*)self) + 20)) = (int)end;
			}
		}
	}

	internal static unsafe void StringListPushBack(std.vector_wstring* self, std.wstring* _Val)
	{
		unchecked
		{
			std.vector_wstring.iterator where = default(std.vector_wstring.iterator);
			std.vector_wstring.const_iterator first = default(std.vector_wstring.const_iterator);
			std.vector_wstring.const_iterator last = default(std.vector_wstring.const_iterator);
			(*(int*)(&where)) = *(int*)self;
			(*(int*)(((byte*)&where) + 4)) = *(int*)(((byte*)self) + 16);
			(*(int*)(((byte*)&first) + 4)) = (int)_Val;
			(*(int*)(((byte*)&last) + 4)) = (int)_Val + 28;
			// where is the list's current end, and first and last bracket the single string _Val,
			// so one copy is appended.
			StringListInsertCopies(self, where, first, last, default(std.forward_iterator_tag));
		}
	}

	// Splits i_ustrWorking at each i_uchrDelimiter into o_ulstResult, trimming white space from each
	// piece's start (enumTrimLineType_Leading), end (_Trailing), both or neither.
	internal static unsafe void SplitToList(std.vector_wstring* o_ulstResult, std.wstring* i_ustrWorking, char i_uchrDelimiter, enumTrimLineType i_intTrimLineType)
	{
		StringListClear(o_ulstResult);
		std.wstring* piece = (std.wstring*)@new((uint)sizeof(std.wstring));
		uint length = WideStringLength(i_ustrWorking);
		uint start = 0U;
		// The i == length pass emits the last piece. So "a,,b" gives "a", "" and "b", an empty
		// input gives one empty piece, and a trailing delimiter adds an empty piece.
		for (uint i = 0U; i <= length; i++)
		{
			if ((i == length) || (*WideStringCharAt(i_ustrWorking, i) == i_uchrDelimiter))
			{
				uint first = start;
				uint last = i;
				// With both trim bits, " green " becomes "green". A piece of only spaces becomes
				// empty, because first stops at last.
				while (((i_intTrimLineType & enumTrimLineType.enumTrimLineType_Leading) != 0) && (first < last) && IsWSpace(*WideStringCharAt(i_ustrWorking, first)))
				{
					first++;
				}
				while (((i_intTrimLineType & enumTrimLineType.enumTrimLineType_Trailing) != 0) && (last > first) && IsWSpace(*WideStringCharAt(i_ustrWorking, last - 1U)))
				{
					last--;
				}
				// One scratch string is reused: its whole contents are replaced, and
				// StringListPushBack stores a copy.
				StrReplace(piece, 2, 0U, WideStringLength(piece), WideStringCharAt(i_ustrWorking, first), last - first);
				StringListPushBack(o_ulstResult, piece);
				start = i + 1U;
			}
		}
		// The scratch string is destroyed after the loop; the list holds its own copies.
		WideStringDestruct(piece);
		delete(piece);
	}
}
