// The C++/CLI module's start-up and shut-down (its CrtImplementationDetails): what the module's
// static constructor runs, the steps of LanguageSupport's initialisation, the module lock and the
// process and app-domain exit lists.
namespace System.Runtime.CompilerServices
{
	/// <summary>
	/// The C# compiler recognises a module initializer by this attribute's full name. Declaring the
	/// type here lets ModuleStart be marked as one even where the class library has no such type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	internal sealed class ModuleInitializerAttribute : Attribute
	{
	}
}

internal partial class Module1
{
	/// <summary>
	/// Set once InitializePerProcess finishes. InitializeNativeAndPerProcess tests it so the step
	/// runs at most once.
	/// </summary>
	internal static bool initializedPerProcess;
	/// <summary>
	/// Set at the end of InitializeNative. A second InitializeNativeAndPerProcess call then skips
	/// the native step.
	/// </summary>
	internal static bool initializedNative;
	internal static bool initializedNativeFromCctor;
	internal static int domainCount;
	internal static unsafe void** __onexitbegin_m;
	internal static unsafe void** __onexitend_m;
	internal static uint __exit_list_size;
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	/// <summary>
	/// Starts at __uninitialized, the default of 0. InitializeNative moves it to __initialized and
	/// refuses to run again from any other state.
	/// </summary>
	internal static __enative_startup_state __native_startup_state;

	// What a C++/CLI module's <Module> static constructor does.
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static unsafe void ModuleStart()
	{
		WithLanguageSupport(&InitializeLanguageSupport);
	}

	// Runs step on a LanguageSupport of its own, destroyed afterwards.
	private static unsafe void WithLanguageSupport(delegate*<CrtImplementationDetails.LanguageSupport*, void> step)
	{
		// The LanguageSupport is constructed before step runs. The finally destroys and deletes it
		// even when step throws, and the exception still propagates afterwards.
		CrtImplementationDetails.LanguageSupport* languageSupport = (CrtImplementationDetails.LanguageSupport*)@new((uint)sizeof(CrtImplementationDetails.LanguageSupport));
		ConstructLanguageSupport(languageSupport);
		try
		{
			step(languageSupport);
		}
		finally
		{
			DestructLanguageSupport(languageSupport);
			delete(languageSupport);
		}
	}

	// Whether the module has per-process / native initialisation: it has both, its exit lists.
	internal static bool HasPerProcess()
	{
		// Both always return true, so the tests in InitializeNativeAndPerProcess come down to the
		// initialized flags.
		return true;
	}

	internal static bool HasNative()
	{
		return true;
	}

	private static unsafe void InitializeNative(CrtImplementationDetails.LanguageSupport* self)
	{
		// The message is stored first so that a failure in this phase carries text naming it.
		// LanguageSupport's only field, m_message, is at offset 0, which is why self is cast to
		// gcroot_String*.
		SetMessage((gcroot_String*)self, "The C++ module failed to load during native initialization.\n");
		initializedNativeState = CrtImplementationDetails.Progress.State.Started;
		// The check runs after the state is set to Started, so a repeated call leaves Started
		// recorded and then throws R6031.
		if (__native_startup_state != __enative_startup_state.__uninitialized)
		{
			throw new System.InvalidOperationException("R6031: Attempt to initialize the CRT more than once.");
		}
		__native_startup_state = __enative_startup_state.__initializing;
		__native_startup_state = __enative_startup_state.__initialized;
		initializedNative = true;
		initializedNativeFromCctor = true;
		initializedNativeState = CrtImplementationDetails.Progress.State.Finished;
	}

	private static unsafe void InitializePerProcess(CrtImplementationDetails.LanguageSupport* self)
	{
		SetMessage((gcroot_String*)self, "The C++ module failed to load during process initialization.\n");
		initializedPerProcessState = CrtImplementationDetails.Progress.State.Started;
		_initatexit_m();
		initializedPerProcess = true;
		initializedPerProcessState = CrtImplementationDetails.Progress.State.Finished;
	}

