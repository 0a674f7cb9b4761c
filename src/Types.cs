// The types that Module1.cs names, laid out as its offsets fix them.
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 28)]
	internal struct wstring
	{
		/// <summary>
		/// Iterators are 8 bytes, and the code reads the element pointer at +4.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct const_iterator { }
		[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct iterator { }
	}

	/// <summary>
	/// The same 28-byte layout as the wide string. With 1-byte characters, the inline buffer holds
	/// up to 15 plus a terminator.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 28)]
	internal struct @string
	{
		[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct const_iterator { }
		[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct iterator { }
	}

	/// <summary>
	/// StringList code uses +0 aux, +8 the allocator, +12 first, +16 end and +20 end of storage.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct vector_wstring
	{
		[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct const_iterator { }
		[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct iterator { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct vector_clsFMPScriptItem { }
	[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct logic_error { }

	/// <summary>
	/// List code reads the head node pointer at +20 and the element count at +24.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 28)]
	internal struct list_clsSingleVar
	{
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct iterator { }

		[StructLayout(LayoutKind.Sequential, Size = 8)]
		internal struct const_iterator
		{
			/// <summary>
			/// Both iterator types are 8 bytes, so the conversion reinterprets the same bytes.
			/// </summary>
			public static unsafe implicit operator iterator(const_iterator i_iterVar)
			{
				return *(iterator*)&i_iterVar;
			}
		}
	}

	[StructLayout(LayoutKind.Sequential, Size = 28)]
	internal struct map_int
	{
		[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct const_iterator { }
		[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct iterator { }
	}

	internal struct _Tree_nod
	{
		/// <summary>
		/// 24 bytes. NodeLink reads its three links at 0, 4 and 8.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct _Node { }
	}

	internal struct _List_nod
	{
		/// <summary>
		/// +0 next, +4 previous, then a 160-byte clsSingleVar at +8: 8 + 160 = 168.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Size = 168)] internal struct _Node { }
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct map_int_value { }
	/// <summary>
	/// These 4-byte holders match the 32-bit addresses the offset arithmetic elsewhere assumes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct unique_ptr_QuadChar { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct unique_ptr_Locale { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct unique_ptr_BinaryData { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct unique_ptr_DataVect { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct unique_ptr_RowVect { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct unique_ptr_ExprEnv { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct unique_ptr_Data { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct unique_ptr_DateTime { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct unique_ptr_FixPt { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct unique_ptr_Text { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct auto_ptr_clsFuncDebug { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct vector_wstring_aux { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct list_clsSingleVar_aux { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct map_int_aux { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct vector_clsFMPScriptItem_aux { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _Aux_cont { }
	internal struct aa { }
	internal struct allocator_wstring { }
	internal struct allocator_clsSingleVar { }
	internal struct allocator_list_node { }
	internal struct less_int { }
	internal struct allocator_tree_node { }
	internal struct vector_string { }
	internal struct allocator_string { }
	/// <summary>
	/// An empty tag type, passed as default(...) only to select an overload shape.
	/// </summary>
	internal struct forward_iterator_tag { }
	internal struct _Range_checked_iterator_tag { }
}

namespace CrtImplementationDetails
{
	internal struct Progress
	{
		/// <summary>
		/// Each start-up phase is set to Started before its work and Finished after it, so Started
		/// without Finished marks the phase that failed.
		/// </summary>
		internal enum State
		{
			NotStarted,
			Started,
			Finished
		}
	}

	internal struct LanguageSupport
	{
		/// <summary>
		/// The only field, so it sits at offset 0 and a LanguageSupport* can be used as a
		/// gcroot_String*.
		/// </summary>
		internal gcroot_String m_message;
	}

	internal class ThisModule
	{
	}

	// The exception a C++/CLI module throws when it fails to load.
	internal class ModuleLoadException : System.Exception
	{
		/// <summary>
		/// Holds a failure raised while handling the primary one; the primary failure is the inner
		/// exception.
		/// </summary>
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
	/// <summary>
	/// 0, the static field's default; InitializeNative runs only from this value.
	/// </summary>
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

/// <summary>
/// Used as bit flags: Both (3) is Leading (1) or Trailing (2), and SplitToList tests each bit.
/// </summary>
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
	/// <summary>
	/// The only value, 0, so g_intDebugLevel starts here.
	/// </summary>
	enumDebugLevel_Off
}

[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot_String { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot_FileSystemInfoArray { }
/// <summary>
/// A 4-byte GCHandle value; FileStreamWriteChar reinterprets a uint handle as one.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot_FileStream { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot_ByteArray { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot_TcpClient { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot_UdpClient { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot_SslStream { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot_clsWinSocketEvents { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct UCStrCat { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct StrCat { }
internal struct StrCatSeed { }
/// <summary>
/// Variables code uses +0 an int, strings at +4, +32 and +60, an int at +88, a double at +96, a
/// multi-variable at +104, a string list at +132 and a date handle at +156; 156 + 4 = 160.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 160)] internal struct clsSingleVar { }
/// <summary>
/// The same 28 bytes as list_clsSingleVar, so MultiVarAssign casts one to the other.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct clsMultiVar { }
/// <summary>
/// Holds a GCHandle, as an int, to a boxed DateTime.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct clsDateTime { }
[StructLayout(LayoutKind.Sequential, Size = 140)] internal struct clsFMPScriptItem { }
/// <summary>
/// FileSpecParsePath uses +0 as a string list (24 bytes) and +24 as the path string.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 192)] internal struct XFileSpec { }
[StructLayout(LayoutKind.Sequential, Size = 80)] internal struct XStream { }
/// <summary>
/// FileStreamWriteChar reads the write mode as an int at +324.
/// </summary>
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
