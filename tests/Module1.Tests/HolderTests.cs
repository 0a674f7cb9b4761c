/*
 * Checks that Module1's owning holders free what they hold, that resetting the debug holder keeps
 * or destroys its tracer, and a few module-wide settings. Every holder here is a 4-byte block
 * whose int is the held pointer. Because delete zeroes a block before keeping it, a field read as
 * 0 after a call shows that the call deleted that block. The tests also set Module1's static
 * fields directly, so they depend on running one at a time.
 */
using Xunit;
using D = System.Action<long>;

public unsafe class HolderTests
{
	[Fact]
	public void HoldersDeleteTheirObjects()
	{
		// Each lambda takes the holder's address as a long, so one delegate type covers every
		// holder type.
		var destructors = new D[]
		{
			p => Module1.TextAutoPtrDestruct((fmx.TextAutoPtr*)p), p => Module1.ExprEnvAutoPtrDestruct((fmx.ExprEnvAutoPtr*)p),
			p => Module1.RowVectAutoPtrDestruct((fmx.RowVectAutoPtr*)p), p => Module1.QuadCharAutoPtrDestruct((fmx.QuadCharAutoPtr*)p),
			p => Module1.LocaleAutoPtrDestruct((fmx.LocaleAutoPtr*)p), p => Module1.FixPtAutoPtrDestruct((fmx.FixPtAutoPtr*)p),
			p => Module1.DateTimeAutoPtrDestruct((fmx.DateTimeAutoPtr*)p), p => Module1.DataAutoPtrDestruct((fmx.DataAutoPtr*)p),
			p => Module1.DataVectAutoPtrDestruct((fmx.DataVectAutoPtr*)p), p => Module1.BinaryDataAutoPtrDestruct((fmx.BinaryDataAutoPtr*)p),
			p => Module1.ExprEnvUniquePtrDestruct((std.unique_ptr_ExprEnv*)p), p => Module1.TextUniquePtrDestruct((std.unique_ptr_Text*)p),
			p => Module1.QuadCharUniquePtrDestruct((std.unique_ptr_QuadChar*)p), p => Module1.LocaleUniquePtrDestruct((std.unique_ptr_Locale*)p),
			p => Module1.DataVectUniquePtrDestruct((std.unique_ptr_DataVect*)p), p => Module1.RowVectUniquePtrDestruct((std.unique_ptr_RowVect*)p),
			p => Module1.DataUniquePtrDestruct((std.unique_ptr_Data*)p), p => Module1.DateTimeUniquePtrDestruct((std.unique_ptr_DateTime*)p),
			p => Module1.FixPtUniquePtrDestruct((std.unique_ptr_FixPt*)p), p => Module1.BinaryDataUniquePtrDestruct((std.unique_ptr_BinaryData*)p),
			p => Module1.ParameterExtractorDestruct((clsParameterExtractor*)p),
		};
		foreach (D destruct in destructors)
		{
			int* holder = (int*)Module1.@new(4U), held = (int*)Module1.@new(4U);
			*held = 77;
			*holder = (int)held;
			destruct((long)holder);
			// delete clears the whole block, so 77 turning into 0 proves the destructor passed the
			// held block to delete.
			Assert.Equal(0, *held);
			*holder = 0;
			// A holder whose pointer is 0 must be destroyed without error, like delete of null,
			// which returns at once.
			destruct((long)holder);
		}
	}

	[Fact]
	public void DebugAutoPtrKeepsOrDestroysTheTracer()
	{
		std.auto_ptr_clsFuncDebug* holder = (std.auto_ptr_clsFuncDebug*)Module1.@new(4U);
		clsFuncDebug* first = (clsFuncDebug*)H.W("FirstFunctionName"), second = (clsFuncDebug*)H.W("Second");
		Module1.DebugAutoPtrConstruct(holder, first);
		// Resetting to the pointer already held must keep the object: its text still reads back
		// afterwards.
		Module1.DebugAutoPtrReset(holder, first);
		Assert.Equal("FirstFunctionName", H.S((std.wstring*)first));
		Module1.DebugAutoPtrReset(holder, second);
		// Resetting to a different pointer destroys the old tracer, whose words 1 and 5 read 0
		// once cleared, and the holder then holds second.
		Assert.Equal(new[] { 0, 0, (int)second }, new[] { ((int*)first)[1], ((int*)first)[5], *(int*)holder });
		Module1.DebugAutoPtrDestruct(holder);
		Assert.Equal(0, ((int*)second)[5]);
	}

