// The C++/CLI module's start-up and shut-down (its CrtImplementationDetails): what the module's
// static constructor runs, the steps of LanguageSupport's initialisation, the module lock and the
// process and app-domain exit lists.
namespace System.Runtime.CompilerServices
{
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	internal sealed class ModuleInitializerAttribute : Attribute
	{
	}
}

internal partial class Module1
{
	internal static bool lb;
	internal static bool ld;
	internal static bool lh;
	internal static int le;
	internal static unsafe void** lm;
	internal static unsafe void** ln;
	internal static uint ll;
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;

	// What a C++/CLI module's <Module> static constructor does.
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static unsafe void ModuleStart()
	{
		b.LanguageSupport* languageSupport = (b.LanguageSupport*)@new((uint)sizeof(b.LanguageSupport));
		ConstructLanguageSupport(languageSupport);
		try
		{
			InitializeLanguageSupport(languageSupport);
		}
		finally
		{
			DestructLanguageSupport(languageSupport);
			delete((void*)languageSupport);
		}
	}

	// Whether the module has per-process / native initialisation: it has both, its exit lists.
	internal static bool cin()
	{
		return true;
	}

	internal static bool cio()
	{
		return true;
	}

	private static unsafe void InitializeNative(b.LanguageSupport* self)
	{
		SetMessage((g*)self, "The C++ module failed to load during native initialization.\n");
		initializedNativeState = b.Progress.State.Started;
		if (__native_startup_state != __enative_startup_state.__uninitialized)
		{
			throw new System.InvalidOperationException("R6031: Attempt to initialize the CRT more than once.");
		}
		__native_startup_state = __enative_startup_state.__initializing;
		__native_startup_state = __enative_startup_state.__initialized;
		ld = true;
		lh = true;
		initializedNativeState = b.Progress.State.Finished;
	}

	private static unsafe void InitializePerProcess(b.LanguageSupport* self)
	{
		SetMessage((g*)self, "The C++ module failed to load during process initialization.\n");
		initializedPerProcessState = b.Progress.State.Started;
		_initatexit_m();
		lb = true;
		initializedPerProcessState = b.Progress.State.Finished;
	}

	// The native and per-process steps, each when not yet done.
	private static unsafe void InitializeNativeAndPerProcess(b.LanguageSupport* self)
	{
		if (cio() && !ld)
		{
			InitializeNative(self);
		}
		if (cin() && !lb)
		{
			InitializePerProcess(self);
		}
	}

	// LanguageSupport's initialisation, in the order of the C++/CLI start-up code.
	internal static unsafe void cje(b.LanguageSupport* self)
	{
		isDefaultDomain = System.AppDomain.CurrentDomain.IsDefaultAppDomain();
		SetMessage((g*)self, "The C++ module failed to load during vtable initialization.\n");
		initializedVtablesState = b.Progress.State.Started;
		initializedVtablesState = b.Progress.State.Finished;
		if (!isDefaultDomain && NeedsInitialization())
		{
			InitializeDefaultAppDomain(self);
		}
		InitializeNativeAndPerProcess(self);
		SetMessage((g*)self, "The C++ module failed to load during appdomain initialization.\n");
		initializedPerAppDomainState = b.Progress.State.Started;
		_initatexit_app_domain();
		initializedPerAppDomainState = b.Progress.State.Finished;
		initializedFlag = 1;
		InitializeUninitializer(self);
	}

	// The native and per-process steps, for the default domain.
	internal static unsafe void ciq()
	{
		b.LanguageSupport* languageSupport = (b.LanguageSupport*)@new((uint)sizeof(b.LanguageSupport));
		ConstructLanguageSupport(languageSupport);
		try
		{
			InitializeNativeAndPerProcess(languageSupport);
		}
		finally
		{
			DestructLanguageSupport(languageSupport);
			delete((void*)languageSupport);
		}
	}

	internal static void dfw(System.EventHandler handler)
	{
		System.AppDomain.CurrentDomain.DomainUnload += handler;
		System.AppDomain.CurrentDomain.ProcessExit += handler;
	}

	internal static void dft(string message, System.Exception innerException)
	{
		throw new b.ModuleLoadException(message, innerException);
	}

	internal static void dfv(System.Exception innerException, System.Exception nestedException)
	{
		throw new b.ModuleLoadException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static unsafe void cjh()
	{
		UninitializeDefaultDomain(null);
	}

	internal static object cju()
	{
		System.ValueType handle = GetLockObjectHandle();
		return (handle == null) ? null : ((System.Runtime.InteropServices.GCHandle)handle).Target;
	}

	internal static unsafe void cjt(object value)
	{
		lockHandle = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(value)).ToPointer();
	}

	internal static unsafe void cjv()
	{
		System.ValueType handle = GetLockObjectHandle();
		if (handle != null)
		{
			((System.Runtime.InteropServices.GCHandle)handle).Free();
			lockHandle = null;
		}
	}

	// Runs the functions of an exit list, last added first, then frees the list.
	private static unsafe void RunExitList(ref void** begin, ref void** end, ref uint size)
	{
		void** first = (void**)_decode_pointer(begin);
		if (first != null)
		{
			for (void** entry = (void**)_decode_pointer(end); --entry >= first;)
			{
				((delegate*<void>)_decode_pointer(*entry))();
			}
			System.Runtime.InteropServices.Marshal.FreeHGlobal(new System.IntPtr(first));
		}
		begin = (void**)_encode_pointer(null);
		end = begin;
		size = 0U;
	}

	internal static unsafe void _app_exit_callback()
	{
		RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain, ref __exit_list_size_app_domain);
	}

	internal static unsafe void _exit_callback()
	{
		RunExitList(ref lm, ref ln, ref ll);
	}
}
