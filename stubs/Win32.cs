// Stand-in for the Win32 call that Module1 makes: CloseHandle. A handle here is a GCHandle to the
// object it stands for; closing it disposes that object and frees the handle.
internal partial class Module1
{
	internal static unsafe int CloseHandle(void* hObject)
	{
		System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(hObject));
		(handle.Target as System.IDisposable)?.Dispose();
		handle.Free();
		return 1;
	}
}
