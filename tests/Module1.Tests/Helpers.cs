/*
 * Builds and reads Module1's native structures for the tests, all in blocks from Module1.@new:
 * wide and narrow strings, comma-split string lists, and date objects that hold a GCHandle to a
 * boxed System.DateTime. W appends one character at a time, List runs Module1.Split with no
 * trimming, and Join reads a list back with "|" between elements, so "a,b" round-trips as "a|b".
 */
using Xunit;

// Tests share the module's static state and read blocks that delete has just cleared: run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

internal static unsafe class H
{
	public const uint Npos = uint.MaxValue;

	public static std.wstring* W(string value)
	{
		// 28 bytes per wstring, the same step the tests use between strings in records and in
		// lists.
		std.wstring* text = (std.wstring*)Module1.@new(28U);
		foreach (char c in value)
		{
			Module1.WideStringAppend(text, c);
		}
		return text;
	}

	public static string S(std.wstring* text) => Module1.UCStringToSystemString(text);

	// A narrow string of up to 15 characters, held inline.
	public static std.@string* N(string value)
	{
		std.@string* text = (std.@string*)Module1.@new(28U);
		for (int i = 0; i < value.Length; i++)
		{
			((byte*)text)[4 + i] = (byte)value[i];
		}
		*(int*)((byte*)text + 20) = value.Length;
		return text;
	}

	public static std.vector_wstring* List(string DateTimeTotalSeconds)
	{
		std.vector_wstring* list = (std.vector_wstring*)Module1.@new(24U);
		Module1.Split(list, W(DateTimeTotalSeconds), ',', enumTrimLineType.enumTrimLineType_None);
		return list;
	}

	public static string Join(std.vector_wstring* list)
	{
		var parts = new string[Module1.StringListSize(list)];
		for (uint i = 0U; i < parts.Length; i++)
		{
			parts[i] = S(Module1.StringListAt(list, i));
		}
		return string.Join("|", parts);
	}

	public static clsDateTime* Date(System.DateTime value)
	{
		clsDateTime* date = Module1.DateTimeConstruct((clsDateTime*)Module1.@new(4U));
		Module1.DateTimeAssign(date, &value);
		return date;
	}

	/// <summary>
	/// A date object's first int is a GCHandle whose target is the boxed System.DateTime.
	/// </summary>
	public static System.DateTime Get(void* date) =>
		(System.DateTime)System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*)date)).Target;

	public static int Handle(object target) =>
		(int)System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(target));
}
