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
	internal static unsafe uint cne(long t, int c)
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
			return (h1 + seedDiffer++) ^ h2;
		}
	}

	// Parses i_ustrPath into the spec: the path at +24, its parts (between '/' or '\' separators)
	// in the list at +0. An empty path is refused.
	internal static unsafe bool dbc(XFileSpec* self, std.bd* i_ustrPath)
	{
		if (dgp(i_ustrPath))
		{
			return false;
		}
		unchecked
		{
			dgg((std.bd*)(((byte*)self) + 24), i_ustrPath);
			crd((std.bo*)self);
			std.bd* part = (std.bd*)@new(28U);
			uint length = dgo(i_ustrPath);
			uint start = 0U;
			for (uint i = 0U; i <= length; i++)
			{
				if ((i == length) || (*dji(i_ustrPath, i) == '/') || (*dji(i_ustrPath, i) == '\\'))
				{
					if (i > start)
					{
						StrReplace(part, 2, 0U, dgo(part), dji(i_ustrPath, start), i - start);
						dfe((std.bo*)self, part);
					}
					start = i + 1U;
				}
			}
			dgf(part);
			delete((void*)part);
		}
		return true;
	}

	// Writes the pending character through the FileStream whose GCHandle is handle: one byte in mode 1,
	// one UTF-16 unit (little-endian) in mode 2.
	internal static unsafe void dcz(XFileStream* self, uint handle, int ch)
	{
		unchecked
		{
			System.IO.FileStream stream = GetFileStream((ju*)&handle);
			stream.WriteByte((byte)ch);
			if ((*(int*)(((byte*)self) + 324)) == 2)
			{
				stream.WriteByte((byte)(ch >> 8));
			}
		}
	}

	// clsFuncDebug's destructor: the tracer holds the traced function's name.
	internal static unsafe void ctm(clsFuncDebug* self)
	{
		dgf((std.bd*)self);
	}

	internal static unsafe void dgb(clsGenericParameterList* self)
	{
		delete((void*)self);
	}
}
