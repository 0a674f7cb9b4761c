/*
 * Checks the module's load and unload path and the lock it reference-counts, using the static
 * state left by the load that ran before any test. Exit-list pointers are stored encoded, so each
 * read goes through _decode_pointer. Tests that unload the module or force a failure put the state
 * back afterwards (ModuleStart, _initatexit_app_domain), because later tests rely on a loaded
 * module.
 */
using CrtImplementationDetails;
using Xunit;

public unsafe class StartupTests
{
	private static int exitCalls;

	private static void CountExit() => exitCalls++;

	[Fact]
	public void LoadRunsEveryStep()
	{
		Assert.Equal(1, Module1.initializedFlag);
		Assert.Equal(Progress.State.Finished, Module1.initializedVtablesState);
		Assert.Equal(Progress.State.Finished, Module1.initializedNativeState);
		Assert.Equal(Progress.State.Finished, Module1.initializedPerProcessState);
		Assert.Equal(Progress.State.Finished, Module1.initializedPerAppDomainState);
		Assert.Equal(__enative_startup_state.__initialized, Module1.__native_startup_state);
		Assert.True(Module1.initializedPerProcess && Module1.initializedNative && Module1.initializedNativeFromCctor);
		Assert.True(Module1._decode_pointer(Module1.__onexitbegin_m) != null);
		Assert.True(Module1._decode_pointer(Module1.__onexitbegin_app_domain) != null);
		Assert.Equal(1, Module1.domainCount);
		Assert.True(Module1.IsLockInitialized());
		// Reads the AppDomain's private DomainUnload event through reflection, to confirm that
		// Module1's handler was registered during load.
		var unload = (System.EventHandler)typeof(System.AppDomain).GetField("DomainUnload", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(System.AppDomain.CurrentDomain);
		Assert.Contains(unload.GetInvocationList(), d => d.Method.Name == "DomainUnload");
	}

	[Fact]
	public void LastLockReferenceFreesTheLock()
	{
		// Saves the current count, so the loop below can drop every reference plus the one just
		// added and the last loop can restore them.
		int references = Module1.lockCount;
		Module1.AddLockReference();
		Assert.True(Module1.EnterLock());
		Assert.True(System.Threading.Monitor.IsEntered(Module1.GetLockObject()));
		Assert.True(Module1.ExitLock());
		for (int i = 0; i <= references; i++)
		{
			Module1.RemoveLockReference();
		}
		// Once the last reference is removed, the lock is gone and both EnterLock and ExitLock
		// report false.
		Assert.False(Module1.IsLockInitialized());
		Assert.False(Module1.EnterLock());
		Assert.False(Module1.ExitLock());
		for (int i = 0; i < references; i++)
		{
			Module1.AddLockReference();
		}
	}

	[Fact]
	public void UnloadRunsTheExitListOnceAndUninitializes()
	{
		void** end = (void**)Module1._decode_pointer(Module1.__onexitend_app_domain);
		*end = Module1._encode_pointer((void*)(delegate*<void>)&CountExit);
		Module1.__onexitend_app_domain = (void**)Module1._encode_pointer(end + 1);
		exitCalls = 0;
		Module1.DomainUnload(null, System.EventArgs.Empty);
		Module1.DomainUnload(null, System.EventArgs.Empty);
		// The second unload must not run the list again: CountExit runs once.
		Assert.Equal(1, exitCalls);
		Assert.Equal(0, Module1.domainCount);
		Assert.False(Module1.initializedPerProcess || Module1.initializedNative || Module1.initializedNativeFromCctor);
		Assert.Equal(__enative_startup_state.__uninitialized, Module1.__native_startup_state);
		Assert.True(Module1._decode_pointer(Module1.__onexitbegin_m) == null);
		Module1.ResetUninitializedFlag();
		// Reloads the module so the tests that follow see it initialised.
		Module1.ModuleStart();
		Assert.True(Module1.initializedNative && Module1.domainCount == 1);
	}

	[Fact]
	public void FailingStepEndsInModuleLoadException()
	{
		LanguageSupport* support = Module1.ConstructLanguageSupport((LanguageSupport*)Module1.@new(4U));
		Module1.initializedNative = false;
		// Marking native startup as still initialising, with initializedNative false, makes
		// InitializeLanguageSupport fail at its native step.
		Module1.__native_startup_state = __enative_startup_state.__initializing;
		var error = Assert.Throws<ModuleLoadException>(() => Module1.InitializeLanguageSupport(support));
		Assert.Equal("The C++ module failed to load during native initialization.\n", error.Message);
		Assert.IsType<System.InvalidOperationException>(error.InnerException);
		Assert.Equal(1, Module1.domainCount);
		// The failure leaves the domain count at 1 but empties the app-domain exit list.
		Assert.True(Module1._decode_pointer(Module1.__onexitbegin_app_domain) == null);
		Module1.DestructLanguageSupport(support);
		Module1.initializedNative = true;
		Module1.__native_startup_state = __enative_startup_state.__initialized;
		// Restores the two flags and rebuilds the app-domain exit list that the failure emptied.
		Module1._initatexit_app_domain();
	}

	[Fact]
	public void ResolveMethodPointerGivesTheMethod()
	{
		var method = typeof(Module1).GetMethod("DoNothing", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
		// The method's metadata token is passed in place of a pointer, and the result must equal
		// the method's function pointer.
		var pointer = Module1.ResolveMethodPointer((delegate*<void*>)method.MetadataToken);
		Assert.Equal(method.MethodHandle.GetFunctionPointer(), (System.IntPtr)pointer);
	}
}
