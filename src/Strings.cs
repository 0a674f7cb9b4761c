// Wide (std.bd, ucstring) and narrow (std.z) strings, lists of wide strings (std.bo) and Split.
// A string is 28 bytes: +0 aux, +4 a 16-byte inline buffer or a pointer to an @new block,
// +20 length, +24 capacity; zero-filled memory reads as an empty string.
internal partial class Module1
{
	private static unsafe uint* npos;

	internal static unsafe uint* cij => (npos != null) ? npos : (npos = NewNpos());

	internal static unsafe uint* cik => cij;

	private static unsafe uint* NewNpos()
	{
		uint* value = (uint*)@new(4U);
		*value = uint.MaxValue;
		return value;
	}

	// w is the width of a character: 2 for std.bd, 1 for std.z.
	private static unsafe byte* StrData(void* self, int w)
	{
		unchecked
		{
			if (*(uint*)(((byte*)self) + 24) < (uint)(16 / w))
			{
				return ((byte*)self) + 4;
			}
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
			count = System.Math.Min(count, length - pos);
			uint newLength = length - count + n;
			byte[] moved = new byte[(length - pos - count + n) * w];
			fixed (byte* temp = moved)
			{
				System.Buffer.MemoryCopy(src, temp, moved.Length, n * w);
				System.Buffer.MemoryCopy(StrData(s, w) + (pos + count) * w, temp + n * w, moved.Length - n * w, (length - pos - count) * w);
				uint inlineSize = (uint)(16 / w);
				uint capacity = *(uint*)(s + 24);
				bool onHeap = capacity >= inlineSize;
				if (newLength >= (onHeap ? capacity + 1U : inlineSize))
				{
					uint newCapacity = System.Math.Max(newLength, (onHeap ? capacity : inlineSize) * 3U / 2U);
					byte* block = (byte*)@new((newCapacity + 1U) * (uint)w);
					System.Buffer.MemoryCopy(StrData(s, w), block, pos * w, pos * w);
					if (onHeap)
					{
						delete(StrData(s, w));
					}
					(*(int*)(s + 4)) = (int)block;
					(*(uint*)(s + 24)) = newCapacity;
				}
				byte* data = StrData(s, w);
				System.Buffer.MemoryCopy(temp, data + pos * w, moved.Length, moved.Length);
				for (int i = 0; i < w; i++)
				{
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

	internal static unsafe void dgt(std.bd* self)
	{
		StrReplace(self, 2, 0U, dgo(self), null, 0U);
	}

	internal static unsafe uint dgo(std.bd* self)
	{
		return *(uint*)(((byte*)self) + 20);
	}

	internal static unsafe bool dgp(std.bd* self)
	{
		return dgo(self) == 0U;
	}

	internal static unsafe char* dgu(std.bd* self)
	{
		return (char*)StrData(self, 2);
	}

	internal static unsafe char* dgn(std.bd* self)
	{
		return dgu(self);
	}

	internal static unsafe char* dhz(std.bd* self)
	{
		return dgu(self);
	}

	internal static unsafe char* dgm(std.bd* self, uint _Off)
	{
		return dgu(self) + _Off;
	}

	internal static unsafe char* dji(std.bd* self, uint _Off)
	{
		return dgu(self) + _Off;
	}

	internal static unsafe std.bd* dgg(std.bd* self, std.bd* _Right)
	{
		if (self != _Right)
		{
			StrReplace(self, 2, 0U, dgo(self), dgu(_Right), dgo(_Right));
		}
		return self;
	}

	internal static unsafe std.bd* dhh(std.bd* self, std.bd* _Right)
	{
		return dgg(self, _Right);
	}

	internal static unsafe void dge(std.bd* self, std.bd* _Right)
	{
		for (int i = 0; i < 7; i++)
		{
			((int*)self)[i] = 0;
		}
		dgg(self, _Right);
	}

	internal static unsafe void dgf(std.bd* self)
	{
		StrDestroy(self, 2);
	}

	internal static unsafe void dgs(std.bd* self, char _Ch)
	{
		StrReplace(self, 2, dgo(self), 0U, &_Ch, 1U);
	}

	internal static unsafe std.bd* dil(std.bd* self, uint _Off, uint _N0, std.bd* _Right)
	{
		StrReplace(self, 2, _Off, _N0, dgu(_Right), dgo(_Right));
		return self;
	}

	internal static unsafe uint dhk(std.z* self)
	{
		return *(uint*)(((byte*)self) + 20);
	}

	internal static unsafe bool dhl(std.z* self)
	{
		return dhk(self) == 0U;
	}

	internal static unsafe sbyte* dhr(std.z* self)
	{
		return (sbyte*)StrData(self, 1);
	}

	internal static unsafe sbyte* dga(std.z* self)
	{
		return dhr(self);
	}

	internal static unsafe sbyte* dgy(std.z* self)
	{
		return dhr(self);
	}

	internal static unsafe sbyte* dhj(std.z* self, uint _Off)
	{
		return dhr(self) + _Off;
	}

	internal static unsafe sbyte* djj(std.z* self, uint _Off)
	{
		return dhr(self) + _Off;
	}

	internal static unsafe std.z* did(std.z* self, std.z* _Right)
	{
		if (self != _Right)
		{
			StrReplace(self, 1, 0U, dhk(self), dhr(_Right), dhk(_Right));
		}
		return self;
	}

	internal static unsafe void dfy(std.z* self, std.z* _Right)
	{
		for (int i = 0; i < 7; i++)
		{
			((int*)self)[i] = 0;
		}
		did(self, _Right);
	}

	internal static unsafe void dfz(std.z* self)
	{
		StrDestroy(self, 1);
	}

	internal static unsafe uint dhp(sbyte* _Str)
	{
		uint length = 0U;
		while (_Str[length] != 0)
		{
			length++;
		}
		return length;
	}

	// The substring twin of FindNth(std.bd*, char, ...): the position of the i_intOccurrence-th match
	// from i_intStart (counting backwards when negative), or npos.
	internal static unsafe uint FindNth(std.bd* i_ustrWorking, std.bd* i_ustrFind, bool i_bolCaseInsensitive, uint i_intStart = 0U, int i_intOccurrence = 1)
	{
		unchecked
		{
			uint result = (uint)(*(int*)cij);
			if (!dgp(i_ustrWorking) && (i_intOccurrence != 0))
			{
				uint numChars = dgo(i_ustrWorking);
				uint findChars = dgo(i_ustrFind);
				if (((int)i_intStart == *(int*)cij) || ((i_intStart >= numChars) && (i_intOccurrence < 0)))
				{
					i_intStart = numChars - 1U;
				}
				int step = (i_intOccurrence > 0) ? 1 : -1;
				for (result = i_intStart; result < numChars; result += (uint)step)
				{
					uint i = 0U;
					while ((i < findChars) && (result + i < numChars) && (i_bolCaseInsensitive ? (ToWUpper(*dji(i_ustrWorking, result + i)) == ToWUpper(*dji(i_ustrFind, i))) : (*dji(i_ustrWorking, result + i) == *dji(i_ustrFind, i))))
					{
						i++;
					}
					if (i == findChars)
					{
						i_intOccurrence -= step;
						if (i_intOccurrence == 0)
						{
							return result;
						}
					}
				}
				result = (uint)(*(int*)cij);
			}
			return result;
		}
	}

	internal static unsafe void crd(std.bo* self)
	{
		unchecked
		{
			StringListDestroyRange(self, (std.bd*)(*(int*)(((byte*)self) + 12)), (std.bd*)(*(int*)(((byte*)self) + 16)));
			(*(int*)(((byte*)self) + 16)) = *(int*)(((byte*)self) + 12);
		}
	}

	internal static void cpp()
	{
		throw new System.InvalidOperationException("vector<T> too long");
	}

	internal static unsafe std.bd* cpq(std.bw* self, uint _Count)
	{
		return (std.bd*)@new(unchecked(_Count * 28U));
	}

	// Copy-constructs [_First, _Last) at _Dest; returns the end of the copies.
	internal static unsafe std.bd* crh(std.bo* self, std.bd* _First, std.bd* _Last, std.bd* _Dest)
	{
		unchecked
		{
			for (; _First != _Last; _First = (std.bd*)((byte*)_First + 28))
			{
				StringConstruct((std.bw*)(((byte*)self) + 8), _Dest, _First);
				_Dest = (std.bd*)((byte*)_Dest + 28);
			}
			return _Dest;
		}
	}

	// Inserts copies of [_First, _Last) before _Where, in a new block that holds them all.
	internal static unsafe void cxr(std.bo* self, std.ba _Where, std.cg _First, std.cg _Last, std.forward_iterator_tag _Iter_cat)
	{
		unchecked
		{
			std.bd* where = (std.bd*)(*(int*)(((byte*)&_Where) + 4));
			std.bd* first = (std.bd*)(*(int*)(((byte*)&_First) + 4));
			std.bd* last = (std.bd*)(*(int*)(((byte*)&_Last) + 4));
			uint count = (uint)(((byte*)last - (byte*)first) / 28);
			if (count != 0U)
			{
				std.bd* oldFirst = (std.bd*)(*(int*)(((byte*)self) + 12));
				std.bd* oldLast = (std.bd*)(*(int*)(((byte*)self) + 16));
				std.bd* block = cpq((std.bw*)(((byte*)self) + 8), StringListSize(self) + count);
				std.bd* end = crh(self, oldFirst, where, block);
				end = crh(self, first, last, end);
				end = crh(self, where, oldLast, end);
				if (oldFirst != null)
				{
					StringListDestroyRange(self, oldFirst, oldLast);
					delete((void*)oldFirst);
				}
				(*(int*)(((byte*)self) + 12)) = (int)block;
				(*(int*)(((byte*)self) + 16)) = (int)end;
				(*(int*)(((byte*)self) + 20)) = (int)end;
			}
		}
	}

	internal static unsafe void dfe(std.bo* self, std.bd* _Val)
	{
		unchecked
		{
			std.ba where = default(std.ba);
			std.cg first = default(std.cg);
			std.cg last = default(std.cg);
			(*(int*)(&where)) = *(int*)self;
			(*(int*)(((byte*)&where) + 4)) = *(int*)(((byte*)self) + 16);
			(*(int*)(((byte*)&first) + 4)) = (int)_Val;
			(*(int*)(((byte*)&last) + 4)) = (int)_Val + 28;
			cxr(self, where, first, last, default(std.forward_iterator_tag));
		}
	}

	// Splits i_ustrWorking at each i_uchrDelimiter into o_ulstResult, trimming white space from each
	// piece's start (enumTrimLineType_Leading), end (_Trailing), both or neither.
	internal static unsafe void dev(std.bo* o_ulstResult, std.bd* i_ustrWorking, char i_uchrDelimiter, enumTrimLineType i_intTrimLineType)
	{
		crd(o_ulstResult);
		std.bd* piece = (std.bd*)@new(28U);
		uint length = dgo(i_ustrWorking);
		uint start = 0U;
		for (uint i = 0U; i <= length; i++)
		{
			if ((i == length) || (*dji(i_ustrWorking, i) == i_uchrDelimiter))
			{
				uint first = start;
				uint last = i;
				while (((i_intTrimLineType & enumTrimLineType.enumTrimLineType_Leading) != 0) && (first < last) && IsWSpace(*dji(i_ustrWorking, first)))
				{
					first++;
				}
				while (((i_intTrimLineType & enumTrimLineType.enumTrimLineType_Trailing) != 0) && (last > first) && IsWSpace(*dji(i_ustrWorking, last - 1U)))
				{
					last--;
				}
				StrReplace(piece, 2, 0U, dgo(piece), dji(i_ustrWorking, first), last - first);
				dfe(o_ulstResult, piece);
				start = i + 1U;
			}
		}
		dgf(piece);
		delete((void*)piece);
	}
}
