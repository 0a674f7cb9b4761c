// Stand-in for FileMaker's plug-in SDK (FMWrapper, namespace fmx). FileMaker Pro, the host that
// makes these objects and hands them to the plug-in, is not rebuilt: each fmx object here is an
// opaque block from @new, and deleting one gives its memory back.
using System.Runtime.InteropServices;

namespace fmx
{
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct Text { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ExprEnv { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct RowVect { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct QuadChar { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct Locale { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct FixPt { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct DateTime { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct Data { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct DataVect { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct BinaryData { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct TextAutoPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ExprEnvAutoPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct RowVectAutoPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct QuadCharAutoPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct LocaleAutoPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct FixPtAutoPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct DateTimeAutoPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct DataAutoPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct DataVectAutoPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct BinaryDataAutoPtr { }
}

internal partial class Module1
{
	internal static unsafe void FmxExprEnvDelete(fmx.ExprEnv* self) { delete(self); }
	internal static unsafe void FmxTextDelete(fmx.Text* self) { delete(self); }
	internal static unsafe void FmxRowVectDelete(fmx.RowVect* self) { delete(self); }
	internal static unsafe void FmxQuadCharDelete(fmx.QuadChar* self) { delete(self); }
	internal static unsafe void FmxLocaleDelete(fmx.Locale* self) { delete(self); }
	internal static unsafe void FmxFixPtDelete(fmx.FixPt* self) { delete(self); }
	internal static unsafe void FmxDateTimeDelete(fmx.DateTime* self) { delete(self); }
	internal static unsafe void FmxDataDelete(fmx.Data* self) { delete(self); }
	internal static unsafe void FmxDataVectDelete(fmx.DataVect* self) { delete(self); }
	internal static unsafe void FmxBinaryDataDelete(fmx.BinaryData* self) { delete(self); }

	// RowVectAutoPtr's constructor: asks the host for a new, empty RowVect.
	internal static unsafe fmx.RowVectAutoPtr* RowVectAutoPtrConstruct(fmx.RowVectAutoPtr* self)
	{
		(*(int*)self) = (int)@new((uint)sizeof(fmx.RowVect));
		// In this stub the pointer stored above is a zero-filled 4-byte block from @new and no
		// host is asked for anything, unlike the SDK, where the FileMaker engine builds the
		// RowVect.
		return self;
	}
}
