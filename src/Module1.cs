internal partial class Module1
{
	/// <summary>
	/// Set to 1 by the first DomainUnload call that gets through Interlocked.Exchange, so that
	/// handler's teardown runs at most once per domain. ResetUninitializedFlag returns it to 0.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static int uninitializedFlag;
	/// <summary>
	/// Each of the four Progress.State fields is written here only by its Reset method, which sets
	/// it back to the type's default value.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State initializedPerAppDomainState;
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static bool isDefaultDomain;
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State initializedNativeState;
	/// <summary>
	/// DomainUnload does nothing while this is 0, so a domain that never set it skips unload
	/// teardown entirely.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static int initializedFlag;
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State initializedVtablesState;
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State initializedPerProcessState;
	/// <summary>
	/// _initatexit_app_domain sets this to 32, which matches the 128-byte block it allocates at
	/// four bytes per entry.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;
	/// <summary>
	/// _initatexit_app_domain sets begin and end to the same encoded pointer, so the per-domain
	/// exit list starts with no entries.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static unsafe void** __onexitbegin_app_domain;
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static unsafe void** __onexitend_app_domain;
	/// <summary>
	/// A null value means no lock object exists. Otherwise GetLockObjectHandle rebuilds a GCHandle
	/// from this value.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static unsafe void* lockHandle;
	/// <summary>
	/// Counts AddLockReference calls not yet matched by RemoveLockReference. The lock object is
	/// freed when the count drops to exactly 0.
	/// </summary>
	[System.Runtime.CompilerServices.FixedAddressValueType]
	internal static int lockCount;

	/// <summary>
	/// Returns false only when all three conditions hold: __native_dllmain_reason has been set (is
	/// not uint.MaxValue), __native_vcclrit_reason is still uint.MaxValue, and the dllmain reason
	/// is 0 or 1. Every other combination gives true; for example, a dllmain reason of 2 returns
	/// true.
	/// </summary>
	internal static bool IsSafeForManagedCode()
	{
		checked
		{
			if ((__native_dllmain_reason != uint.MaxValue) & (__native_vcclrit_reason == uint.MaxValue) & ((__native_dllmain_reason == 0U) | (__native_dllmain_reason == 1U)))
			{
				return false;
			}
			return true;
		}
	}

	internal static unsafe int DoNothing(void* cookie)
	{
		System.GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Returns true when per-process work exists and is not done yet. It also returns true when
	/// native work exists, is not done, and __native_startup_state is still __uninitialized. Native
	/// startup already under way or finished does not count as needing initialization.
	/// </summary>
	internal static bool NeedsInitialization()
	{
		checked
		{
			if (!(HasPerProcess() && !initializedPerProcess) && !(HasNative() && !initializedNative && (__native_startup_state == __enative_startup_state.__uninitialized)))
			{
				return false;
			}
			return true;
		}
	}

	/// <summary>
	/// Each Reset method writes its field's default value (0, false or the zero State) and touches
	/// nothing else, so the resets can run in any order.
	/// </summary>
	internal static void ResetInitializedFlag()
	{
		initializedFlag = default(int);
	}

	internal static void ResetUninitializedFlag()
	{
		uninitializedFlag = default(int);
	}

	internal static void ResetIsDefaultDomain()
	{
		isDefaultDomain = false;
	}

	internal static void ResetVtablesState()
	{
		initializedVtablesState = default(CrtImplementationDetails.Progress.State);
	}

	internal static void ResetNativeState()
	{
		initializedNativeState = default(CrtImplementationDetails.Progress.State);
	}

	internal static void ResetPerProcessState()
	{
		initializedPerProcessState = default(CrtImplementationDetails.Progress.State);
	}

	internal static void ResetPerAppDomainState()
	{
		initializedPerAppDomainState = default(CrtImplementationDetails.Progress.State);
	}

	/// <summary>
	/// The failure text is set before InitializeInDefaultDomain runs. If that call throws,
	/// InitializeLanguageSupport reads this message from the same handle and so reports the
	/// default-domain step as the one that failed.
	/// </summary>
	internal static unsafe void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* self)
	{
		SetMessage((gcroot_String*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		InitializeInDefaultDomain();
	}

	/// <summary>
	/// Sets this step's failure text first, then registers DomainUnload as the handler for the
	/// module's unload events. A failure during registration is reported with this text.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	internal static unsafe void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* self)
	{
		SetMessage((gcroot_String*)self, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(DomainUnload);
	}

	/// <summary>
	/// Runs the exit callbacks registered for the current app domain.
	/// </summary>
	internal static void UninitializeAppDomain()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Tears down process-wide state: runs the process exit callbacks and clears
	/// initializedPerProcess. Only when native startup was done from the static constructor does it
	/// also call _cexit and return __native_startup_state to __uninitialized, so a later load
	/// starts native initialization again. The cookie is ignored and 0 is returned.
	/// </summary>
	internal static unsafe int UninitializeDefaultDomain(void* cookie)
	{
		_exit_callback();
		initializedPerProcess = false;
		if (initializedNativeFromCctor)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			initializedNativeFromCctor = false;
		}
		initializedNative = false;
		return 0;
	}

	/// <summary>
	/// Runs only if initializedFlag is set, and Interlocked.Exchange lets only the first caller
	/// that finds uninitializedFlag at 0 through. That caller decrements domainCount and runs the
	/// domain's exit callbacks. The call that brings the count to 0 also runs
	/// UninitializeInDefaultDomain. Example: with two domains loaded, the first unload moves the
	/// count from 2 to 1; the second moves it to 0 and tears down.
	/// </summary>
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	[System.Runtime.ConstrainedExecution.PrePrepareMethod()]
	internal static void DomainUnload(object source, System.EventArgs arguments)
	{
		if ((initializedFlag != 0) && (System.Threading.Interlocked.Exchange(ref uninitializedFlag, 1) == 0))
		{
			// The count is decided before the exit callbacks run, so whether default-domain
			// teardown follows does not depend on what those callbacks do.
			bool shouldTerminate = System.Threading.Interlocked.Decrement(ref domainCount) == 0;
			_app_exit_callback();
			if (shouldTerminate)
			{
				UninitializeInDefaultDomain();
			}
		}
	}

	/// <summary>
	/// Undoes a partial InitializeLanguageSupport: removes this domain from domainCount, runs its
	/// exit callbacks, and tears down default-domain state when no domains remain. A failure here
	/// is rethrown through ThrowNestedModuleLoadException together with the original
	/// innerException, so both errors are kept. A non-Exception throwable passes null as the second
	/// error.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	internal static unsafe void Cleanup(CrtImplementationDetails.LanguageSupport* self, System.Exception innerException)
	{
		try
		{
			bool shouldTerminate = System.Threading.Interlocked.Decrement(ref domainCount) == 0;
			UninitializeAppDomain();
			if (shouldTerminate)
			{
				UninitializeInDefaultDomain();
			}
		}
		catch (System.Exception exception)
		{
			ThrowNestedModuleLoadException(innerException, exception);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Loads language support in three phases: set a generic failure message, register this domain
	/// in the count, then call InitializeLanguageSupportSteps. cleanupNeeded tells the catch blocks
	/// whether domainCount was incremented, so Cleanup runs only when there is a count to give
	/// back. The exception thrown always carries GetMessage's current text, which later steps
	/// overwrite to name the stage that failed.
	/// </summary>
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	[System.Diagnostics.DebuggerStepThrough()]
	internal static unsafe void InitializeLanguageSupport(CrtImplementationDetails.LanguageSupport* self)
	{
		bool cleanupNeeded = false;
		System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetMessage((gcroot_String*)self, "The C++ module failed to load.\n");
			// The increment and the flag are set in the finally of an empty try inside a
			// constrained region, so they take effect together. A thread abort cannot fall between
			// raising domainCount and recording that Cleanup must lower it again.
			System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				System.Threading.Interlocked.Increment(ref domainCount);
				cleanupNeeded = true;
			}
			InitializeLanguageSupportSteps(self);
		}
		catch (System.Exception exception)
		{
			// If the failure came before the increment, there is nothing to undo, and Cleanup
			// would otherwise lower a count this domain never raised.
			if (cleanupNeeded)
			{
				Cleanup(self, exception);
			}
			ThrowModuleLoadException(GetMessage((gcroot_String*)self), exception);
		}
		catch
		{
			if (cleanupNeeded)
			{
				Cleanup(self, null);
			}
			ThrowModuleLoadException(GetMessage((gcroot_String*)self), null);
		}
	}

	/// <summary>
	/// The message helpers treat the start of the LanguageSupport object as its string slot. This
	/// must run before any SetMessage call, because SetMessage dereferences the handle stored
	/// there.
	/// </summary>
	internal static unsafe CrtImplementationDetails.LanguageSupport* ConstructLanguageSupport(CrtImplementationDetails.LanguageSupport* self)
	{
		ConstructMessageHandle((gcroot_String*)self);
		return self;
	}

	internal static unsafe void DestructLanguageSupport(CrtImplementationDetails.LanguageSupport* self)
	{
		FreeMessageHandle((gcroot_String*)self);
	}

	/// <summary>
	/// Allocates a GCHandle with no target and stores its value as an int in the slot's first word.
	/// SetMessage and GetMessage read that word back, so this runs first and FreeMessageHandle runs
	/// last.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	internal static unsafe gcroot_String* ConstructMessageHandle(gcroot_String* self)
	{
		System.IntPtr handlePtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*((int*)self) = (int)handlePtr;
		return self;
	}

	/// <summary>
	/// Frees the handle named by the first word, then writes 0 there so the slot no longer refers
	/// to a freed handle.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	internal static unsafe void FreeMessageHandle(gcroot_String* self)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Free();
		*((int*)self) = 0;
	}

	/// <summary>
	/// Only the handle's target changes; the handle itself stays the same, so repeated calls simply
	/// overwrite the previous message.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	internal static unsafe gcroot_String* SetMessage(gcroot_String* self, string t)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Target = t;
		return self;
	}

	/// <summary>
	/// Returns the current target cast to string, which is null if nothing was set since
	/// ConstructMessageHandle.
	/// </summary>
	internal static unsafe string GetMessage(gcroot_String* self)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		return (string)handle.Target;
	}

	/// <summary>
	/// Returns a boxed GCHandle rebuilt from lockHandle, or null when lockHandle is null.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	internal static unsafe System.ValueType GetLockObjectHandle()
	{
		if (lockHandle != null)
		{
			System.IntPtr handlePtr = new System.IntPtr(lockHandle);
			return System.Runtime.InteropServices.GCHandle.FromIntPtr(handlePtr);
		}
		return null;
	}

	[System.Diagnostics.DebuggerStepThrough()]
	internal static bool IsLockInitialized()
	{
		return GetLockObject() != null;
	}

	/// <summary>
	/// The first reference creates the lock object. lockHandle is cleared before SetLockObject so
	/// the new object replaces any stale value, and lockCount restarts at 0 so the increment that
	/// follows leaves it at 1. Later calls only increment. Example: three calls leave one lock
	/// object and a count of 3.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	internal static unsafe void AddLockReference()
	{
		if (!IsLockInitialized())
		{
			object lockObject = new object();
			lockHandle = null;
			SetLockObject(lockObject);
			lockCount = 0;
		}
		unchecked
		{
			lockCount += 1;
		}
	}

	/// <summary>
	/// Enters the monitor only when a lock object exists, and returns whether it did so the caller
	/// knows whether an ExitLock is due. With no lock object, both EnterLock and ExitLock do
	/// nothing and return false.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	internal static bool EnterLock()
	{
		bool restoreCrit = false;
		if (IsLockInitialized())
		{
			System.Threading.Monitor.Enter(GetLockObject());
			restoreCrit = true;
		}
		return restoreCrit;
	}

	[System.Diagnostics.DebuggerStepThrough()]
	internal static bool ExitLock()
	{
		bool exitCrit = false;
		if (IsLockInitialized())
		{
			System.Threading.Monitor.Exit(GetLockObject());
			exitCrit = true;
		}
		return exitCrit;
	}

	/// <summary>
	/// Adds a reference, creating the lock object if needed, then reports whether the object now
	/// exists. Both at-exit setups below branch on this result.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	internal static bool InitializeLock()
	{
		AddLockReference();
		return IsLockInitialized();
	}

	/// <summary>
	/// Releases one reference; the call that brings lockCount to exactly 0 frees the lock object.
	/// Each InitializeLock or AddLockReference is meant to be balanced by one call here.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	internal static void RemoveLockReference()
	{
		unchecked
		{
			lockCount--;
		}
		if (lockCount == 0)
		{
			FreeLockObject();
		}
	}

	/// <summary>
	/// Allocates 128 bytes, room for 32 four-byte entries, and stores the encoded start pointer in
	/// both begin and end so the list has 0 entries and a capacity of 32. Returns 1 on success.
	/// Returns 0, with nothing allocated, when InitializeLock reports no lock object.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	internal static unsafe int _initatexit_m()
	{
		int result = 0;
		if (InitializeLock())
		{
			System.IntPtr encodedHead = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
			__onexitbegin_m = (void**)_encode_pointer(encodedHead.ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size = 32U;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Performs the same setup for the per-domain list, but returns 1 even when InitializeLock
	/// fails. In that case the app-domain begin, end and size fields are left as they were.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	internal static unsafe int _initatexit_app_domain()
	{
		if (InitializeLock())
		{
			System.IntPtr encodedHead = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (void**)_encode_pointer(encodedHead.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32U;
		}
		return 1;
	}

	/// <summary>
	/// The logic_error keeps its message string 12 bytes in. The returned character pointer is only
	/// valid while that object and its string are unchanged.
	/// </summary>
	internal static unsafe sbyte* GetLogicErrorMessage(std.logic_error* self)
	{
		return NarrowStringCStr((std.@string*)((byte*)self + 12));
	}

	[System.Runtime.CompilerServices.SpecialName()]
	internal static unsafe std.aa* AssignEmpty(std.aa* self, std.aa* other)
	{
		return self;
	}

	/// <summary>
	/// ThisModule is just a type known to live in this module; it is used to reach the module whose
	/// metadata ResolveMethodPointer resolves tokens against.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	internal static System.ModuleHandle GetThisModuleHandle()
	{
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The incoming function pointer value is treated as a metadata method token. It is resolved
	/// against this module, and the runtime entry point of that method is returned as a callable
	/// pointer.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		System.ModuleHandle moduleHandle = GetThisModuleHandle();
		System.RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
		System.IntPtr functionPointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	/// <summary>
	/// The auto pointer is a single word holding the owned pointer as an int. Construction just
	/// stores the pointer, which takes ownership.
	/// </summary>
	internal static unsafe std.auto_ptr_clsFuncDebug* DebugAutoPtrConstruct(std.auto_ptr_clsFuncDebug* self, clsFuncDebug* _Ptr)
	{
		(*(int*)self) = (int)_Ptr;
		return self;
	}

	/// <summary>
	/// Runs FuncDebugDestruct and then frees the owned object, but only when the stored pointer is
	/// non-null; a null pointer makes this a no-op. The stored word is not cleared afterwards.
	/// </summary>
	internal static unsafe void DebugAutoPtrDestruct(std.auto_ptr_clsFuncDebug* self)
	{
		unchecked
		{
			clsFuncDebug* ptr = (clsFuncDebug*)(*(int*)self);
			if (ptr != null)
			{
				FuncDebugDestruct(ptr);
				delete(ptr);
			}
		}
	}

	internal static unsafe clsFuncDebug* DebugAutoPtrGet(std.auto_ptr_clsFuncDebug* self)
	{
		return (clsFuncDebug*)(*(int*)self);
	}

	internal static unsafe clsFuncDebug* DebugAutoPtrArrow(std.auto_ptr_clsFuncDebug* self)
	{
		return (clsFuncDebug*)(*(int*)self);
	}

	/// <summary>
	/// Deletes the old object only when it is non-null and differs from the new pointer, so
	/// resetting to the pointer already held keeps that object alive. The new pointer is stored in
	/// every case. Example: holding A, Reset(B) deletes A, while Reset(A) deletes nothing.
	/// </summary>
	internal static unsafe void DebugAutoPtrReset(std.auto_ptr_clsFuncDebug* self, clsFuncDebug* _Ptr)
	{
		unchecked
		{
			clsFuncDebug* current = (clsFuncDebug*)(*(int*)self);
			if ((_Ptr != current) && (current != null))
			{
				FuncDebugDestruct(current);
				delete(current);
			}
			(*(int*)self) = (int)_Ptr;
		}
	}

	/// <summary>
	/// Gives the date a fresh GCHandle with no target. The DateTimeSet and DateTimeAssign methods
	/// store boxed System.DateTime values in it, and DateTimeDestruct frees it.
	/// </summary>
	internal static unsafe clsDateTime* DateTimeConstruct(clsDateTime* self)
	{
		System.IntPtr handlePtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*((int*)self) = (int)handlePtr;
		return self;
	}

	/// <summary>
	/// Frees the date's handle and zeroes the first word, so any later use of the date must go
	/// through DateTimeConstruct again.
	/// </summary>
	internal static unsafe void DateTimeDestruct(clsDateTime* self)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Free();
		*((int*)self) = 0;
	}

	/// <summary>
	/// Each Fmx auto and unique pointer destructor in this class reads the owned pointer from its
	/// first word and passes it to the matching Fmx...Delete only when it is non-null. The word
	/// itself is left unchanged.
	/// </summary>
	internal static unsafe void ExprEnvAutoPtrDestruct(fmx.ExprEnvAutoPtr* self)
	{
		unchecked
		{
			fmx.ExprEnv* ptr = (fmx.ExprEnv*)(*(int*)self);
			if (ptr != null)
			{
				FmxExprEnvDelete(ptr);
			}
		}
	}

	internal static unsafe void TextAutoPtrDestruct(fmx.TextAutoPtr* self)
	{
		unchecked
		{
			fmx.Text* ptr = (fmx.Text*)(*(int*)self);
			if (ptr != null)
			{
				FmxTextDelete(ptr);
			}
		}
	}

	internal static unsafe void ExprEnvUniquePtrDestruct(std.unique_ptr_ExprEnv* self)
	{
		unchecked
		{
			fmx.ExprEnv* ptr = (fmx.ExprEnv*)(*(int*)self);
			if (ptr != null)
			{
				FmxExprEnvDelete(ptr);
			}
		}
	}

	internal static unsafe void TextUniquePtrDestruct(std.unique_ptr_Text* self)
	{
		unchecked
		{
			fmx.Text* ptr = (fmx.Text*)(*(int*)self);
			if (ptr != null)
			{
				FmxTextDelete(ptr);
			}
		}
	}

	/// <summary>
	/// The Get and Arrow accessors return the held pointer without releasing it, so the unique
	/// pointer still deletes the object when destroyed. Callers must not delete it themselves.
	/// </summary>
	internal static unsafe fmx.Text* TextUniquePtrGet(std.unique_ptr_Text* self)
	{
		unchecked
		{
			return (fmx.Text*)(*(int*)self);
		}
	}

	/// <summary>
	/// Builds the first node of a concatenation chain. Word 0 is 0 because there is no left node.
	/// The right part at offset 12 is tagged 2 for a string, with the length at 16 and the
	/// character pointer at 20. Only that pointer is kept, so i_strRHS must stay alive and
	/// unchanged while the chain is in use.
	/// </summary>
	internal static unsafe UCStrCat* Concat(UCStrCat* self, StrCatSeed* i_seedLHS, std.wstring* i_strRHS)
	{
		(*(int*)self) = 0;
		unchecked
		{
			(*(int*)(((byte*)self) + 12)) = 2;
			(*(int*)(((byte*)self) + 12 + 4)) = (int)WideStringLength(i_strRHS);
		}
		(*(int*)(((byte*)self) + 12 + 8)) = (int)WideStringCStr(i_strRHS);
		return self;
	}

	/// <summary>
	/// Appends one character. Word 0 becomes 3 and word 4 points at the previous node, so the chain
	/// links from right to left. The right part is tagged 1 and holds the character itself at
	/// offset 16. Example: seed + s + 'x' produces a tag-3 node whose left link is the seed node.
	/// </summary>
	internal static unsafe UCStrCat* Concat(UCStrCat* self, UCStrCat* i_scatLHS, char i_chrRHS)
	{
		unchecked
		{
			(*(int*)self) = 3;
			(*(int*)(((byte*)self) + 4)) = (int)i_scatLHS;
			(*(int*)(((byte*)self) + 12)) = 1;
			(*(char*)(((byte*)self) + 12 + 4)) = i_chrRHS;
			return self;
		}
	}

	/// <summary>
	/// Builds the same linked node as the character overload, but the right part is a string (tag
	/// 2, length, pointer), so that string's buffer must outlive the chain.
	/// </summary>
	internal static unsafe UCStrCat* Concat(UCStrCat* self, UCStrCat* i_scatLHS, std.wstring* i_strRHS)
	{
		(*(int*)self) = 3;
		unchecked
		{
			(*(int*)(((byte*)self) + 4)) = (int)i_scatLHS;
			(*(int*)(((byte*)self) + 12)) = 2;
			(*(int*)(((byte*)self) + 12 + 4)) = (int)WideStringLength(i_strRHS);
		}
		(*(int*)(((byte*)self) + 12 + 8)) = (int)WideStringCStr(i_strRHS);
		return self;
	}

	internal static unsafe void delete(void* block, void* place)
	{
	}

	/// <summary>
	/// True only when self's DateTimeTotalSeconds is strictly larger than the other's; equal totals
	/// give false.
	/// </summary>
	internal static unsafe bool DateTimeGreaterThan(clsDateTime* self, clsDateTime* i_dtCompare)
	{
		return DateTimeTotalSeconds(i_dtCompare) < DateTimeTotalSeconds(self);
	}

	/// <summary>
	/// The type tag is the first int of clsSingleVar. The constructors set it to 1 for a string, 2
	/// for a long, 3 for a double, 5 for a multi-variable, 6 for a list and 7 for a date. Clearing
	/// sets it to 0.
	/// </summary>
	internal static unsafe enumVariableType SingleVarGetType(clsSingleVar* self)
	{
		return (enumVariableType)(*(int*)self);
	}

	/// <summary>
	/// The list slot is at offset 132 and the date handle at 156. These accessors return pointers
	/// into the variable, so writes through them change the variable itself.
	/// </summary>
	internal static unsafe std.vector_wstring* SingleVarGetList(clsSingleVar* self)
	{
		unchecked
		{
			return (std.vector_wstring*)(((byte*)self) + 132);
		}
	}

	internal static unsafe clsDateTime* SingleVarGetDate(clsSingleVar* self)
	{
		unchecked
		{
			return (clsDateTime*)(((byte*)self) + 156);
		}
	}

	/// <summary>
	/// Every SingleVarConstruct method follows the same order. It sets the tag to 0 and clears the
	/// string at 60, the long at 88, the double at 96, the multi list at 104 and the string list at
	/// 132. Only then does it set the real tag and fill the matching slot, so no slot keeps a value
	/// from a previous type.
	/// </summary>
	internal static unsafe void SingleVarConstructString(clsSingleVar* self, std.wstring* i_ustrValue)
	{
		(*(int*)self) = 0;
		unchecked
		{
			std.wstring* stringValue = (std.wstring*)(((byte*)self) + 60);
			WideStringClear(stringValue);
			(*(int*)(((byte*)self) + 88)) = 0;
			(*(double*)(((byte*)self) + 96)) = 0.0;
			MultiVarListClear((std.list_clsSingleVar*)(((byte*)self) + 104));
			StringListClear((std.vector_wstring*)(((byte*)self) + 132));
			(*(int*)self) = 1;
			WideStringAssign(stringValue, i_ustrValue);
		}
	}

	/// <summary>
	/// Seeds the 624-word state at the start of MTRand. Word 0 comes from MTRandHash of the current
	/// time and clock(). Each later word i, from 1 to 623, is derived from word i-1 by a shift, an
	/// xor, a multiply and adding i, with wraparound allowed by unchecked.
	/// </summary>
	internal static unsafe void MTRandSeed(MTRand* self)
	{
		long seedTime = _time64(null);
		uint* state = (uint*)self;
		int i = 1;
		(*(int*)self) = (int)MTRandHash(seedTime, clock());
		// i runs from 1 while below 624, so exactly 623 words after word 0 are filled, and state
		// ends on the last word.
		unchecked
		{
			do
			{
				uint previous = *state;
				uint* next = state + 1;
				*next = (uint)((int)((previous >> 30) ^ previous) * 1812433253 + i);
				state = next;
				i += 1;
			}
			while (i < 624);
		}
		// Reloading right away means the first numbers drawn already come from a fully mixed state
		// with its read position reset.
		MTRandReload(self);
	}

	/// <summary>
	/// Regenerates all 624 words in place in three passes. The first 227 words mix with the word
	/// 397 ahead. The next 396 mix with the word 227 behind. The last word mixes with word 0 (227 +
	/// 396 + 1 = 624). Each new word combines the current word, its successor and the mixed-in word
	/// through a fixed mask, a one-bit shift and a constant applied when the successor is odd.
	/// </summary>
	internal static unsafe void MTRandReload(MTRand* self)
	{
		uint* p = (uint*)self;
		unchecked
		{
			for (int i = 227; i != 0; i--)
			{
				uint next = p[1];
				*p = ((((next ^ *p) & 2147483646U) ^ *p) >> 1) ^ ((0U - (next & 1U)) & 2567483615U) ^ p[397];
				p++;
			}
			for (int i = 396; i != 0; i--)
			{
				uint next = p[1];
				*p = ((((next ^ *p) & 2147483646U) ^ *p) >> 1) ^ ((0U - (next & 1U)) & 2567483615U) ^ *(p - 227);
				p++;
			}
			// The final word uses word 0 as its successor, which makes the state circular. The
			// count at byte 2500 is then set to 624, and the pointer at byte 2496 (just past 624
			// four-byte words) goes back to the start.
			uint first = *(uint*)self;
			*p = ((((*p ^ first) & 2147483646U) ^ *p) >> 1) ^ ((0U - (first & 1U)) & 2567483615U) ^ *(p - 227);
			(*(int*)(((byte*)self) + 2500)) = 624;
			(*(int*)(((byte*)self) + 2496)) = (int)self;
		}
	}

	internal static unsafe void RowVectAutoPtrDestruct(fmx.RowVectAutoPtr* self)
	{
		unchecked
		{
			fmx.RowVect* ptr = (fmx.RowVect*)(*(int*)self);
			if (ptr != null)
			{
				FmxRowVectDelete(ptr);
			}
		}
	}

	internal static unsafe void QuadCharAutoPtrDestruct(fmx.QuadCharAutoPtr* self)
	{
		unchecked
		{
			fmx.QuadChar* ptr = (fmx.QuadChar*)(*(int*)self);
			if (ptr != null)
			{
				FmxQuadCharDelete(ptr);
			}
		}
	}

	internal static unsafe void LocaleAutoPtrDestruct(fmx.LocaleAutoPtr* self)
	{
		unchecked
		{
			fmx.Locale* ptr = (fmx.Locale*)(*(int*)self);
			if (ptr != null)
			{
				FmxLocaleDelete(ptr);
			}
		}
	}

	internal static unsafe void FixPtAutoPtrDestruct(fmx.FixPtAutoPtr* self)
	{
		unchecked
		{
			fmx.FixPt* ptr = (fmx.FixPt*)(*(int*)self);
			if (ptr != null)
			{
				FmxFixPtDelete(ptr);
			}
		}
	}

	internal static unsafe void DateTimeAutoPtrDestruct(fmx.DateTimeAutoPtr* self)
	{
		unchecked
		{
			fmx.DateTime* ptr = (fmx.DateTime*)(*(int*)self);
			if (ptr != null)
			{
				FmxDateTimeDelete(ptr);
			}
		}
	}

	internal static unsafe void DataAutoPtrDestruct(fmx.DataAutoPtr* self)
	{
		unchecked
		{
			fmx.Data* ptr = (fmx.Data*)(*(int*)self);
			if (ptr != null)
			{
				FmxDataDelete(ptr);
			}
		}
	}

	internal static unsafe void DataVectAutoPtrDestruct(fmx.DataVectAutoPtr* self)
	{
		unchecked
		{
			fmx.DataVect* ptr = (fmx.DataVect*)(*(int*)self);
			if (ptr != null)
			{
				FmxDataVectDelete(ptr);
			}
		}
	}

	internal static unsafe void QuadCharUniquePtrDestruct(std.unique_ptr_QuadChar* self)
	{
		unchecked
		{
			fmx.QuadChar* ptr = (fmx.QuadChar*)(*(int*)self);
			if (ptr != null)
			{
				FmxQuadCharDelete(ptr);
			}
		}
	}

	internal static unsafe fmx.QuadChar* QuadCharUniquePtrGet(std.unique_ptr_QuadChar* self)
	{
		unchecked
		{
			return (fmx.QuadChar*)(*(int*)self);
		}
	}

	internal static unsafe void LocaleUniquePtrDestruct(std.unique_ptr_Locale* self)
	{
		unchecked
		{
			fmx.Locale* ptr = (fmx.Locale*)(*(int*)self);
			if (ptr != null)
			{
				FmxLocaleDelete(ptr);
			}
		}
	}

	internal static unsafe fmx.Locale* LocaleUniquePtrGet(std.unique_ptr_Locale* self)
	{
		unchecked
		{
			return (fmx.Locale*)(*(int*)self);
		}
	}

	internal static unsafe void DataVectUniquePtrDestruct(std.unique_ptr_DataVect* self)
	{
		unchecked
		{
			fmx.DataVect* ptr = (fmx.DataVect*)(*(int*)self);
			if (ptr != null)
			{
				FmxDataVectDelete(ptr);
			}
		}
	}

	internal static unsafe fmx.DataVect* DataVectUniquePtrGet(std.unique_ptr_DataVect* self)
	{
		unchecked
		{
			return (fmx.DataVect*)(*(int*)self);
		}
	}

	internal static unsafe fmx.DataVect* DataVectUniquePtrArrow(std.unique_ptr_DataVect* self)
	{
		unchecked
		{
			return (fmx.DataVect*)(*(int*)self);
		}
	}

	internal static unsafe void RowVectUniquePtrDestruct(std.unique_ptr_RowVect* self)
	{
		unchecked
		{
			fmx.RowVect* ptr = (fmx.RowVect*)(*(int*)self);
			if (ptr != null)
			{
				FmxRowVectDelete(ptr);
			}
		}
	}

	internal static unsafe void DataUniquePtrDestruct(std.unique_ptr_Data* self)
	{
		unchecked
		{
			fmx.Data* ptr = (fmx.Data*)(*(int*)self);
			if (ptr != null)
			{
				FmxDataDelete(ptr);
			}
		}
	}

	internal static unsafe fmx.Data* DataUniquePtrGet(std.unique_ptr_Data* self)
	{
		unchecked
		{
			return (fmx.Data*)(*(int*)self);
		}
	}

	internal static unsafe fmx.Data* DataUniquePtrArrow(std.unique_ptr_Data* self)
	{
		unchecked
		{
			return (fmx.Data*)(*(int*)self);
		}
	}

	internal static unsafe void DateTimeUniquePtrDestruct(std.unique_ptr_DateTime* self)
	{
		unchecked
		{
			fmx.DateTime* ptr = (fmx.DateTime*)(*(int*)self);
			if (ptr != null)
			{
				FmxDateTimeDelete(ptr);
			}
		}
	}

	internal static unsafe void FixPtUniquePtrDestruct(std.unique_ptr_FixPt* self)
	{
		unchecked
		{
			fmx.FixPt* ptr = (fmx.FixPt*)(*(int*)self);
			if (ptr != null)
			{
				FmxFixPtDelete(ptr);
			}
		}
	}

	internal static unsafe fmx.Text* TextUniquePtrArrow(std.unique_ptr_Text* self)
	{
		unchecked
		{
			return (fmx.Text*)(*(int*)self);
		}
	}

	/// <summary>
	/// The element count is taken from the first pointer at offset 12 and the last pointer at 16,
	/// at 28 bytes per element. Example: first 1000 and last 1084 give 84 / 28 = 3.
	/// </summary>
	internal static unsafe uint StringListSize(std.vector_wstring* self)
	{
		unchecked
		{
			return (uint)((*(int*)(((byte*)self) + 16) - *(int*)(((byte*)self) + 12)) / 28);
		}
	}

	/// <summary>
	/// The position must be below the size, or _invalid_parameter_noinfo is called before the
	/// address is formed. Example: _Pos 2 gives first + 56.
	/// </summary>
	internal static unsafe std.wstring* StringListAt(std.vector_wstring* self, uint _Pos)
	{
		unchecked
		{
			if (_Pos >= (uint)((*(int*)(((byte*)self) + 16) - *(int*)(((byte*)self) + 12)) / 28))
			{
				_invalid_parameter_noinfo();
			}
			return (std.wstring*)((int)(_Pos * 28U) + *(int*)(((byte*)self) + 12));
		}
	}

	/// <summary>
	/// Zeroes both words, giving an iterator bound to no container. The comparison helpers send
	/// such an iterator to _invalid_parameter_noinfo.
	/// </summary>
	internal static unsafe std.list_clsSingleVar.const_iterator* MultiVarConstIteratorConstruct(std.list_clsSingleVar.const_iterator* self)
	{
		(*(int*)self) = 0;
		unchecked
		{
			(*(int*)(((byte*)self) + 4)) = 0;
		}
		return self;
	}

	/// <summary>
	/// The end iterator points at the head node stored at offset 24 of the map and takes the map's
	/// first word as its container.
	/// </summary>
	internal static unsafe std.map_int.iterator* MapEndIterator(std.map_int* self, std.map_int.iterator* result)
	{
		unchecked
		{
			(*(int*)(((byte*)result) + 4)) = *(int*)(((byte*)self) + 24);
			(*(int*)result) = *(int*)self;
			return result;
		}
	}

	/// <summary>
	/// Each aux container is a separate block whose address sits in the first word; these methods
	/// free only that block.
	/// </summary>
	internal static unsafe void FreeStringAuxContainer(std.vector_wstring_aux* self)
	{
		delete((void*)(*(int*)self));
	}

	internal static unsafe void FreeVarAuxContainer(std.list_clsSingleVar_aux* self)
	{
		delete((void*)(*(int*)self));
	}

	internal static unsafe void FreeMapAuxContainer(std.map_int_aux* self)
	{
		delete((void*)(*(int*)self));
	}

	/// <summary>
	/// Empties the vector (all three pointers 0) before anything else, so a zero capacity returns
	/// false without allocating.
	/// </summary>
	internal static unsafe bool StringListAllocate(std.vector_wstring* self, uint _Capacity)
	{
		(*(int*)(((byte*)self) + 12)) = 0;
		unchecked
		{
			(*(int*)(((byte*)self) + 16)) = 0;
			(*(int*)(((byte*)self) + 20)) = 0;
			if (_Capacity == 0U)
			{
				return false;
			}
			// Counts above 153391689 go to ThrowVectorTooLong. Otherwise first and last both
			// become the new block's start, and the end of storage is set 28 bytes per slot past
			// it. Example: capacity 4 at address 2000 gives an end of 2112.
			if (_Capacity > 153391689U)
			{
				ThrowVectorTooLong();
			}
			std.wstring* ptr = StringAllocate((std.allocator_wstring*)(((byte*)self) + 8), _Capacity);
			(*(int*)(((byte*)self) + 12)) = (int)ptr;
			(*(int*)(((byte*)self) + 16)) = (int)ptr;
			(*(int*)(((byte*)self) + 20)) = (int)((int)_Capacity * 28 + (nint)ptr);
			return true;
		}
	}

	/// <summary>
	/// Runs the wide string destructor on each 28-byte element of [_First, _Last); the storage
	/// itself is not freed.
	/// </summary>
	internal static unsafe void StringListDestroyRange(std.vector_wstring* self, std.wstring* _First, std.wstring* _Last)
	{
		unchecked
		{
			for (std.wstring* ptr = _First; ptr != _Last; ptr = (std.wstring*)((byte*)ptr + 28))
			{
				WideStringDestruct(ptr);
			}
		}
	}

	/// <summary>
	/// Destroys every element, frees the block and zeroes the three pointers. A vector with no
	/// block only has its pointers zeroed, so calling this twice leaves it empty.
	/// </summary>
	internal static unsafe void StringListTidy(std.vector_wstring* self)
	{
		unchecked
		{
			std.wstring* ptr = (std.wstring*)(*(int*)(((byte*)self) + 12));
			if (ptr != null)
			{
				std.wstring* _Last = (std.wstring*)(*(int*)(((byte*)self) + 16));
				for (std.wstring* ptr2 = ptr; ptr2 != _Last; ptr2 = (std.wstring*)((byte*)ptr2 + 28))
				{
					WideStringDestruct(ptr2);
				}
				delete((void*)(*(int*)(((byte*)self) + 12)));
			}
			(*(int*)(((byte*)self) + 12)) = 0;
			(*(int*)(((byte*)self) + 16)) = 0;
			(*(int*)(((byte*)self) + 20)) = 0;
		}
	}

	internal static unsafe void StringDeallocate(std.allocator_wstring* self, std.wstring* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Empties the list, then frees the head node at offset 20 and zeroes that word.
	/// </summary>
	internal static unsafe void MultiVarMapDestruct(std.list_clsSingleVar* self)
	{
		MultiVarListClear(self);
		unchecked
		{
			delete((void*)(*(int*)(((byte*)self) + 20)));
			(*(int*)(((byte*)self) + 20)) = 0;
		}
	}

	/// <summary>
	/// Allocates a 4-byte aux block holding a back pointer to self and stores the block's address
	/// in self's first word. A null allocation stores null there.
	/// </summary>
	internal static unsafe std.list_clsSingleVar_aux* VarAuxContainerConstruct(std.list_clsSingleVar_aux* self, std.allocator_clsSingleVar* _Al)
	{
		void* memory = @new(4U);
		std._Aux_cont* result;
		std._Aux_cont* allocated = (std._Aux_cont*)memory;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				*((int*)memory) = (int)self;
				result = (std._Aux_cont*)memory;
			}
			else
			{
				result = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(allocated, memory);
			}
		}
		(*(int*)self) = (int)result;
		return self;
	}

	internal static unsafe void ListNodeDeallocate(std.allocator_list_node* self, std._List_nod._Node* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal static unsafe std.list_clsSingleVar.iterator* MultiVarIteratorConstruct(std.list_clsSingleVar.iterator* self)
	{
		(*(int*)self) = 0;
		unchecked
		{
			(*(int*)(((byte*)self) + 4)) = 0;
		}
		return self;
	}

	/// <summary>
	/// Tree nodes hold left at 0, parent at 4, right at 8, the key at 12, the color byte at 20 and
	/// the nil flag at 21. The node accessors below return pointers to these fields.
	/// </summary>
	internal static unsafe int* MapNodeKey(std._Tree_nod._Node* _Pnode)
	{
		unchecked
		{
			return (int*)(((byte*)_Pnode) + 12);
		}
	}

	/// <summary>
	/// Each loop pass recursively erases the right subtree, then steps to the left child and
	/// deletes the current node. It stops at a node whose nil flag is set, and that nil node is
	/// never deleted. Recursion therefore only descends right subtrees. Example: a root with one
	/// left child frees the root, then the child, then stops at nil.
	/// </summary>
	internal static unsafe void MapEraseSubtree(std.map_int* self, std._Tree_nod._Node* _Rootnode)
	{
		unchecked
		{
			std._Tree_nod._Node* ptr = _Rootnode;
			if ((*(sbyte*)(((byte*)_Rootnode) + 21)) == 0)
			{
				do
				{
					MapEraseSubtree(self, (std._Tree_nod._Node*)(*(int*)(((byte*)_Rootnode) + 8)));
					ptr = (std._Tree_nod._Node*)(*(int*)_Rootnode);
					delete(_Rootnode);
					_Rootnode = ptr;
				}
				while ((*(sbyte*)(((byte*)ptr) + 21)) == 0);
			}
		}
	}

	/// <summary>
	/// According to these accessors, the head node at offset 24 keeps the rightmost node in its
	/// right field (head + 8) and the root in its parent field (head + 4).
	/// </summary>
	internal static unsafe std._Tree_nod._Node** MapRightmost(std.map_int* self)
	{
		unchecked
		{
			return (std._Tree_nod._Node**)(*(int*)(((byte*)self) + 24) + 8);
		}
	}

	internal static unsafe std._Tree_nod._Node** MapRoot(std.map_int* self)
	{
		unchecked
		{
			return (std._Tree_nod._Node**)(*(int*)(((byte*)self) + 24) + 4);
		}
	}

	internal static unsafe bool IntLess(std.less_int* self, int* _Left, int* _Right)
	{
		return (*_Left) < (*_Right);
	}

	internal static unsafe std.map_int.const_iterator* MapConstIteratorIncrement(std.map_int.const_iterator* self)
	{
		MapConstIteratorMoveNext(self);
		return self;
	}

	/// <summary>
	/// Both iterators must come from the same non-null map, or _invalid_parameter_noinfo is called.
	/// Equality then compares only the node pointers.
	/// </summary>
	internal static unsafe bool MapConstIteratorEquals(std.map_int.const_iterator* self, std.map_int.const_iterator* _Right)
	{
		unchecked
		{
			std.map_int* container = (std.map_int*)(*(int*)self);
			if ((container == null) || (container != (std.map_int*)(*(int*)_Right)))
			{
				_invalid_parameter_noinfo();
			}
			return (*(int*)(((byte*)self) + 4)) == (*(int*)(((byte*)_Right) + 4));
		}
	}

	internal static unsafe std._Tree_nod._Node* MapConstIteratorNode(std.map_int.const_iterator* self)
	{
		unchecked
		{
			return (std._Tree_nod._Node*)(*(int*)(((byte*)self) + 4));
		}
	}

	internal static unsafe sbyte* NodeIsNil(std._Tree_nod._Node* _Pnode)
	{
		unchecked
		{
			return (sbyte*)(((byte*)_Pnode) + 21);
		}
	}

	internal static unsafe std._Tree_nod._Node** NodeLeft(std._Tree_nod._Node* _Pnode)
	{
		return (std._Tree_nod._Node**)_Pnode;
	}

	internal static unsafe std._Tree_nod._Node** NodeParent(std._Tree_nod._Node* _Pnode)
	{
		unchecked
		{
			return (std._Tree_nod._Node**)(((byte*)_Pnode) + 4);
		}
	}

	internal static unsafe std._Tree_nod._Node** NodeRight(std._Tree_nod._Node* _Pnode)
	{
		unchecked
		{
			return (std._Tree_nod._Node**)(((byte*)_Pnode) + 8);
		}
	}

	/// <summary>
	/// The key is the first field of the stored value, so the value pointer is also the key
	/// pointer.
	/// </summary>
	internal static unsafe int* KeyOf(std.map_int_value* _Val)
	{
		return (int*)_Val;
	}

	internal static unsafe void MapNodeDeallocate(std.allocator_tree_node* self, std._Tree_nod._Node* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal static unsafe std.map_int.const_iterator* MapConstIteratorDecrement(std.map_int.const_iterator* self)
	{
		MapConstIteratorMovePrevious(self);
		return self;
	}

	internal static unsafe sbyte* NodeColor(std._Tree_nod._Node* _Pnode)
	{
		unchecked
		{
			return (sbyte*)(((byte*)_Pnode) + 20);
		}
	}

	/// <summary>
	/// Skips the swap when both pointers address the same byte, avoiding a pointless write.
	/// </summary>
	internal static unsafe void SwapChars(sbyte* _Left, sbyte* _Right)
	{
		if (_Left != _Right)
		{
			sbyte _Tmp = *_Left;
			*_Left = *_Right;
			*_Right = _Tmp;
		}
	}

	/// <summary>
	/// A container word of 4294967292 turns the ownership checks off. Otherwise both iterators must
	/// share a non-zero container. The result compares positions only.
	/// </summary>
	internal static unsafe bool NarrowStringIteratorNotEquals(std.@string.const_iterator* self, std.@string.const_iterator* _Right)
	{
		unchecked
		{
			uint container = (uint)(*(int*)self);
			if (container != 4294967292U)
			{
				if ((container == 0U) || ((int)container != *(int*)_Right))
				{
					_invalid_parameter_noinfo();
				}
			}
			return (*(int*)(((byte*)self) + 4)) != (*(int*)(((byte*)_Right) + 4));
		}
	}

	/// <summary>
	/// Checks that first is not above last, comparing as unsigned addresses, before building the
	/// iterator from the vector's container word and first pointer. StringListConstEnd does the
	/// same with the last pointer.
	/// </summary>
	internal static unsafe std.vector_wstring.const_iterator* StringListConstBegin(std.vector_wstring* self, std.vector_wstring.const_iterator* result)
	{
		unchecked
		{
			uint first = (uint)(*(int*)(((byte*)self) + 12));
			(*(int*)result) = 0;
			if (!(first <= (uint)(*(int*)(((byte*)self) + 16))))
			{
				_invalid_parameter_noinfo();
			}
			(*(int*)result) = *(int*)self;
			(*(int*)(((byte*)result) + 4)) = (int)first;
			return result;
		}
	}

	internal static unsafe std.vector_wstring.const_iterator* StringListConstEnd(std.vector_wstring* self, std.vector_wstring.const_iterator* result)
	{
		unchecked
		{
			uint last = (uint)(*(int*)(((byte*)self) + 16));
			(*(int*)result) = 0;
			if (!((uint)(*(int*)(((byte*)self) + 12)) <= last))
			{
				_invalid_parameter_noinfo();
			}
			(*(int*)result) = *(int*)self;
			(*(int*)(((byte*)result) + 4)) = (int)last;
			return result;
		}
	}

	/// <summary>
	/// True when first and last are fewer than 28 bytes apart, which in practice means equal.
	/// </summary>
	internal static unsafe bool StringListIsEmpty(std.vector_wstring* self)
	{
		unchecked
		{
			return (*(int*)(((byte*)self) + 16) - *(int*)(((byte*)self) + 12)) / 28 == 0;
		}
	}

	internal static unsafe std.vector_wstring.const_iterator* StringListConstIteratorConstruct(std.vector_wstring.const_iterator* self)
	{
		(*(int*)self) = 0;
		unchecked
		{
			(*(int*)(((byte*)self) + 4)) = 0;
		}
		return self;
	}

	internal static unsafe bool StringListIteratorNotEquals(std.vector_wstring.iterator* self, std.vector_wstring.iterator* _Right)
	{
		unchecked
		{
			std.vector_wstring* container = (std.vector_wstring*)(*(int*)self);
			if ((container == null) || (container != (std.vector_wstring*)(*(int*)_Right)))
			{
				_invalid_parameter_noinfo();
			}
			return (*(int*)(((byte*)self) + 4)) != (*(int*)(((byte*)_Right) + 4));
		}
	}

	internal static unsafe std.vector_wstring.iterator* StringListIteratorConstruct(std.vector_wstring.iterator* self)
	{
		(*(int*)self) = 0;
		unchecked
		{
			(*(int*)(((byte*)self) + 4)) = 0;
		}
		return self;
	}

	internal static unsafe bool StringListIteratorEquals(std.vector_wstring.iterator* self, std.vector_wstring.iterator* _Right)
	{
		unchecked
		{
			std.vector_wstring* container = (std.vector_wstring*)(*(int*)self);
			if ((container == null) || (container != (std.vector_wstring*)(*(int*)_Right)))
			{
				_invalid_parameter_noinfo();
			}
			return (*(int*)(((byte*)self) + 4)) == (*(int*)(((byte*)_Right) + 4));
		}
	}

	/// <summary>
	/// Follows the same clearing order as the other constructors; tag 6 marks a list, and the whole
	/// source list is assigned into the slot at 132.
	/// </summary>
	internal static unsafe void SingleVarConstructList(clsSingleVar* self, std.vector_wstring* i_ulstValue)
	{
		(*(int*)self) = 0;
		unchecked
		{
			WideStringClear((std.wstring*)(((byte*)self) + 60));
			(*(int*)(((byte*)self) + 88)) = 0;
			(*(double*)(((byte*)self) + 96)) = 0.0;
			MultiVarListClear((std.list_clsSingleVar*)(((byte*)self) + 104));
			std.vector_wstring* listValue = (std.vector_wstring*)(((byte*)self) + 132);
			StringListClear(listValue);
			(*(int*)self) = 6;
			StringListAssign(listValue, i_ulstValue);
		}
	}

	/// <summary>
	/// Assigns _Right's strings into self by one of four routes, chosen by the source size, the
	/// current size and the current capacity. Self-assignment returns at once without changes.
	/// </summary>
	internal static unsafe std.vector_wstring* StringListAssign(std.vector_wstring* self, std.vector_wstring* _Right)
	{
		unchecked
		{
			if (self != _Right)
			{
				int rightLast = *(int*)(((byte*)_Right) + 16);
				int rightFirst = *(int*)(((byte*)_Right) + 12);
				int rightSize = (rightLast - rightFirst) / 28;
				// An empty source simply clears self, keeping its block for reuse.
				if (rightSize == 0)
				{
					StringListClear(self);
				}
				else
				{
					int myLast = *(int*)(((byte*)self) + 16);
					int myFirst = *(int*)(((byte*)self) + 12);
					int mySize = (myLast - myFirst) / 28;
					// When the source is no larger than self, the n source strings are
					// copy-assigned over the first n, the leftovers are destroyed, and last
					// becomes first + n*28. Example: 5 held and 2 copied gives 2 assigned, 3
					// destroyed, and last = first + 56.
					if ((uint)rightSize <= (uint)mySize)
					{
						std.wstring* newLast = StringCopyRange((std.wstring*)rightFirst, (std.wstring*)rightLast, (std.wstring*)myFirst);
						std.wstring* _Last = (std.wstring*)(*(int*)(((byte*)self) + 16));
						for (std.wstring* ptr = newLast; ptr != _Last; ptr = (std.wstring*)((byte*)ptr + 28))
						{
							WideStringDestruct(ptr);
						}
						(*(int*)(((byte*)self) + 16)) = (*(int*)(((byte*)_Right) + 16) - *(int*)(((byte*)_Right) + 12)) / 28 * 28 + *(int*)(((byte*)self) + 12);
					}
					else
					{
						// Capacity is read only when a block exists, so a vector without storage
						// goes straight to reallocation.
						int capacity = 0;
						if (myFirst != 0)
						{
							capacity = (*(int*)(((byte*)self) + 20) - myFirst) / 28;
						}
						// When the source fits in the reserved space, the mySize existing strings
						// are assigned over and the rest are copy-constructed into raw slots after
						// last. Example: 2 held, capacity 4, 3 in the source gives 2 assigned, 1
						// constructed, last = first + 84.
						if ((uint)rightSize <= (uint)capacity)
						{
							int rightStart = *(int*)(((byte*)_Right) + 12);
							std.wstring* middle = (std.wstring*)(mySize * 28 + rightStart);
							StringCopyRange((std.wstring*)rightStart, middle, (std.wstring*)myFirst);
							(*(int*)(((byte*)self) + 16)) = (int)StringListCopyConstructRange(self, middle, (std.wstring*)(*(int*)(((byte*)_Right) + 16)), (std.wstring*)(*(int*)(((byte*)self) + 16)));
						}
						else
						{
							// When the source is too large, old strings are destroyed and the
							// block freed, then exactly the source count is allocated and
							// copy-constructed. Because the source is non-empty here,
							// StringListAllocate allocates.
							if (myFirst != 0)
							{
								for (std.wstring* ptr = (std.wstring*)myFirst; ptr != (std.wstring*)myLast; ptr = (std.wstring*)((byte*)ptr + 28))
								{
									WideStringDestruct(ptr);
								}
								delete((void*)(*(int*)(((byte*)self) + 12)));
							}
							uint _Capacity = (uint)((*(int*)(((byte*)_Right) + 16) - *(int*)(((byte*)_Right) + 12)) / 28);
							if (StringListAllocate(self, _Capacity))
							{
								(*(int*)(((byte*)self) + 16)) = (int)StringListCopyConstructRange(self, (std.wstring*)(*(int*)(((byte*)_Right) + 12)), (std.wstring*)(*(int*)(((byte*)_Right) + 16)), (std.wstring*)(*(int*)(((byte*)self) + 12)));
							}
						}
					}
				}
			}
			return self;
		}
	}

	/// <summary>
	/// Copy-assigns forward from [_First, _Last) onto _Dest and returns the end of the written
	/// range. Forward order suits a destination at or before an overlapping source. Example: 3
	/// strings return _Dest + 84.
	/// </summary>
	internal static unsafe std.wstring* StringCopyRange(std.wstring* _First, std.wstring* _Last, std.wstring* _Dest)
	{
		unchecked
		{
			std.wstring* result = (std.wstring*)((byte*)_Dest + ((byte*)_Last - (byte*)_First) / 28 * 28);
			if (_First != _Last)
			{
				long diff = (byte*)_Dest - (byte*)_First;
				for (std.wstring* _First2 = _First; _First2 != _Last; _First2 = (std.wstring*)((byte*)_First2 + 28))
				{
					WideStringAssign((std.wstring*)((byte*)_First2 + diff), _First2);
				}
			}
			return result;
		}
	}

	/// <summary>
	/// Copy-constructs into raw storage at _Ptr; a null _Ptr constructs nothing.
	/// </summary>
	internal static unsafe void StringConstruct(std.allocator_wstring* self, std.wstring* _Ptr, std.wstring* _Val)
	{
		void* memory = (void*)_Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				WideStringCopyConstruct(_Ptr, _Val);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(_Ptr, memory);
			}
		}
	}

	internal static unsafe clsRowVectWrapper* RowVectWrapperConstruct(clsRowVectWrapper* self)
	{
		RowVectAutoPtrConstruct((fmx.RowVectAutoPtr*)self);
		return self;
	}

	internal static unsafe fmx.RowVect* RowVectUniquePtrGet(std.unique_ptr_RowVect* self)
	{
		unchecked
		{
			return (fmx.RowVect*)(*(int*)self);
		}
	}

	internal static unsafe fmx.RowVect* RowVectUniquePtrArrow(std.unique_ptr_RowVect* self)
	{
		unchecked
		{
			return (fmx.RowVect*)(*(int*)self);
		}
	}

	/// <summary>
	/// Tag 2 marks a long, stored at offset 88 after the common clearing.
	/// </summary>
	internal static unsafe void SingleVarConstructLong(clsSingleVar* self, int i_lngValue)
	{
		(*(int*)self) = 0;
		unchecked
		{
			WideStringClear((std.wstring*)(((byte*)self) + 60));
			(*(int*)(((byte*)self) + 88)) = 0;
			(*(double*)(((byte*)self) + 96)) = 0.0;
			MultiVarListClear((std.list_clsSingleVar*)(((byte*)self) + 104));
			StringListClear((std.vector_wstring*)(((byte*)self) + 132));
			(*(int*)self) = 2;
			(*(int*)(((byte*)self) + 88)) = i_lngValue;
		}
	}

	/// <summary>
	/// Copies from the last element backward, so when the destination overlaps the source from
	/// above, each source string is read before its slot is overwritten. Returns the start of the
	/// written range: _Dest minus count*28.
	/// </summary>
	internal static unsafe std.wstring* StringCopyBackward(std.wstring* _First, std.wstring* _Last, std.wstring* _Dest)
	{
		unchecked
		{
			std.wstring* result = (std.wstring*)((byte*)_Dest - ((byte*)_Last - (byte*)_First) / 28 * 28);
			std.wstring* _First2 = _Last;
			if (_First != _Last)
			{
				long diff = (byte*)_Dest - (byte*)_Last;
				do
				{
					_First2 = (std.wstring*)((byte*)_First2 - 28);
					WideStringAssign((std.wstring*)((byte*)_First2 + diff), _First2);
				}
				while (_First2 != _First);
			}
			return result;
		}
	}

	/// <summary>
	/// Replaces the stored value with the current local time.
	/// </summary>
	internal static unsafe void DateTimeSetNow(clsDateTime* self)
	{
		System.IntPtr handlePtr = new System.IntPtr(*((int*)self));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Target = System.DateTime.Now;
	}

	/// <summary>
	/// Keeps the current hour, minute and second and applies the given date; milliseconds become
	/// zero. An invalid date such as month 13 makes the DateTime constructor throw before the
	/// handle is touched.
	/// </summary>
	internal static unsafe void DateTimeSetDate(clsDateTime* self, ushort i_ushtYear, ushort i_ushtMonth, ushort i_ushtDay)
	{
		System.IntPtr handlePtr = new System.IntPtr(*((int*)self));
		System.DateTime now = System.DateTime.Now;
		System.DateTime value = new System.DateTime(i_ushtYear, i_ushtMonth, i_ushtDay, now.Hour, now.Minute, now.Second);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Target = value;
	}

	/// <summary>
	/// Keeps today's date and applies the given time. An hour of 24 or more makes the constructor
	/// throw, leaving the old value in place.
	/// </summary>
	internal static unsafe void DateTimeSetTime(clsDateTime* self, ushort i_ushtHour, ushort i_ushtMinute, ushort i_ushtSecond)
	{
		System.IntPtr handlePtr = new System.IntPtr(*((int*)self));
		System.DateTime now = System.DateTime.Now;
		System.DateTime value = new System.DateTime(now.Year, now.Month, now.Day, i_ushtHour, i_ushtMinute, i_ushtSecond);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Target = value;
	}

	/// <summary>
	/// Uses only the arguments, so the result does not depend on the clock; invalid values throw
	/// before the handle changes.
	/// </summary>
	internal static unsafe void DateTimeSetDateTime(clsDateTime* self, ushort i_ushtYear, ushort i_ushtMonth, ushort i_ushtDay, ushort i_ushtHour, ushort i_ushtMinute, ushort i_ushtSecond)
	{
		System.IntPtr handlePtr = new System.IntPtr(*((int*)self));
		System.DateTime value = new System.DateTime(i_ushtYear, i_ushtMonth, i_ushtDay, i_ushtHour, i_ushtMinute, i_ushtSecond);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Target = value;
	}

	/// <summary>
	/// Treats the seconds as an offset from DateTime.MinValue. Example: 90 gives January 1 of year
	/// 1 at 00:01:30.
	/// </summary>
	internal static unsafe void DateTimeSetSeconds(clsDateTime* self, uint i_ulngSeconds)
	{
		unchecked
		{
			System.IntPtr handlePtr = new System.IntPtr(*((int*)self));
			System.TimeSpan span = new System.TimeSpan(0, 0, (int)i_ulngSeconds);
			System.DateTime value = new System.DateTime(span.Ticks);
			System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
			handle.Target = value;
		}
	}

	/// <summary>
	/// Stores the source handle's target into self's own handle. A source with no target leaves
	/// self's target null.
	/// </summary>
	internal static unsafe void DateTimeAssign(clsDateTime* self, clsDateTime* i_dtNew)
	{
		System.IntPtr sourcePtr = new System.IntPtr(*((int*)i_dtNew));
		System.Runtime.InteropServices.GCHandle sourceHandle = (System.Runtime.InteropServices.GCHandle)sourcePtr;
		System.ValueType sourceValue = (System.ValueType)sourceHandle.Target;
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)self);
		handle.Target = sourceValue;
	}

	/// <summary>
	/// Boxes the given System.DateTime into self's handle; no clock is read.
	/// </summary>
	internal static unsafe void DateTimeAssign(clsDateTime* self, System.DateTime* i_udtDateTime)
	{
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)self);
		handle.Target = *i_udtDateTime;
	}

	/// <summary>
	/// Returns whatever FileSpecParsePath reports for the new path.
	/// </summary>
	internal static unsafe bool FileSpecSetPath(XFileSpec* self, std.wstring* i_ustrPath)
	{
		return FileSpecParsePath(self, i_ustrPath);
	}

	/// <summary>
	/// The lock handle is nulled right after CloseHandle, so repeated calls close it only once
	/// while still forcing the level off.
	/// </summary>
	internal static unsafe void TurnOffDebug()
	{
		g_intDebugLevel = enumDebugLevel.enumDebugLevel_Off;
		if (m_udtDebugLock != null)
		{
			CloseHandle(m_udtDebugLock);
			m_udtDebugLock = null;
		}
	}

	/// <summary>
	/// Narrow-string counterpart of the wide seed node: tag 0, right part tagged 2 with length and
	/// character pointer, so the string must outlive the chain.
	/// </summary>
	internal static unsafe StrCat* Concat(StrCat* self, StrCatSeed* i_seedLHS, std.@string* i_strRHS)
	{
		(*(int*)self) = 0;
		unchecked
		{
			(*(int*)(((byte*)self) + 12)) = 2;
			(*(int*)(((byte*)self) + 12 + 4)) = (int)NarrowStringLength(i_strRHS);
		}
		(*(int*)(((byte*)self) + 12 + 8)) = (int)NarrowStringCStr(i_strRHS);
		return self;
	}

	/// <summary>
	/// Narrow character node: links to the previous node through word 4 and keeps the char itself
	/// at offset 16.
	/// </summary>
	internal static unsafe StrCat* Concat(StrCat* self, StrCat* i_scatLHS, sbyte i_chrRHS)
	{
		(*(int*)self) = 3;
		unchecked
		{
			(*(int*)(((byte*)self) + 4)) = (int)i_scatLHS;
			(*(int*)(((byte*)self) + 12)) = 1;
			(*(sbyte*)(((byte*)self) + 12 + 4)) = i_chrRHS;
		}
		return self;
	}

	internal static unsafe StrCat* Concat(StrCat* self, StrCat* i_scatLHS, std.@string* i_strRHS)
	{
		(*(int*)self) = 3;
		unchecked
		{
			(*(int*)(((byte*)self) + 4)) = (int)i_scatLHS;
			(*(int*)(((byte*)self) + 12)) = 2;
			(*(int*)(((byte*)self) + 12 + 4)) = (int)NarrowStringLength(i_strRHS);
		}
		(*(int*)(((byte*)self) + 12 + 8)) = (int)NarrowStringCStr(i_strRHS);
		return self;
	}

	/// <summary>
	/// The length comes from strlen and the raw pointer is kept, so the C string must stay valid
	/// and keep its terminator while the chain is used.
	/// </summary>
	internal static unsafe StrCat* Concat(StrCat* self, StrCat* i_scatLHS, sbyte* i_cptrRHS)
	{
		(*(int*)self) = 3;
		unchecked
		{
			(*(int*)(((byte*)self) + 4)) = (int)i_scatLHS;
			(*(int*)(((byte*)self) + 12)) = 2;
			(*(int*)(((byte*)self) + 12 + 4)) = (int)strlen(i_cptrRHS);
		}
		(*(int*)(((byte*)self) + 12 + 8)) = (int)i_cptrRHS;
		return self;
	}

	/// <summary>
	/// Same container checks as the narrow version; a container word of 4294967292 skips them.
	/// </summary>
	internal static unsafe bool WideStringIteratorNotEquals(std.wstring.const_iterator* self, std.wstring.const_iterator* _Right)
	{
		unchecked
		{
			uint container = (uint)(*(int*)self);
			if (container != 4294967292U)
			{
				if ((container == 0U) || ((int)container != *(int*)_Right))
				{
					_invalid_parameter_noinfo();
				}
			}
			return (*(int*)(((byte*)self) + 4)) != (*(int*)(((byte*)_Right) + 4));
		}
	}

	/// <summary>
	/// The multi-variable keeps its head node pointer at offset 20. The begin iterator takes the
	/// head's first word as its node and self's first word as its container.
	/// </summary>
	internal static unsafe std.list_clsSingleVar.iterator* MultiVarBegin(clsMultiVar* self, std.list_clsSingleVar.iterator* result)
	{
		unchecked
		{
			(*(int*)(((byte*)result) + 4)) = *(int*)(*(int*)(((byte*)self) + 20));
			(*(int*)result) = (*(int*)self);
			return result;
		}
	}

	/// <summary>
	/// Reads the element count at offset 24 rather than walking the list.
	/// </summary>
	internal static unsafe bool MultiVarIsEmpty(clsMultiVar* self)
	{
		unchecked
		{
			return (*(int*)(((byte*)self) + 24)) == 0;
		}
	}

	internal static unsafe void MultiVarClear(clsMultiVar* self)
	{
		MultiVarListClear((std.list_clsSingleVar*)self);
	}

	/// <summary>
	/// The name string is at offset 4 and the multi-variable value at offset 104; both accessors
	/// return pointers into the variable.
	/// </summary>
	internal static unsafe std.wstring* SingleVarGetName(clsSingleVar* self)
	{
		unchecked
		{
			return (std.wstring*)(((byte*)self) + 4);
		}
	}

	internal static unsafe clsMultiVar* SingleVarGetMultiVar(clsSingleVar* self)
	{
		unchecked
		{
			return (clsMultiVar*)(((byte*)self) + 104);
		}
	}

	/// <summary>
	/// Tag 3 marks a double, stored at offset 96.
	/// </summary>
	internal static unsafe void SingleVarConstructDouble(clsSingleVar* self, double i_dblValue)
	{
		(*(int*)self) = 0;
		unchecked
		{
			WideStringClear((std.wstring*)(((byte*)self) + 60));
			(*(int*)(((byte*)self) + 88)) = 0;
			(*(double*)(((byte*)self) + 96)) = 0.0;
			MultiVarListClear((std.list_clsSingleVar*)(((byte*)self) + 104));
			StringListClear((std.vector_wstring*)(((byte*)self) + 132));
			(*(int*)self) = 3;
			(*(double*)(((byte*)self) + 96)) = i_dblValue;
		}
	}

	/// <summary>
	/// Tag 5 marks a multi-variable; the source is assigned into the cleared list at 104.
	/// </summary>
	internal static unsafe void SingleVarConstructMultiVar(clsSingleVar* self, clsMultiVar* i_mvarValue)
	{
		(*(int*)self) = 0;
		unchecked
		{
			WideStringClear((std.wstring*)(((byte*)self) + 60));
			(*(int*)(((byte*)self) + 88)) = 0;
			(*(double*)(((byte*)self) + 96)) = 0.0;
			clsMultiVar* multiValue = (clsMultiVar*)(((byte*)self) + 104);
			MultiVarListClear((std.list_clsSingleVar*)multiValue);
			StringListClear((std.vector_wstring*)(((byte*)self) + 132));
			(*(int*)self) = 5;
			MultiVarAssign(multiValue, i_mvarValue);
		}
	}

	/// <summary>
	/// A single string becomes a one-element list: tag 6, pushed onto the cleared list at 132.
	/// </summary>
	internal static unsafe void SingleVarConstructList(clsSingleVar* self, std.wstring* i_ustrValue)
	{
		(*(int*)self) = 0;
		unchecked
		{
			WideStringClear((std.wstring*)(((byte*)self) + 60));
			(*(int*)(((byte*)self) + 88)) = 0;
			(*(double*)(((byte*)self) + 96)) = 0.0;
			MultiVarListClear((std.list_clsSingleVar*)(((byte*)self) + 104));
			std.vector_wstring* listValue = (std.vector_wstring*)(((byte*)self) + 132);
			StringListClear(listValue);
			(*(int*)self) = 6;
			StringListPushBack(listValue, i_ustrValue);
		}
	}

	/// <summary>
	/// Tag 7 marks a date. The source handle's target is stored into the handle at 156, which must
	/// already hold a valid handle.
	/// </summary>
	internal static unsafe void SingleVarConstructDate(clsSingleVar* self, clsDateTime* i_dtValue)
	{
		(*(int*)self) = 0;
		unchecked
		{
			WideStringClear((std.wstring*)(((byte*)self) + 60));
			(*(int*)(((byte*)self) + 88)) = 0;
			(*(double*)(((byte*)self) + 96)) = 0.0;
			MultiVarListClear((std.list_clsSingleVar*)(((byte*)self) + 104));
			StringListClear((std.vector_wstring*)(((byte*)self) + 132));
			(*(int*)self) = 7;
			System.IntPtr sourcePtr = new System.IntPtr(*(int*)i_dtValue);
			System.Runtime.InteropServices.GCHandle sourceHandle = (System.Runtime.InteropServices.GCHandle)sourcePtr;
			System.ValueType sourceValue = (System.ValueType)sourceHandle.Target;
			System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)(((byte*)self) + 156));
			handle.Target = sourceValue;
		}
	}

	/// <summary>
	/// Emptiness depends on the type. Tag 0 is empty. Tags 1 and 4 test the string at 60. A long or
	/// double equal to 0 counts as empty. Tag 5 reads the multi count at 128, tag 6 tests the list
	/// size, and a date (tag 7) is never empty. An unknown tag returns true.
	/// </summary>
	internal static unsafe bool SingleVarIsEmpty(clsSingleVar* self)
	{
		bool result = true;
		unchecked
		{
			switch (*((int*)self))
			{
			case 0:
				result = true;
				break;
			case 1:
				result = WideStringIsEmpty((std.wstring*)(((byte*)self) + 60));
				break;
			case 2:
				result = (*(int*)(((byte*)self) + 88) == 0);
				break;
			case 3:
				result = (*(double*)(((byte*)self) + 96) == 0.0);
				break;
			case 4:
				result = WideStringIsEmpty((std.wstring*)(((byte*)self) + 60));
				break;
			case 5:
				result = (*(int*)(((byte*)self) + 128) == 0);
				break;
			case 6:
				result = ((*(int*)(((byte*)self) + 132 + 16) - *(int*)(((byte*)self) + 132 + 12)) / 28 == 0);
				break;
			case 7:
				result = false;
				break;
			}
			return result;
		}
	}

	/// <summary>
	/// Clears the value slots and sets tag 0. The strings at 4 and 32 are cleared only when
	/// i_bolClearName is true; otherwise the variable keeps its name.
	/// </summary>
	internal static unsafe void SingleVarClear(clsSingleVar* self, bool i_bolClearName)
	{
		(*(int*)self) = 0;
		if (i_bolClearName)
		{
			unchecked
			{
				WideStringClear((std.wstring*)(((byte*)self) + 4));
				WideStringClear((std.wstring*)(((byte*)self) + 32));
			}
		}
		unchecked
		{
			WideStringClear((std.wstring*)(((byte*)self) + 60));
			(*(int*)(((byte*)self) + 88)) = 0;
			(*(double*)(((byte*)self) + 96)) = 0.0;
			MultiVarListClear((std.list_clsSingleVar*)(((byte*)self) + 104));
			StringListClear((std.vector_wstring*)(((byte*)self) + 132));
		}
	}

	/// <summary>
	/// Switches on tag - 1, so case 0 handles tag 1. Strings are parsed by wcstol with base 0, so
	/// "0x1A" gives 26 and "abc" gives 0. A double is truncated toward zero (3.9 gives 3). A
	/// multi-variable or list returns its element count, and a date returns its total seconds. Tag
	/// 0 or an unknown tag returns 0.
	/// </summary>
	internal static unsafe int SingleVarAsLong(clsSingleVar* self)
	{
		int result = 0;
		unchecked
		{
			switch ((*(int*)self) - 1)
			{
			case 0:
				result = wcstol(WideStringCStr((std.wstring*)(((byte*)self) + 60)), null, 0);
				break;
			case 1:
				result = (*(int*)(((byte*)self) + 88));
				break;
			case 2:
				result = (int)(*(double*)(((byte*)self) + 96));
				break;
			case 3:
				result = wcstol(WideStringCStr((std.wstring*)(((byte*)self) + 60)), null, 0);
				break;
			case 4:
				result = (*(int*)(((byte*)self) + 128));
				break;
			case 5:
				result = (*(int*)(((byte*)self) + 132 + 16) - *(int*)(((byte*)self) + 132 + 12)) / 28;
				break;
			case 6:
				result = (int)DateTimeTotalSeconds((clsDateTime*)(((byte*)self) + 156));
				break;
			}
			return result;
		}
	}

	internal static unsafe std.vector_wstring.iterator* StringListBegin(std.vector_wstring* self, std.vector_wstring.iterator* result)
	{
		unchecked
		{
			uint first = (uint)(*(int*)(((byte*)self) + 12));
			(*(int*)result) = 0;
			if (!(first <= (uint)(*(int*)(((byte*)self) + 16))))
			{
				_invalid_parameter_noinfo();
			}
			(*(int*)result) = *(int*)self;
			(*(int*)(((byte*)result) + 4)) = (int)first;
			return result;
		}
	}

	internal static unsafe std.vector_wstring.iterator* StringListEnd(std.vector_wstring* self, std.vector_wstring.iterator* result)
	{
		unchecked
		{
			uint last = (uint)(*(int*)(((byte*)self) + 16));
			(*(int*)result) = 0;
			if (!((uint)(*(int*)(((byte*)self) + 12)) <= last))
			{
				_invalid_parameter_noinfo();
			}
			(*(int*)result) = *(int*)self;
			(*(int*)(((byte*)result) + 4)) = (int)last;
			return result;
		}
	}

	internal static unsafe bool MultiVarIteratorNotEquals(std.list_clsSingleVar.iterator* self, std.list_clsSingleVar.iterator* _Right)
	{
		unchecked
		{
			std.map_int* container = (std.map_int*)(*(int*)self);
			if ((container == null) || (container != (std.map_int*)(*(int*)_Right)))
			{
				_invalid_parameter_noinfo();
			}
			return (*(int*)(((byte*)self) + 4)) != (*(int*)(((byte*)_Right) + 4));
		}
	}

	internal static unsafe void SingleVarConstruct(std.allocator_clsSingleVar* self, clsSingleVar* _Ptr, clsSingleVar* _Val)
	{
		void* memory = (void*)_Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				SingleVarCopyConstruct(_Ptr, _Val);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(_Ptr, memory);
			}
		}
	}

	/// <summary>
	/// Passes a forward iterator tag so MultiVarListInsert takes its forward-range path.
	/// </summary>
	internal static unsafe void MultiVarInsertRange(std.list_clsSingleVar* self, std.list_clsSingleVar.iterator _Where, std.list_clsSingleVar.iterator _First, std.list_clsSingleVar.iterator _Last)
	{
		std.forward_iterator_tag _Iter_cat = default(std.forward_iterator_tag);
		MultiVarListInsert(self, _Where, _First, _Last, _Iter_cat);
	}

	internal static unsafe std.wstring* FileSpecGetPath(XFileSpec* self)
	{
		unchecked
		{
			return (std.wstring*)(((byte*)self) + 24);
		}
	}

	/// <summary>
	/// The exact negation of DateTimeGreaterThan, so equal totals return true.
	/// </summary>
	internal static unsafe bool DateTimeLessOrEqual(clsDateTime* self, clsDateTime* i_dtCompare)
	{
		return !(DateTimeTotalSeconds(i_dtCompare) < DateTimeTotalSeconds(self));
	}

	/// <summary>
	/// The iterator after the erased element is written into result, which is also returned.
	/// </summary>
	internal static unsafe std.list_clsSingleVar.const_iterator* MultiVarErase(clsMultiVar* self, std.list_clsSingleVar.const_iterator* result, std.list_clsSingleVar.const_iterator i_iterVar)
	{
		MultiVarListErase((std.list_clsSingleVar*)self, result, i_iterVar);
		return result;
	}

	/// <summary>
	/// Clears the list at 0 and the six strings from 24 to 164 (28 bytes apart), then assigns only
	/// the list from xfsCopy, leaving those strings cleared.
	/// </summary>
	internal static unsafe void FileSpecCopy(XFileSpec* self, XFileSpec* xfsCopy)
	{
		StringListClear((std.vector_wstring*)self);
		unchecked
		{
			WideStringClear((std.wstring*)(((byte*)self) + 24));
			WideStringClear((std.wstring*)(((byte*)self) + 52));
			WideStringClear((std.wstring*)(((byte*)self) + 80));
			WideStringClear((std.wstring*)(((byte*)self) + 108));
			WideStringClear((std.wstring*)(((byte*)self) + 136));
			WideStringClear((std.wstring*)(((byte*)self) + 164));
		}
		StringListAssign((std.vector_wstring*)self, (std.vector_wstring*)xfsCopy);
	}

	/// <summary>
	/// Returns at once on self-assignment. Otherwise it copies the ints, the four strings at 8, 36,
	/// 64 and 92, and the flag bytes. It then stores the handle target at 120 into self's own
	/// handle, so each item keeps its own handle.
	/// </summary>
	internal static unsafe clsFMPScriptItem* ScriptItemAssign(clsFMPScriptItem* self, clsFMPScriptItem* i_udtCopy)
	{
		unchecked
		{
			if (i_udtCopy != self)
			{
				(*(int*)self) = (*(int*)i_udtCopy);
				(*(int*)(((byte*)self) + 4)) = (*(int*)(((byte*)i_udtCopy) + 4));
				WideStringAssign((std.wstring*)(((byte*)self) + 8), (std.wstring*)(((byte*)i_udtCopy) + 8));
				WideStringAssign((std.wstring*)(((byte*)self) + 36), (std.wstring*)(((byte*)i_udtCopy) + 36));
				WideStringAssign((std.wstring*)(((byte*)self) + 64), (std.wstring*)(((byte*)i_udtCopy) + 64));
				WideStringAssign((std.wstring*)(((byte*)self) + 92), (std.wstring*)(((byte*)i_udtCopy) + 92));
				(*(int*)(((byte*)self) + 124)) = (*(int*)(((byte*)i_udtCopy) + 124));
				(*(byte*)(((byte*)self) + 128)) = (*(byte*)(((byte*)i_udtCopy) + 128));
				(*(byte*)(((byte*)self) + 129)) = (*(byte*)(((byte*)i_udtCopy) + 129));
				(*(int*)(((byte*)self) + 132)) = (*(int*)(((byte*)i_udtCopy) + 132));
				(*(byte*)(((byte*)self) + 136)) = (*(byte*)(((byte*)i_udtCopy) + 136));
				(*(byte*)(((byte*)self) + 137)) = (*(byte*)(((byte*)i_udtCopy) + 137));
				System.Runtime.InteropServices.GCHandle sourceHandle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)(((byte*)i_udtCopy) + 120));
				System.ValueType sourceValue = (System.ValueType)sourceHandle.Target;
				System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)(((byte*)self) + 120));
				handle.Target = sourceValue;
			}
			return self;
		}
	}

	internal static unsafe void FreeScriptItemAuxContainer(std.vector_clsFMPScriptItem_aux* self)
	{
		delete((void*)(*(int*)self));
	}

	/// <summary>
	/// Destroys 140-byte script items from first to last, frees the block and zeroes all three
	/// pointers.
	/// </summary>
	internal static unsafe void ScriptItemListTidy(std.vector_clsFMPScriptItem* self)
	{
		unchecked
		{
			clsFMPScriptItem* ptr = (clsFMPScriptItem*)(*(int*)(((byte*)self) + 12));
			if (ptr != null)
			{
				clsFMPScriptItem* _Last = (clsFMPScriptItem*)(*(int*)(((byte*)self) + 16));
				for (clsFMPScriptItem* ptr2 = ptr; ptr2 != _Last; ptr2 = (clsFMPScriptItem*)(((byte*)ptr2) + 140))
				{
					ScriptItemDestruct(ptr2);
				}
				delete((void*)(*(int*)(((byte*)self) + 12)));
			}
			(*(int*)(((byte*)self) + 12)) = 0;
			(*(int*)(((byte*)self) + 16)) = 0;
			(*(int*)(((byte*)self) + 20)) = 0;
		}
	}

	internal static unsafe void StringListInsertRange(std.vector_wstring* self, std.vector_wstring.iterator _Where, std.vector_wstring.const_iterator _First, std.vector_wstring.const_iterator _Last)
	{
		std.forward_iterator_tag _Iter_cat = default(std.forward_iterator_tag);
		StringListInsertCopies(self, _Where, _First, _Last, _Iter_cat);
	}

	/// <summary>
	/// Copy-assigns forward with a 140-byte stride and returns _Dest + count*140.
	/// </summary>
	internal static unsafe clsFMPScriptItem* ScriptItemCopyRange(clsFMPScriptItem* _First, clsFMPScriptItem* _Last, clsFMPScriptItem* _Dest)
	{
		unchecked
		{
			clsFMPScriptItem* result = (clsFMPScriptItem*)((byte*)_Dest + ((byte*)_Last - (byte*)_First) / 140 * 140);
			if (_First != _Last)
			{
				long diff = (byte*)_Dest - (byte*)_First;
				for (clsFMPScriptItem* _First2 = _First; _First2 != _Last; _First2 = (clsFMPScriptItem*)((byte*)_First2 + 140))
				{
					ScriptItemAssign((clsFMPScriptItem*)((byte*)_First2 + diff), _First2);
				}
			}
			return result;
		}
	}

	/// <summary>
	/// Tests whitespace by code point: 9 to 13, space, U+0085, U+00A0, U+1680, U+180E, the range
	/// 8192 to 8202 (U+2000 to U+200A), and U+200C, U+2028, U+2029, U+202F, U+205F and U+3000.
	/// Everything else, including U+200B, returns false.
	/// </summary>
	internal static bool IsWSpace(char i_uchrTest)
	{
		if ((i_uchrTest >= 9) && (i_uchrTest <= 13))
		{
			return true;
		}
		switch (i_uchrTest)
		{
		case ' ':
		case '\u0085':
		case '\u00A0':
		case '\u1680':
		case '\u180E':
			return true;
		}
		if ((i_uchrTest >= 8192) && (i_uchrTest <= 8202))
		{
			return true;
		}
		switch (i_uchrTest)
		{
		case '\u200C':
		case '\u2028':
		case '\u2029':
		case '\u202F':
		case '\u205F':
		case '\u3000':
			return true;
		}
		return false;
	}

	/// <summary>
	/// True when g_fshtFMAPIVersion is 52 or higher.
	/// </summary>
	internal static bool RunningUnderFM_11_0_Plus()
	{
		if (g_fshtFMAPIVersion < 52)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Narrow strings use the same 28-byte stride as wide ones in this layout; this destroys each
	/// element without freeing storage.
	/// </summary>
	internal static unsafe void NarrowStringDestroyRange(std.vector_string* self, std.@string* _First, std.@string* _Last)
	{
		unchecked
		{
			for (std.@string* ptr = _First; ptr != _Last; ptr = (std.@string*)((byte*)ptr + 28))
			{
				NarrowStringDestruct(ptr);
			}
		}
	}

	internal static unsafe void NarrowStringDeallocate(std.allocator_string* self, std.@string* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Narrow counterpart of StringCopyBackward: it walks down from _Last and returns _Dest minus
	/// count*28.
	/// </summary>
	internal static unsafe std.@string* NarrowStringCopyBackward(std.@string* _First, std.@string* _Last, std.@string* _Dest)
	{
		unchecked
		{
			std.@string* result = (std.@string*)((byte*)_Dest - ((byte*)_Last - (byte*)_First) / 28 * 28);
			std.@string* _First2 = _Last;
			if (_First != _Last)
			{
				long diff = (byte*)_Dest - (byte*)_Last;
				do
				{
					_First2 = (std.@string*)((byte*)_First2 - 28);
					NarrowStringAssign((std.@string*)((byte*)_First2 + diff), _First2);
				}
				while (_First2 != _First);
			}
			return result;
		}
	}

	/// <summary>
	/// Copy-constructs a narrow string at _Ptr; a null _Ptr constructs nothing.
	/// </summary>
	internal static unsafe void NarrowStringConstruct(std.allocator_string* self, std.@string* _Ptr, std.@string* _Val)
	{
		void* memory = (void*)_Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				NarrowStringCopyConstruct(_Ptr, _Val);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(_Ptr, memory);
			}
		}
	}

	internal static unsafe std.wstring* StreamGetPath(XStream* self)
	{
		unchecked
		{
			return (std.wstring*)(((byte*)self) + 24);
		}
	}

	/// <summary>
	/// Size is the long at offset 8. StreamIsAtEnd and StreamSeek keep the position in the long at
	/// 16.
	/// </summary>
	internal static unsafe long StreamGetSize(XStream* self)
	{
		unchecked
		{
			return (*(long*)(((byte*)self) + 8));
		}
	}

	/// <summary>
	/// Copies plugin version data from the global g_ustrPluginVersionStr into self. It is skipped
	/// when the global is null or is self. It copies three strings, two ints, the targets of the
	/// handles at 404 and 408, and one byte.
	/// </summary>
	internal static unsafe void CopyPluginVersionInfo(clsUnicodeStr_Base* self)
	{
		unchecked
		{
			if (((void*)g_ustrPluginVersionStr != (void*)self) && (g_ustrPluginVersionStr != null))
			{
				WideStringAssign((std.wstring*)(((byte*)self) + 312), (std.wstring*)(((byte*)g_ustrPluginVersionStr) + 312));
				WideStringAssign((std.wstring*)(((byte*)self) + 340), (std.wstring*)(((byte*)g_ustrPluginVersionStr) + 340));
				WideStringAssign((std.wstring*)(((byte*)self) + 368), (std.wstring*)(((byte*)g_ustrPluginVersionStr) + 368));
				(*(int*)(((byte*)self) + 396)) = (*(int*)(((byte*)g_ustrPluginVersionStr) + 396));
				(*(int*)(((byte*)self) + 400)) = (*(int*)(((byte*)g_ustrPluginVersionStr) + 400));
				System.IntPtr firstSourcePtr = new System.IntPtr(*(int*)(((byte*)g_ustrPluginVersionStr) + 404));
				System.Runtime.InteropServices.GCHandle firstSourceHandle = (System.Runtime.InteropServices.GCHandle)firstSourcePtr;
				System.ValueType firstValue = (System.ValueType)firstSourceHandle.Target;
				System.Runtime.InteropServices.GCHandle firstHandle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)(((byte*)self) + 404));
				firstHandle.Target = firstValue;
				System.IntPtr secondSourcePtr = new System.IntPtr(*(int*)(((byte*)g_ustrPluginVersionStr) + 408));
				System.Runtime.InteropServices.GCHandle secondSourceHandle = (System.Runtime.InteropServices.GCHandle)secondSourcePtr;
				System.ValueType secondValue = (System.ValueType)secondSourceHandle.Target;
				System.Runtime.InteropServices.GCHandle secondHandle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)(((byte*)self) + 408));
				secondHandle.Target = secondValue;
				(*(byte*)(((byte*)self) + 412)) = (*(byte*)(((byte*)g_ustrPluginVersionStr) + 412));
			}
		}
	}

	internal static unsafe void BinaryDataAutoPtrDestruct(fmx.BinaryDataAutoPtr* self)
	{
		unchecked
		{
			fmx.BinaryData* ptr = (fmx.BinaryData*)(*(int*)self);
			if (ptr != null)
			{
				FmxBinaryDataDelete(ptr);
			}
		}
	}

	/// <summary>
	/// The first word owns the parameter list, which is deleted only when non-null.
	/// </summary>
	internal static unsafe void ParameterExtractorDestruct(clsParameterExtractor* self)
	{
		unchecked
		{
			clsGenericParameterList* ptr = (clsGenericParameterList*)(*(int*)self);
			if (ptr != null)
			{
				GenericParameterListDelete(ptr);
			}
		}
	}

	internal static unsafe fmx.QuadChar* QuadCharUniquePtrArrow(std.unique_ptr_QuadChar* self)
	{
		unchecked
		{
			return (fmx.QuadChar*)(*(int*)self);
		}
	}

	internal static unsafe void BinaryDataUniquePtrDestruct(std.unique_ptr_BinaryData* self)
	{
		unchecked
		{
			fmx.BinaryData* ptr = (fmx.BinaryData*)(*(int*)self);
			if (ptr != null)
			{
				FmxBinaryDataDelete(ptr);
			}
		}
	}

	internal static unsafe fmx.BinaryData* BinaryDataUniquePtrGet(std.unique_ptr_BinaryData* self)
	{
		unchecked
		{
			return (fmx.BinaryData*)(*(int*)self);
		}
	}

	internal static unsafe fmx.BinaryData* BinaryDataUniquePtrArrow(std.unique_ptr_BinaryData* self)
	{
		unchecked
		{
			return (fmx.BinaryData*)(*(int*)self);
		}
	}

	/// <summary>
	/// Clears the four strings at 80, 108, 136 and 164; the strings at 24 and 52 are kept.
	/// </summary>
	internal static unsafe void FileSpecClearParts(XFileSpec* self)
	{
		unchecked
		{
			WideStringClear((std.wstring*)(((byte*)self) + 80));
			WideStringClear((std.wstring*)(((byte*)self) + 108));
			WideStringClear((std.wstring*)(((byte*)self) + 136));
			WideStringClear((std.wstring*)(((byte*)self) + 164));
		}
	}

	/// <summary>
	/// Appends '/' for the automatic, URL and UNIX styles and '\' for Windows, unless the path
	/// already ends with that character. Other styles and a null pointer leave the path unchanged.
	/// Example: "C:\dir" becomes "C:\dir\", and an empty UNIX path becomes "/".
	/// </summary>
	internal static unsafe void AppendPathSeparator(std.wstring* io_ustrPath, enumPathStyle i_intPathStyle)
	{
		if (io_ustrPath != null)
		{
			switch (i_intPathStyle)
			{
			case enumPathStyle.enumPathStyle_UnknownAuto:
			case enumPathStyle.enumPathStyle_URL:
			case enumPathStyle.enumPathStyle_UNIX:
				// The emptiness test comes first, so length - 1 is computed only for non-empty
				// strings, where it cannot wrap around to a huge index.
				if ((WideStringIsEmpty(io_ustrPath)) || (*WideStringCharAt(io_ustrPath, unchecked(WideStringLength(io_ustrPath) - 1U)) != '/'))
				{
					WideStringAppend(io_ustrPath, '/');
				}
				break;
			case enumPathStyle.enumPathStyle_Windows:
				if ((WideStringIsEmpty(io_ustrPath)) || (*WideStringCharAt(io_ustrPath, unchecked(WideStringLength(io_ustrPath) - 1U)) != '\\'))
				{
					WideStringAppend(io_ustrPath, '\\');
				}
				break;
			}
		}
	}

	internal static unsafe std.wstring* StringListElementAt(std.vector_wstring* self, uint _Pos)
	{
		unchecked
		{
			if (_Pos >= (uint)((*(int*)(((byte*)self) + 16) - *(int*)(((byte*)self) + 12)) / 28))
			{
				_invalid_parameter_noinfo();
			}
			return (std.wstring*)((int)(_Pos * 28U) + *(int*)(((byte*)self) + 12));
		}
	}

	/// <summary>
	/// Only the handle's target changes; the array replaces whatever the handle held before.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	internal static unsafe gcroot_FileSystemInfoArray* SetFileInfoArray(gcroot_FileSystemInfoArray* self, System.IO.FileSystemInfo[] t)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Target = t;
		return self;
	}

	/// <summary>
	/// At end once the position (offset 16) has reached or passed the size (offset 8).
	/// </summary>
	internal static unsafe bool StreamIsAtEnd(XStream* self)
	{
		unchecked
		{
			return *(long*)(((byte*)self) + 16) >= (*(long*)(((byte*)self) + 8));
		}
	}

	/// <summary>
	/// Writes out a pending item only when the flag at 328 is set, the word at 336 is non-zero and
	/// the handle at 332 is non-zero. In mode 1, a non-zero value at 340 is written and then
	/// zeroed. In mode 2, the value at 344 is written when the flag at 329 is set, and that flag is
	/// then cleared. Clearing after writing keeps a second flush from repeating it.
	/// </summary>
	internal static unsafe void FileStreamFlushPending(XFileStream* self)
	{
		unchecked
		{
			if (((*(byte*)(((byte*)self) + 328)) != 0) && ((*(int*)(((byte*)self) + 336)) != 0))
			{
				uint handle = (uint)(*(int*)(((byte*)self) + 332));
				if (handle != 0U)
				{
					switch (*(int*)(((byte*)self) + 324))
					{
					case 1:
					{
						int pending = *(int*)(((byte*)self) + 340);
						if (pending != 0)
						{
							FileStreamWriteChar(self, handle, pending);
							(*(int*)(((byte*)self) + 340)) = 0;
						}
						break;
					}
					case 2:
						if ((*(byte*)(((byte*)self) + 329)) != 0)
						{
							FileStreamWriteChar(self, handle, *(int*)(((byte*)self) + 344));
							(*(sbyte*)(((byte*)self) + 329)) = 0;
						}
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Frees the stream's GCHandle and zeroes the word so the slot no longer names a freed handle.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	internal static unsafe void FreeFileStreamHandle(gcroot_FileStream* self)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Free();
		(*(int*)self) = 0;
	}

	/// <summary>
	/// Replaces the handle's target; GetFileStream then returns this stream, or null if none was
	/// set.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough()]
	internal static unsafe gcroot_FileStream* SetFileStream(gcroot_FileStream* self, System.IO.FileStream t)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Target = t;
		return self;
	}

	internal static unsafe System.IO.FileStream GetFileStream(gcroot_FileStream* self)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		return (System.IO.FileStream)handle.Target;
	}

	/// <summary>
	/// First clears the strings at 24 and 52, then moves the position at 16 and returns true in
	/// every case. An unknown direction only clears the strings.
	/// </summary>
	internal static unsafe bool StreamSeek(XStream* self, long i_intPos, int i_intDir)
	{
		unchecked
		{
			WideStringClear((std.wstring*)(((byte*)self) + 24));
			WideStringClear((std.wstring*)(((byte*)self) + 52));
			switch (i_intDir)
			{
			// From the start, the position is capped at the size. Example with size 100: 30 stays
			// 30, and 150 becomes 100.
			case 0:
			{
				long size = *(long*)(((byte*)self) + 8);
				if (i_intPos >= size)
				{
					(*(long*)(((byte*)self) + 16)) = size;
				}
				else
				{
					(*(long*)(((byte*)self) + 16)) = i_intPos;
				}
				break;
			}
			// From the end, the sign of the offset is ignored. Example with size 100: 30 or -30
			// gives 70, and any magnitude of 100 or more gives 0.
			case 1:
			{
				if (i_intPos > 0L)
				{
					i_intPos = -i_intPos;
				}
				long size = *(long*)(((byte*)self) + 8);
				if (System.Math.Abs(i_intPos) < size)
				{
					(*(long*)(((byte*)self) + 16)) = size + i_intPos;
				}
				else
				{
					(*(long*)(((byte*)self) + 16)) = 0L;
				}
				break;
			}
			// Relative moves stop at the size going forward and at 0 going back. Example with
			// position 40 and size 100: +80 gives 100, and -50 gives 0.
			case 2:
			{
				if (i_intPos >= 0L)
				{
					long newPos = *(long*)(((byte*)self) + 16) + i_intPos;
					long size = *(long*)(((byte*)self) + 8);
					if (newPos < size)
					{
						(*(long*)(((byte*)self) + 16)) = newPos;
					}
					else
					{
						(*(long*)(((byte*)self) + 16)) = size;
					}
				}
				else
				{
					long newPos = *(long*)(((byte*)self) + 16) + i_intPos;
					if (newPos >= 1L)
					{
						(*(long*)(((byte*)self) + 16)) = newPos;
					}
					else
					{
						(*(long*)(((byte*)self) + 16)) = 0L;
					}
				}
				break;
			}
			}
			return true;
		}
	}

	/// <summary>
	/// The protocol keeps handles to its TCP client, UDP client and SSL stream at offsets 332, 336
	/// and 340. Each getter returns that handle's target, which is null when none is set.
	/// </summary>
	internal static unsafe System.Net.Sockets.TcpClient ProtocolGetTcpClient(clsGenericProtocol* self)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)(((byte*)self) + 332));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		return (System.Net.Sockets.TcpClient)handle.Target;
	}

	internal static unsafe System.Net.Sockets.UdpClient ProtocolGetUdpClient(clsGenericProtocol* self)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)(((byte*)self) + 336));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		return (System.Net.Sockets.UdpClient)handle.Target;
	}

	internal static unsafe System.Net.Security.SslStream ProtocolGetSslStream(clsGenericProtocol* self)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)(((byte*)self) + 340));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		return (System.Net.Security.SslStream)handle.Target;
	}

	/// <summary>
	/// Each gcroot getter below reads the handle from the first word and casts its target, so a
	/// target of another type throws InvalidCastException.
	/// </summary>
	internal static unsafe System.Net.Sockets.TcpClient GetTcpClient(gcroot_TcpClient* self)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		return (System.Net.Sockets.TcpClient)handle.Target;
	}

	internal static unsafe System.Net.Sockets.UdpClient GetUdpClient(gcroot_UdpClient* self)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		return (System.Net.Sockets.UdpClient)handle.Target;
	}

	internal static unsafe System.Net.Security.SslStream GetSslStream(gcroot_SslStream* self)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		return (System.Net.Security.SslStream)handle.Target;
	}

	internal static unsafe clsWinSocketEvents GetSocketEvents(gcroot_clsWinSocketEvents* self)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		return (clsWinSocketEvents)handle.Target;
	}

	internal static unsafe byte[] GetByteArray(gcroot_ByteArray* self)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)self);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		return (byte[])handle.Target;
	}

	/// <summary>
	/// Zeroes the counters at 16 and 20 and loads four fixed starting words at offsets 0, 4, 8 and
	/// 12.
	/// </summary>
	internal static unsafe void md5_AltInit(md5ctx_t* context)
	{
		unchecked
		{
			(*(int*)(((byte*)context) + 20)) = 0;
			(*(int*)(((byte*)context) + 16)) = 0;
			(*(int*)context) = 1732584208;
			(*(int*)(((byte*)context) + 4)) = -271733879;
			(*(int*)(((byte*)context) + 8)) = -1732584194;
			(*(int*)(((byte*)context) + 12)) = 20075638;
		}
	}

	/// <summary>
	/// Passes all arguments straight to SplitToList, which fills o_ulstResult.
	/// </summary>
	internal static unsafe void Split(std.vector_wstring* o_ulstResult, std.wstring* i_ustrWorking, char i_uchrDelimiter, enumTrimLineType i_intTrimLineType)
	{
		SplitToList(o_ulstResult, i_ustrWorking, i_uchrDelimiter, i_intTrimLineType);
	}

	/// <summary>
	/// The comparer holds its string at its start; destruction just destroys that string.
	/// </summary>
	internal static unsafe void CaseInsensitiveCompareDestruct(ucstring_CaseInsensitiveCompare_Equal* self)
	{
		WideStringDestruct((std.wstring*)self);
	}

	internal static unsafe void CaseInsensitiveNameCompareDestruct(ucstring_CaseInsensitiveNameCompare_Equal* self)
	{
		WideStringDestruct((std.wstring*)self);
	}

	internal static unsafe void NameCompareDestruct(ucstring_NameCompare_Equal* self)
	{
		WideStringDestruct((std.wstring*)self);
	}

	/// <summary>
	/// Only ASCII 'a' to 'z' change. Adding 159 wraps 'a' (97) to 0 and 'z' (122) to 25 in a byte,
	/// while every other value, including negative chars, lands above 25 and is returned as is.
	/// Example: 'q' becomes 'Q'.
	/// </summary>
	internal static sbyte ToUpper(sbyte i_chrTest)
	{
		sbyte result = default(sbyte);
		unchecked
		{
			if ((byte)(i_chrTest + 159) <= 25U)
			{
				result = (sbyte)(i_chrTest - 32);
			}
			else
			{
				result = i_chrTest;
			}
			return result;
		}
	}

	/// <summary>
	/// Replaces every match of i_chrFind. Each search resumes one past the last replaced index, so
	/// no position is visited twice even when the replacement equals the search character.
	/// </summary>
	internal static unsafe void InPlace_ReplaceAll(std.@string* io_strWorking, sbyte i_chrFind, sbyte i_chrReplacement, bool i_bolCaseInsensitive)
	{
		unchecked
		{
			uint _Pos = FindNth(io_strWorking, i_chrFind, i_bolCaseInsensitive, 0U, 1);
			if ((int)_Pos != *(int*)Npos)
			{
				do
				{
					(*NarrowStringCharAt(io_strWorking, _Pos)) = i_chrReplacement;
					_Pos = FindNth(io_strWorking, i_chrFind, i_bolCaseInsensitive, _Pos + 1U, 1);
				}
				while ((int)_Pos != *(int*)Npos);
			}
		}
	}

	/// <summary>
	/// Finds the index of the i_intOccurrence-th match, or Npos. A positive count searches forward
	/// from i_intStart; a negative count searches backward. An empty string or a count of 0 returns
	/// Npos at once. In case-insensitive mode, both the needle and each character are folded with
	/// the ASCII-only upper-casing.
	/// </summary>
	internal static unsafe uint FindNth(std.@string* i_strWorking, sbyte i_chrFind, bool i_bolCaseInsensitive, uint i_intStart = 0U, int i_intOccurrence = 1)
	{
		unchecked
		{
			uint result = (uint)(*(int*)Npos);
			if (!NarrowStringIsEmpty(i_strWorking) && (i_intOccurrence != 0))
			{
				if (i_bolCaseInsensitive)
				{
					i_chrFind = ToUpper(i_chrFind);
				}
				uint numChars = NarrowStringLength(i_strWorking);
				// Starts from the last character when the start is Npos, or when a backward search
				// begins past the end. A forward search that starts past the end skips the loop
				// and returns Npos.
				if (((int)i_intStart == *(int*)Npos) || ((i_intStart >= numChars) && (i_intOccurrence < 0)))
				{
					i_intStart = numChars - 1U;
				}
				result = i_intStart;
				while (result < numChars)
				{
					sbyte item = *NarrowStringCharAt(i_strWorking, result);
					if (i_bolCaseInsensitive)
					{
						if ((byte)(item + 159) <= 25U)
						{
							item = (sbyte)(item - 32);
						}
					}
					// Each match moves the count one step toward 0, and the match that reaches 0
					// is returned. Example: "banana", 'a', start 0, count 2 returns 3; count -1
					// from Npos returns 5.
					if (item == i_chrFind)
					{
						int countStep = 1;
						if (i_intOccurrence <= 0)
						{
							countStep = -countStep;
						}
						i_intOccurrence -= countStep;
						if (i_intOccurrence == 0)
						{
							return result;
						}
					}
					// Going backward from index 0 wraps the unsigned index to a value above
					// numChars, which ends the loop and yields Npos.
					int step = 1;
					if (i_intOccurrence <= 0)
					{
						step = -step;
					}
					result += (uint)step;
				}
				// Reached only when the string ran out before enough matches were found.
				result = (uint)(*(int*)Npos);
			}
			return result;
		}
	}

	/// <summary>
	/// Unless the container word is 4294967292, the iterator must have a container and be past the
	/// string's first character. It then moves back one byte.
	/// </summary>
	internal static unsafe std.@string.iterator* NarrowStringIteratorDecrement(std.@string.iterator* self)
	{
		unchecked
		{
			uint container = (uint)(*(int*)self);
			if (container != 4294967292U)
			{
				if (container == 0U)
				{
					_invalid_parameter_noinfo();
				}
				if (!((uint)(*(int*)(((byte*)self) + 4)) > (uint)NarrowStringCStr((std.@string*)(*(int*)self))))
				{
					_invalid_parameter_noinfo();
				}
			}
			(*(int*)(((byte*)self) + 4)) = (*(int*)(((byte*)self) + 4)) + -1;
			return self;
		}
	}

	/// <summary>
	/// Wide counterpart of ToUpper: adding 65439 wraps 'a' (97) to 0 in a ushort, so only 'a' to
	/// 'z' drop by 32.
	/// </summary>
	internal static char ToWUpper(char i_uchrTest)
	{
		char result = default(char);
		unchecked
		{
			if ((ushort)(i_uchrTest + 65439) <= 25U)
			{
				result = (char)(i_uchrTest - 32);
			}
			else
			{
				result = i_uchrTest;
			}
			return result;
		}
	}

	/// <summary>
	/// wcstol with base 0 accepts decimal, "0x" hex and leading-zero octal, and stops at the first
	/// character that does not fit. Text with no number gives 0.
	/// </summary>
	internal static unsafe int UCStringToLong(std.wstring* i_ustrWorking)
	{
		return wcstol(WideStringCStr(i_ustrWorking), null, 0);
	}

	/// <summary>
	/// wcstod stops at the first character it cannot parse; text with no number gives 0.0.
	/// </summary>
	internal static unsafe double UCStringToDouble(std.wstring* i_ustrWorking)
	{
		return wcstod(WideStringCStr(i_ustrWorking), null);
	}

	/// <summary>
	/// Same scheme as the narrow character version: each search resumes one past the last replaced
	/// index.
	/// </summary>
	internal static unsafe void InPlace_ReplaceAll(std.wstring* io_ustrWorking, char i_uchrFind, char i_uchrReplacement, bool i_bolCaseInsensitive)
	{
		unchecked
		{
			uint _Pos = FindNth(io_ustrWorking, i_uchrFind, i_bolCaseInsensitive, 0U, 1);
			if ((int)_Pos != *(int*)Npos)
			{
				do
				{
					(*WideStringCharAt(io_ustrWorking, _Pos)) = i_uchrReplacement;
					_Pos = FindNth(io_ustrWorking, i_uchrFind, i_bolCaseInsensitive, _Pos + 1U, 1);
				}
				while ((int)_Pos != *(int*)Npos);
			}
		}
	}

	/// <summary>
	/// Each search resumes just after the inserted replacement, so replacement text is never
	/// rescanned. Example: replacing "a" with "aa" in "ab" gives "aab" and stops, because the next
	/// search starts at index 2.
	/// </summary>
	internal static unsafe void InPlace_ReplaceAll(std.wstring* io_ustrWorking, std.wstring* i_ustrFind, std.wstring* i_strReplacement, bool i_bolCaseInsensitive)
	{
		unchecked
		{
			uint _Pos = FindNth(io_ustrWorking, i_ustrFind, i_bolCaseInsensitive, 0U, 1);
			if ((int)_Pos != *(int*)Npos)
			{
				do
				{
					WideStringReplace(io_ustrWorking, _Pos, WideStringLength(i_ustrFind), i_strReplacement);
					_Pos = FindNth(io_ustrWorking, i_ustrFind, i_bolCaseInsensitive, _Pos + WideStringLength(i_strReplacement), 1);
				}
				while ((int)_Pos != *(int*)Npos);
			}
		}
	}

	/// <summary>
	/// Same algorithm as the narrow FindNth, using ToWUpper and the ushort wrap to fold only ASCII
	/// letters.
	/// </summary>
	internal static unsafe uint FindNth(std.wstring* i_ustrWorking, char i_uchrFind, bool i_bolCaseInsensitive, uint i_intStart = 0U, int i_intOccurrence = 1)
	{
		unchecked
		{
			uint result = (uint)(*(int*)Npos);
			if (!WideStringIsEmpty(i_ustrWorking) && (i_intOccurrence != 0))
			{
				if (i_bolCaseInsensitive)
				{
					i_uchrFind = ToWUpper(i_uchrFind);
				}
				uint numChars = WideStringLength(i_ustrWorking);
				if (((int)i_intStart == *(int*)Npos) || ((i_intStart >= numChars) && (i_intOccurrence < 0)))
				{
					i_intStart = numChars - 1U;
				}
				result = i_intStart;
				while (result < numChars)
				{
					char item = *WideStringCharAt(i_ustrWorking, result);
					if (i_bolCaseInsensitive)
					{
						if ((ushort)(item + 65439) <= 25U)
						{
							item = (char)(item - 32);
						}
					}
					if (item == i_uchrFind)
					{
						int countStep = 1;
						if (i_intOccurrence <= 0)
						{
							countStep = -countStep;
						}
						i_intOccurrence -= countStep;
						if (i_intOccurrence == 0)
						{
							return result;
						}
					}
					int step = 1;
					if (i_intOccurrence <= 0)
					{
						step = -step;
					}
					result += (uint)step;
				}
				result = (uint)(*(int*)Npos);
			}
			return result;
		}
	}

	/// <summary>
	/// Returns true at the first character for which iswdigit is positive; an empty string gives
	/// false.
	/// </summary>
	internal static unsafe bool HasDigits(std.wstring* i_ustrWorking)
	{
		uint i = 0U;
		bool result = false;
		checked
		{
			if (i < WideStringLength(i_ustrWorking))
			{
				do
				{
					result = (iswdigit(*WideStringCharAt(i_ustrWorking, i)) > 0);
					if (result)
					{
						break;
					}
					i++;
				}
				while (i < WideStringLength(i_ustrWorking));
			}
			return result;
		}
	}

	/// <summary>
	/// An empty string is not numeric. Otherwise each character must be a digit, a '.' (when
	/// decimals are allowed, and only once unless multiple decimals are allowed) or whitespace
	/// (when allowed). Example: "12.5" passes with decimals allowed, while "-3" fails because '-'
	/// is none of these.
	/// </summary>
	internal static unsafe bool IsNumeric(std.wstring* i_ustrWorking, bool i_bolDecimalOK, bool i_bolWhitespaceOK, bool i_bolAllowMultipleDecimals)
	{
		bool atLeastOneDecimalOccured = false;
		bool result = false;
		if (!WideStringIsEmpty(i_ustrWorking))
		{
			result = true;
			uint i = 0U;
			while (i < WideStringLength(i_ustrWorking))
			{
				char item = *WideStringCharAt(i_ustrWorking, i);
				if (item == '.')
				{
					if (!i_bolDecimalOK)
					{
						result = false;
						break;
					}
					if (!i_bolAllowMultipleDecimals)
					{
						if (atLeastOneDecimalOccured)
						{
							result = false;
							break;
						}
						atLeastOneDecimalOccured = true;
					}
				}
				else if (IsWSpace(item))
				{
					if (!i_bolWhitespaceOK)
					{
						result = false;
						break;
					}
				}
				else if (iswdigit(item) == 0)
				{
					result = false;
					break;
				}
				i++;
			}
		}
		return result;
	}

	/// <summary>
	/// The managed string is built from the C string pointer, so it ends at the first null
	/// character.
	/// </summary>
	internal static unsafe string UCStringToSystemString(std.wstring* i_ustrConvert)
	{
		return new string(WideStringCStr(i_ustrConvert));
	}

	/// <summary>
	/// Same checks as the narrow decrement, but moves back 2 bytes, one UTF-16 unit.
	/// </summary>
	internal static unsafe std.wstring.iterator* WideStringIteratorDecrement(std.wstring.iterator* self)
	{
		unchecked
		{
			uint container = (uint)(*(int*)self);
			if (container != 4294967292U)
			{
				if (container == 0U)
				{
					_invalid_parameter_noinfo();
				}
				if (!((uint)(*(int*)(((byte*)self) + 4)) > (uint)WideStringCStr((std.wstring*)(*(int*)self))))
				{
					_invalid_parameter_noinfo();
				}
			}
			(*(int*)(((byte*)self) + 4)) = (*(int*)(((byte*)self) + 4)) + -2;
			return self;
		}
	}

	/// <summary>
	/// Compares [_First1, _Last1) with the same count of characters from _First2, folding only
	/// ASCII 'a' to 'z' on both sides. It returns false at the first difference and true for an
	/// empty range. The second range must hold at least as many characters.
	/// </summary>
	internal static unsafe bool CaseInsensitiveEqualRange(char* _First1, char* _Last1, char* _First2, ucstring_CaseInsensitiveCharCompare_Equal _Pred, std.forward_iterator_tag iteratorCategory, std._Range_checked_iterator_tag rangeCheckedTag)
	{
		unchecked
		{
			while (_First1 != _Last1)
			{
				char uchrCur1 = *_First2;
				char uchrCur0 = *_First1;
				char uchrCaseInsensitive_Test;
				if ((ushort)(uchrCur0 + 65439) <= 25U)
				{
					uchrCaseInsensitive_Test = (char)(uchrCur0 - 32);
				}
				else
				{
					uchrCaseInsensitive_Test = uchrCur0;
				}
				char uchrCaseInsensitive_Test_;
				if ((ushort)(uchrCur1 + 65439) <= 25U)
				{
					uchrCaseInsensitive_Test_ = (char)(uchrCur1 - 32);
				}
				else
				{
					uchrCaseInsensitive_Test_ = uchrCur1;
				}
				if (uchrCaseInsensitive_Test != uchrCaseInsensitive_Test_)
				{
					return false;
				}
				_First1++;
				_First2++;
			}
			return true;
		}
	}
}