	[Fact]
	public void TurnOffDebugClosesTheLock()
	{
		var mutex = new System.Threading.Mutex();
		Module1.g_intDebugLevel = (enumDebugLevel)2;
		// The lock is a GCHandle to a real Mutex, so CloseHandle's Dispose shows up as a closed
		// SafeWaitHandle.
		Module1.m_udtDebugLock = (void*)H.Handle(mutex);
		Module1.TurnOffDebug();
		Assert.Equal(enumDebugLevel.enumDebugLevel_Off, Module1.g_intDebugLevel);
		Assert.True(Module1.m_udtDebugLock == null);
		Assert.True(mutex.SafeWaitHandle.IsClosed);
	}

	[Fact]
	public void CopyPluginVersionInfoCopiesTheGlobalRecord()
	{
		// Record lays out a 416-byte block: three wstrings at 312, 340 and 368, ints at 396 and
		// 400, date handles at 404 and 408, and a byte at 412. The target starts out different in
		// every field.
		byte* global = Record("1.2", 7, 2001), target = Record("", 0, 1999);
		Module1.g_ustrPluginVersionStr = (clsUnicodeStr_Base*)global;
		Module1.CopyPluginVersionInfo((clsUnicodeStr_Base*)target);
		// Copying the global record onto itself must leave it unchanged, so the comparison that
		// follows still sees 1.2, 7, 8, 2001 and 7.
		Module1.CopyPluginVersionInfo((clsUnicodeStr_Base*)global);
		Assert.Equal(Fields(global), Fields(target));
		Module1.g_ustrPluginVersionStr = null;
		Module1.CopyPluginVersionInfo((clsUnicodeStr_Base*)(target = Record("", 0, 1999)));
		// With the global pointer null, the target must come out exactly as Record built it, so
		// the call changes nothing.
		Assert.Equal(",,,0,1,1999,1999,0", Fields(target));
	}

	private static byte* Record(string text, int number, int year)
	{
		byte* record = (byte*)Module1.@new(416U);
		for (int i = 312; i <= 368; i += 28)
		{
			Module1.WideStringAssign((std.wstring*)(record + i), H.W(text));
		}
		*(int*)(record + 396) = number;
		*(int*)(record + 400) = number + 1;
		*(int*)(record + 404) = *(int*)H.Date(new System.DateTime(year, 1, 1));
		*(int*)(record + 408) = *(int*)H.Date(new System.DateTime(year, 2, 2));
		record[412] = (byte)number;
		return record;
	}

	/// <summary>
	/// Record("1.2", 7, 2001) reads back as "1.2,1.2,1.2,7,8,2001,2001,7", so one assertion
	/// compares all eight fields.
	/// </summary>
	private static string Fields(byte* r) => string.Join(",", H.S((std.wstring*)(r + 312)), H.S((std.wstring*)(r + 340)), H.S((std.wstring*)(r + 368)),
		*(int*)(r + 396), *(int*)(r + 400), H.Get(r + 404).Year, H.Get(r + 408).Year, r[412]);

	[Fact]
	public void RunningUnderFM11FromApiVersion52()
	{
		Module1.g_fshtFMAPIVersion = 51;
		// 51 and 52 sit on either side of the threshold, so both comparisons are checked.
		Assert.False(Module1.RunningUnderFM_11_0_Plus());
		Module1.g_fshtFMAPIVersion = 52;
		Assert.True(Module1.RunningUnderFM_11_0_Plus());
	}
}
