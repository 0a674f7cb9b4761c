// The types that Module1.cs names, laid out as its offsets fix them.
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct bd { }
	[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct z { }
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct bo { }
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ja { }
	[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct logic_error { }

	[StructLayout(LayoutKind.Sequential, Size = 28)]
	internal struct ar
	{
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct at { }

		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct au
		{
			public static unsafe implicit operator at(au i_iterVar)
			{
				return *(at*)&i_iterVar;
			}
		}
	}

	[StructLayout(LayoutKind.Sequential, Size = 28)]
	internal struct gk
	{
		[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct const_iterator { }
		[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct iterator { }
	}

	internal struct gp
	{
		[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct _Node { }
	}

	internal struct cd
	{
		[StructLayout(LayoutKind.Sequential, Size = 168)] internal struct _Node { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ap { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct aq { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ba { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct cg { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ke { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kg { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct gn { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct be { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bf { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bg { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bh { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bi { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bj { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bk { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bl { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bm { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bn { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bt { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ca { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct cc { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct go { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct jb { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _Aux_cont { }
	internal struct aa { }
	internal struct bw { }
	internal struct cb { }
	internal struct cf { }
	internal struct gl { }
	internal struct gr { }
	internal struct ji { }
	internal struct jk { }
	internal struct forward_iterator_tag { }
	internal struct _Range_checked_iterator_tag { }
}

namespace b
{
	internal struct Progress
	{
		internal enum State
		{
			NotStarted,
			Started,
			Finished
		}
	}

	internal struct LanguageSupport
	{
		internal g m_message;
	}

	internal class ThisModule
	{
	}

	// The exception a C++/CLI module throws when it fails to load.
	internal class ModuleLoadException : System.Exception
	{
		internal readonly System.Exception NestedException;

		internal ModuleLoadException(string message, System.Exception innerException, System.Exception nestedException = null)
			: base(message, innerException)
		{
			NestedException = nestedException;
		}
	}
}

internal enum __enative_startup_state
{
	__uninitialized,
	__initializing,
	__initialized
}

internal enum enumVariableType
{
	enumVariableType_None,
	enumVariableType_Text,
	enumVariableType_Long,
	enumVariableType_Double,
	enumVariableType_TextValue,
	enumVariableType_MultiVar,
	enumVariableType_List,
	enumVariableType_Date
}

internal enum enumTrimLineType
{
	enumTrimLineType_None,
	enumTrimLineType_Leading,
	enumTrimLineType_Trailing,
	enumTrimLineType_Both
}

internal enum enumPathStyle
{
	enumPathStyle_UnknownAuto,
	enumPathStyle_URL,
	enumPathStyle_UNIX,
	enumPathStyle_Windows
}

internal enum enumDebugLevel
{
	enumDebugLevel_Off
}

[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct g { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct jt { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ju { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct jz { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bp { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bq { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct br { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bs { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct cx { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ij { }
internal struct StrCatSeed { }
[StructLayout(LayoutKind.Sequential, Size = 160)] internal struct clsSingleVar { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct clsMultiVar { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct clsDateTime { }
[StructLayout(LayoutKind.Sequential, Size = 140)] internal struct clsFMPScriptItem { }
[StructLayout(LayoutKind.Sequential, Size = 192)] internal struct XFileSpec { }
[StructLayout(LayoutKind.Sequential, Size = 80)] internal struct XStream { }
[StructLayout(LayoutKind.Sequential, Size = 348)] internal struct XFileStream { }
[StructLayout(LayoutKind.Sequential, Size = 344)] internal struct clsGenericProtocol { }
[StructLayout(LayoutKind.Sequential, Size = 416)] internal struct clsUnicodeStr_Base { }
[StructLayout(LayoutKind.Sequential, Size = 88)] internal struct md5ctx_t { }
[StructLayout(LayoutKind.Sequential, Size = 2504)] internal struct MTRand { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct clsFuncDebug { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct clsRowVectWrapper { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct clsParameterExtractor { }
internal struct clsGenericParameterList { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct ucstring_NameCompare_Equal { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct ucstring_CaseInsensitiveNameCompare_Equal { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct ucstring_CaseInsensitiveCompare_Equal { }
internal struct ucstring_CaseInsensitiveCharCompare_Equal { }

// The managed socket-event sink a network handle holds.
internal class clsWinSocketEvents
{
}
