using Xunit;

// Tests share the module's static state and read blocks that delete has just cleared: run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

internal static unsafe class H
{
	public const uint Npos = uint.MaxValue;

	public static std.bd* W(string value)
	{
		std.bd* text = (std.bd*)Module1.@new(28U);
		foreach (char c in value)
		{
			Module1.dgs(text, c);
		}
		return text;
	}

	public static string S(std.bd* text) => Module1.UCStringToSystemString(text);

	// A narrow string of up to 15 characters, held inline.
	public static std.z* N(string value)
	{
		std.z* text = (std.z*)Module1.@new(28U);
		for (int i = 0; i < value.Length; i++)
		{
			((byte*)text)[4 + i] = (byte)value[i];
		}
		*(int*)((byte*)text + 20) = value.Length;
		return text;
	}

	public static std.bo* List(string csv)
	{
		std.bo* list = (std.bo*)Module1.@new(24U);
		Module1.Split(list, W(csv), ',', enumTrimLineType.enumTrimLineType_None);
		return list;
	}

	public static string Join(std.bo* list)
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

	public static System.DateTime Get(void* date) =>
		(System.DateTime)System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(int*)date)).Target;

	public static int Handle(object target) =>
		(int)System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(target));
}
