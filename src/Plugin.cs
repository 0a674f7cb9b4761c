// The plug-in's state, the random seed hash, file specs, file streams, the function tracer and the
// parameter list.
internal partial class Module1
{
	internal static enumDebugLevel g_intDebugLevel;
	internal static unsafe void* m_udtDebugLock;
	internal static unsafe clsUnicodeStr_Base* g_ustrPluginVersionStr;
	internal static short g_fshtFMAPIVersion;
	private static uint seedDiffer;

	// Hashes a time and a clock value into a seed; successive calls differ.
	internal static unsafe uint MTRandHash(long t, int c)
	{
		unchecked
		{
			uint h1 = 0U;
			byte* p = (byte*)&t;
			for (int i = 0; i < sizeof(long); i++)
			{
				h1 = h1 * 257U + p[i];
			}
			uint h2 = 0U;
			p = (byte*)&c;
			for (int j = 0; j < sizeof(int); j++)
			{
				h2 = h2 * 257U + p[j];
			}
			// seedDiffer goes up on every call, so two calls with the same t and c still return
			// different seeds. The first call adds 0.
			return (h1 + seedDiffer++) ^ h2;
		}
	}

	// Parses i_ustrPath into the spec: the path at +24, its parts (between '/' or '\' separators)
	// in the list at +0. An empty path is refused.
	internal static unsafe bool FileSpecParsePath(XFileSpec* self, std.wstring* i_ustrPath)
	{
		if (WideStringIsEmpty(i_ustrPath))
		{
			return false;
		}
		unchecked
		{
			WideStringAssign((std.wstring*)(((byte*)self) + 24), i_ustrPath);
			StringListClear((std.vector_wstring*)self);
			std.wstring* part = (std.wstring*)@new((uint)sizeof(std.wstring));
			uint length = WideStringLength(i_ustrPath);
			uint start = 0U;
			// Running to i == length flushes the part after the last separator, which has no
			// separator of its own to close it.
			for (uint i = 0U; i <= length; i++)
			{
				if ((i == length) || (*WideStringCharAt(i_ustrPath, i) == '/') || (*WideStringCharAt(i_ustrPath, i) == '\\'))
				{
					// Empty parts are dropped, so "a//b", "/a/b" and "a/b/" all give "a" and "b".
					if (i > start)
					{
						// part is reused: its whole contents are replaced by each new part before
						// it is pushed.
						StrReplace(part, 2, 0U, WideStringLength(part), WideStringCharAt(i_ustrPath, start), i - start);
						StringListPushBack((std.vector_wstring*)self, part);
					}
					start = i + 1U;
				}
			}
			WideStringDestruct(part);
			delete(part);
		}
		return true;
	}

	// Writes the pending character through the FileStream whose GCHandle is handle: one byte in mode 1,
	// one UTF-16 unit (little-endian) in mode 2.
	internal static unsafe void FileStreamWriteChar(XFileStream* self, uint handle, int ch)
	{
		unchecked
		{
			System.IO.FileStream stream = GetFileStream((gcroot_FileStream*)&handle);
			stream.WriteByte((byte)ch);
			// Mode 2 writes the high byte after the low one. For example, 0x0041 is written as
			// 0x41 then 0x00. Any other mode writes only the low byte.
			if ((*(int*)(((byte*)self) + 324)) == 2)
			{
				stream.WriteByte((byte)(ch >> 8));
			}
		}
	}

	// clsFuncDebug's destructor: the tracer holds the traced function's name.
	internal static unsafe void FuncDebugDestruct(clsFuncDebug* self)
	{
		WideStringDestruct((std.wstring*)self);
	}

	internal static unsafe void GenericParameterListDelete(clsGenericParameterList* self)
	{
		delete(self);
	}
}
