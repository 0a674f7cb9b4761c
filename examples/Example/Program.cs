// Calls a few of Module1's text jobs on strings and a list made with operator new (@new).
internal static class Program
{
	private static unsafe std.wstring* Text(string value)
	{
		std.wstring* text = (std.wstring*)Module1.@new((uint)sizeof(std.wstring));
		foreach (char c in value)
		{
			Module1.WideStringAppend(text, c);
		}
		return text;
	}

	private static unsafe void Main()
	{
		std.wstring* working = Text("The cat sat on the cat mat");
		Module1.InPlace_ReplaceAll(working, Text("cat"), Text("dog"), false);
		System.Console.WriteLine("InPlace_ReplaceAll: " + Module1.UCStringToSystemString(working));
		// FindNth compares through ToWUpper when the flag is true, so "DOG" matches "dog". Start 0
		// and occurrence 2 ask for the second match counting forwards.
		System.Console.WriteLine("FindNth 'dog', 2nd: " + Module1.FindNth(working, Text("DOG"), true, 0U, 2));
		// uint.MaxValue is the value Npos holds. The substring overload treats that start as "from
		// the last character", and -1 counts backwards.
		System.Console.WriteLine("FindNth 'a', last: " + Module1.FindNth(working, 'a', false, uint.MaxValue, -1));
		std.vector_wstring* list = (std.vector_wstring*)Module1.@new((uint)sizeof(std.vector_wstring));
		// enumTrimLineType_Both is 3, the Leading (1) and Trailing (2) bits together.
		Module1.Split(list, Text(" red, green ,blue"), ',', enumTrimLineType.enumTrimLineType_Both);
		for (uint i = 0U; i < Module1.StringListSize(list); i++)
		{
			System.Console.WriteLine("Split [" + i + "]: '" + Module1.UCStringToSystemString(Module1.StringListAt(list, i)) + "'");
		}
		System.Console.WriteLine("UCStringToLong(0x1F): " + Module1.UCStringToLong(Text("0x1F")));
	}
}