	// The native and per-process steps, each when not yet done.
	private static unsafe void InitializeNativeAndPerProcess(CrtImplementationDetails.LanguageSupport* self)
	{
		// The flags make this safe to call twice. Both InitializeLanguageSupportSteps and
		// InitializeInDefaultDomain reach it, and each step runs only the first time.
		if (HasNative() && !initializedNative)
		{
			InitializeNative(self);
		}
		if (HasPerProcess() && !initializedPerProcess)
		{
			InitializePerProcess(self);
		}
	}

	// LanguageSupport's initialisation, in the order of the C++/CLI start-up code.
	internal static unsafe void InitializeLanguageSupportSteps(CrtImplementationDetails.LanguageSupport* self)
	{
		isDefaultDomain = System.AppDomain.CurrentDomain.IsDefaultAppDomain();
		SetMessage((gcroot_String*)self, "The C++ module failed to load during vtable initialization.\n");
		initializedVtablesState = CrtImplementationDetails.Progress.State.Started;
		initializedVtablesState = CrtImplementationDetails.Progress.State.Finished;
		// A non-default domain that NeedsInitialization first has the default domain initialised.
		// Only after that does it run its own native and per-process steps.
		if (!isDefaultDomain && NeedsInitialization())
		{
			InitializeDefaultAppDomain(self);
		}
		InitializeNativeAndPerProcess(self);
		SetMessage((gcroot_String*)self, "The C++ module failed to load during appdomain initialization.\n");
		initializedPerAppDomainState = CrtImplementationDetails.Progress.State.Started;
		_initatexit_app_domain();
		initializedPerAppDomainState = CrtImplementationDetails.Progress.State.Finished;
		// The flag is set only after the app-domain exit list is set up, and before the
		// uninitializer is registered.
		initializedFlag = 1;
		InitializeUninitializer(self);
	}

	// The native and per-process steps, for the default domain.
	internal static unsafe void InitializeInDefaultDomain()
	{
		WithLanguageSupport(&InitializeNativeAndPerProcess);
	}

	internal static void RegisterModuleUninitializer(System.EventHandler handler)
	{
		// The same handler is added to both events. It runs on whichever of unload or exit occurs,
		// and on both if both fire.
		System.AppDomain.CurrentDomain.DomainUnload += handler;
		System.AppDomain.CurrentDomain.ProcessExit += handler;
	}

	internal static void ThrowModuleLoadException(string message, System.Exception innerException)
	{
		throw new CrtImplementationDetails.ModuleLoadException(message, innerException);
	}

	internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
	{
		throw new CrtImplementationDetails.ModuleLoadException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static unsafe void UninitializeInDefaultDomain()
	{
		UninitializeDefaultDomain(null);
	}

	internal static object GetLockObject()
	{
		System.ValueType handle = GetLockObjectHandle();
		// GetLockObjectHandle yields either null or a boxed GCHandle, which is unboxed to reach
		// the object it keeps alive.
		return (handle == null) ? null : ((System.Runtime.InteropServices.GCHandle)handle).Target;
	}

	internal static unsafe void SetLockObject(object value)
	{
		// GCHandle.Alloc makes a normal handle that keeps value from being collected. Its IntPtr
		// form is kept as a raw pointer, and FreeLockObject is the matching release.
		lockHandle = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(value)).ToPointer();
	}

	internal static unsafe void FreeLockObject()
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
		// Both list ends are stored encoded and must be decoded before use. A null start means
		// nothing was registered.
		void** first = (void**)_decode_pointer(begin);
		if (first != null)
		{
			// The pre-decrement walks from the slot before end down to first, so functions added
			// as A, B, C run as C, B, A. Each entry is itself encoded.
			for (void** entry = (void**)_decode_pointer(end); --entry >= first;)
			{
				((delegate*<void>)_decode_pointer(*entry))();
			}
			// Marshal.FreeHGlobal releases memory from the HGlobal allocator, so the list block
			// has to come from there.
			System.Runtime.InteropServices.Marshal.FreeHGlobal(new System.IntPtr(first));
		}
		// Both ends are reset to the encoded null that the start of this method tests, and the
		// size to 0.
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
		RunExitList(ref __onexitbegin_m, ref __onexitend_m, ref __exit_list_size);
	}
}
