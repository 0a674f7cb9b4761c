// Stand-in for the parts of the Microsoft C/C++ runtime (VS2008, 32-bit) that Module1 calls:
// operator new and delete, strlen, wcstol, wcstod, iswdigit, _invalid_parameter_noinfo, _encode_pointer
// and _decode_pointer, _cexit, _time64 and clock. Under 64-bit Mono, operator new hands out
// zero-filled blocks from a region mapped below 2 GB, so that a pointer kept in 4 bytes round-trips.
using System.Runtime.InteropServices;

internal partial class Module1
{
	private const uint HeapSize = 256U << 20;
	private static readonly object heapLock = new object();
	private static readonly System.Collections.Generic.Dictionary<uint, System.Collections.Generic.Stack<int>> heapFree = new System.Collections.Generic.Dictionary<uint, System.Collections.Generic.Stack<int>>();
	private static long heapNext;
	private static long heapEnd;
	private static readonly long pointerCookie = new System.Random().Next(1, int.MaxValue) << 3;

	[DllImport("libc", EntryPoint = "mmap")]
	private static extern System.IntPtr libc_mmap(System.IntPtr addr, System.UIntPtr length, int prot, int flags, int fd, System.IntPtr offset);

	[DllImport("libc", EntryPoint = "munmap")]
	private static extern int libc_munmap(System.IntPtr addr, System.UIntPtr length);

	private static void MapHeap()
	{
		// PROT_READ|PROT_WRITE, MAP_PRIVATE|MAP_ANONYMOUS|MAP_NORESERVE, hinted at 256 MB steps below 2 GB.
		for (long hint = 0x10000000L; hint + HeapSize <= 0x80000000L; hint += 0x10000000L)
		{
			long region = (long)libc_mmap(new System.IntPtr(hint), new System.UIntPtr(HeapSize), 3, 0x4022, -1, System.IntPtr.Zero);
			if (region > 0 && region + HeapSize <= 0x80000000L)
			{
				heapNext = region;
				heapEnd = region + HeapSize;
				return;
			}
			if (region != -1)
			{
				libc_munmap(new System.IntPtr(region), new System.UIntPtr(HeapSize));
			}
		}
		throw new System.OutOfMemoryException("no memory could be mapped below 2 GB");
	}

	// operator new: a zero-filled block below 2 GB; its size class is kept in the 8 bytes before it.
	internal static unsafe void* @new(uint size)
	{
		uint rounded = (size + 7U) & ~7U;
		lock (heapLock)
		{
			if (heapFree.TryGetValue(rounded, out var free) && free.Count > 0)
			{
				return (void*)free.Pop();
			}
			if (heapEnd == 0)
			{
				MapHeap();
			}
			if (heapNext + 8 + rounded > heapEnd)
			{
				throw new System.OutOfMemoryException();
			}
			byte* block = (byte*)heapNext + 8;
			*(uint*)(block - 8) = rounded;
			heapNext += 8 + rounded;
			return block;
		}
	}

	// operator delete: clears the block and keeps it for the next request of its size.
	internal static unsafe void delete(void* block)
	{
		if (block == null)
		{
			return;
		}
		uint rounded = *(uint*)((byte*)block - 8);
		for (uint i = 0; i < rounded; i++)
		{
			((byte*)block)[i] = 0;
		}
		lock (heapLock)
		{
			if (!heapFree.TryGetValue(rounded, out var free))
			{
				heapFree[rounded] = free = new System.Collections.Generic.Stack<int>();
			}
			free.Push((int)block);
		}
	}

	// The runtime ends the process on an invalid parameter; here it raises.
	internal static void _invalid_parameter_noinfo()
	{
		throw new System.InvalidOperationException("Invalid parameter passed to a C runtime function.");
	}

	internal static unsafe uint strlen(sbyte* _Str)
	{
		uint length = 0U;
		while (_Str[length] != 0)
		{
			length++;
		}
		return length;
	}

	internal static int iswdigit(ushort c)
	{
		return (c >= '0' && c <= '9') ? 4 : 0;
	}

	private static unsafe char* SkipWSpace(char* s)
	{
		while (*s == ' ' || (*s >= '\t' && *s <= '\r'))
		{
			s++;
		}
		return s;
	}

	internal static unsafe int wcstol(char* nptr, char** endptr, int @base)
	{
		char* s = SkipWSpace(nptr);
		bool negative = *s == '-';
		if (*s == '-' || *s == '+')
		{
			s++;
		}
		if ((@base == 0 || @base == 16) && *s == '0' && (s[1] == 'x' || s[1] == 'X'))
		{
			s += 2;
			@base = 16;
		}
		else if (@base == 0)
		{
			@base = (*s == '0') ? 8 : 10;
		}
		char* digits = s;
		long value = 0;
		for (; ; s++)
		{
			int digit = (*s >= '0' && *s <= '9') ? *s - '0' : (*s | 0x20) >= 'a' && (*s | 0x20) <= 'z' ? (*s | 0x20) - 'a' + 10 : 99;
			if (digit >= @base)
			{
				break;
			}
			// Clamps at 2^32 so the sum cannot overflow long; any value past int's range still
			// clamps below.
			value = System.Math.Min(value * @base + digit, 1L << 32);
		}
		if (endptr != null)
		{
			*endptr = (s == digits) ? nptr : s;
		}
		value = negative ? -value : value;
		// Out-of-range input clamps to int.MinValue or int.MaxValue as the C runtime does, but
		// errno is never set to ERANGE here.
		return (int)System.Math.Max(int.MinValue, System.Math.Min(int.MaxValue, value));
	}

	internal static unsafe double wcstod(char* nptr, char** endptr)
	{
		char* start = SkipWSpace(nptr);
		char* s = start;
		if (*s == '-' || *s == '+')
		{
			s++;
		}
		char* mantissa = s;
		while (*s >= '0' && *s <= '9')
		{
			s++;
		}
		if (*s == '.')
		{
			s++;
			while (*s >= '0' && *s <= '9')
			{
				s++;
			}
		}
		if (s == mantissa || (s == mantissa + 1 && *mantissa == '.'))
		{
			if (endptr != null)
			{
				*endptr = nptr;
			}
			return 0.0;
		}
		char* exponent = s;
		if ((*s | 0x20) == 'e')
		{
			s++;
			if (*s == '-' || *s == '+')
			{
				s++;
			}
			char* expDigits = s;
			while (*s >= '0' && *s <= '9')
			{
				s++;
			}
			if (s == expDigits)
			{
				s = exponent;
			}
		}
		if (endptr != null)
		{
			*endptr = s;
		}
		return double.Parse(new string(start, 0, (int)(s - start)), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
	}

	internal static unsafe void* _encode_pointer(void* ptr)
	{
		return (void*)((long)ptr ^ pointerCookie);
	}

	internal static unsafe void* _decode_pointer(void* ptr)
	{
		return (void*)((long)ptr ^ pointerCookie);
	}

	// Ends the runtime's use by the module without ending the process: flushes the standard streams.
	internal static void _cexit()
	{
		// Unlike the C runtime's _cexit, this runs no atexit or _onexit functions and only flushes
		// the two console streams.
		System.Console.Out.Flush();
		System.Console.Error.Flush();
	}

	internal static unsafe long _time64(long* timer)
	{
		long now = System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		if (timer != null)
		{
			*timer = now;
		}
		return now;
	}

	// Milliseconds (CLOCKS_PER_SEC is 1000) since the process started.
	internal static int clock()
	{
		return (int)(System.DateTime.Now - System.Diagnostics.Process.GetCurrentProcess().StartTime).TotalMilliseconds;
	}
}
