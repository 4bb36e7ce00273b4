/*
 * Connects managed view models to a native C++ editor core through Win32, MFC, ATL, GDI+ and C
 * runtime imports, and supplies the glue code that passes calls and data between the two sides.
 * Native objects are reached through raw pointers at fixed byte offsets, and pointers are read and
 * written as 32-bit ints, so every layout here assumes 4-byte pointers. A gcroot slot holds the
 * integer form of a GCHandle, and the Get, Set, Alloc and Free helpers turn it back into a managed
 * object. The Bridge, Proxie and HostWindow methods use these slots to forward native calls to
 * managed objects. Module startup and shutdown share the static progress fields, a
 * reference-counted lock and pointer-encoded exit-callback lists. Initialize counts a domain
 * before running setup, DomainUnload and Cleanup uncount it and run exit callbacks, and
 * _atexit_helper adds entries only after InitializeLock has created the lock.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Controls;
using SynthEditCli;

internal partial class Module1
{
    /// <summary>
    /// Progress marker for vtable setup; ResetInitializedVtables returns it to NotStarted.
    /// FixedAddressValueType keeps the field at one address for the life of the process, so native
    /// code can hold a pointer to it.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress InitializedVtables;
    /// <summary>
    /// Set to 1 by the first DomainUnload that wins the Interlocked.Exchange, so unload work runs
    /// once even if the event fires again; ResetUninitialized clears it.
    /// </summary>
    [FixedAddressValueType]
    internal static int Uninitialized;
    /// <summary>
    /// Progress marker for native initialization, reset to NotStarted by ResetInitializedNative.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress InitializedNative;
    /// <summary>
    /// DomainUnload does nothing while this is 0; ResetInitialized sets it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int Initialized;
    /// <summary>
    /// Per-process progress marker, reset by ResetInitializedPerProcess.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress InitializedPerProcess;
    /// <summary>
    /// Cleared to false by ResetIsDefaultDomain.
    /// </summary>
    [FixedAddressValueType]
    internal static bool IsDefaultDomain;
    /// <summary>
    /// Per-app-domain progress marker, reset by ResetInitializedPerAppDomain.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress InitializedPerAppDomain;
    /// <summary>
    /// End of the used part of the per-app-domain exit list, stored in EncodePointer form;
    /// _initatexit_app_domain starts it equal to the begin pointer, which marks the list as empty.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// Raw GCHandle value for the shared lock object; GetLockHandle turns it back into a GCHandle,
    /// and SetLockObject clears it to null before storing a new object.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* lockHandle;
    /// <summary>
    /// Number of InitializeLock calls not yet matched by ReleaseLock; when RemoveLockRef brings it
    /// to 0, the lock handle is freed.
    /// </summary>
    [FixedAddressValueType]
    internal static int lockRefCount;
    /// <summary>
    /// Capacity of the per-app-domain exit list in 4-byte entries; _initatexit_app_domain sets it
    /// to 32 to match its 128-byte block.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    /// <summary>
    /// Start of the per-app-domain exit list block in EncodePointer form, so it must be passed
    /// through DecodePointer before use.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Reverses EncodePointer. _atexit_helper decodes the stored begin and end of an exit list
    /// before reading or growing it.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern unsafe void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Used to store the exit-list pointers in encoded form. A value written here must be read back
    /// through DecodePointer, not used directly.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    public static extern unsafe void* EncodePointer(void* _Ptr);

    /// <summary>
    /// Marked Unmanaged and not tied to a DllImport, so the body is native code in this module
    /// rather than an export of another DLL. Other declarations with this shape work the same way.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AtlComModuleDestroy(ATL.CAtlComModule* p0);

    /// <summary>
    /// ThisCall means the first pointer argument is passed as the object the native member function
    /// works on. The other ThisCall imports below follow this rule too.
    /// </summary>
    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AtlObjectDestroy(ATL.au* p0);

    /// <summary>
    /// Takes a destination and a source object and returns a pointer of the same type.
    /// </summary>
    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.au* AtlObjectCopy(ATL.au* p0, ATL.au* p1);

    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CStringReleaseBuffer(ATL.bs* p0, int p1);

    /// <summary>
    /// Returns a writable wide-character pointer into the buffer object passed in;
    /// CStringReleaseBuffer is the companion call that takes the same object type and a length.
    /// </summary>
    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* CStringGetBuffer(ATL.bs* p0);

    /// <summary>
    /// Takes a wide string and writes its result into the second argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SplitSubMenuString(std.wstring* p0, std.bl* p1);

    /// <summary>
    /// AllocateArray and DeallocateArray call this when an allocation returns zero or when the
    /// header of an aligned block fails its checks.
    /// </summary>
    [DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    /// <summary>
    /// Win32 call that returns a window related to the given one; the uint chooses the relation.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* GetWindow(HWND__* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.wstring* IntToString(std.wstring* p0, int p1);

    /// <summary>
    /// Returns a device context for the window. Code that calls it must also call ReleaseDC with
    /// the same window and context.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HDC__* GetDC(HWND__* p0);

    /// <summary>
    /// Win32 call that moves, resizes or reorders a window; the final uint holds the option flags.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetWindowPos(HWND__* p0, HWND__* p1, int p2, int p3, int p4, int p5, uint p6);

    /// <summary>
    /// Declared with no arguments and returns a module-state pointer, which is the kind of value
    /// AfxMaintainStateConstruct takes as its second argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MODULE_STATE* AfxGetStaticModuleState();

    /// <summary>
    /// C runtime free from ucrtbase, separate from the delete and DeleteSized routines declared
    /// below.
    /// </summary>
    [DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void free(void* p0);

    /// <summary>
    /// Takes a destination and a source wide string and returns a wide-string pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.wstring* Lowercase(std.wstring* p0, std.wstring* p1);

    /// <summary>
    /// Runtime exception support from vcruntime140, imported next to the other __Cxx helpers used
    /// for native exception handling.
    /// </summary>
    [DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    /// <summary>
    /// Throws a native C++ exception object described by the throw-info pointer. A call to it does
    /// not return normally.
    /// </summary>
    [DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// Native allocation routine declared in this module that takes a byte count and returns a
    /// pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* NewArray(uint p0);

    /// <summary>
    /// Looks up an object from an owner and an integer handle. A second variant with the same
    /// signature is declared next to it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe UniqueSnowflake* HandleToObject(UniqueSnowflakeOwner* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe UniqueSnowflake* HandleToObjectSafe(UniqueSnowflakeOwner* p0, int p1);

    /// <summary>
    /// The patch-manager calls take the manager pointer first and use an integer patch index; the
    /// get-name call writes into the wide string passed in and returns it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PatchManagerSetPatch(CPatchManager* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PatchManagerGetPatch(CPatchManager* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PatchManagerPatchCount(CPatchManager* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.wstring* PatchManagerGetPatchName(CPatchManager* p0, std.wstring* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PatchManagerSetPatchName(CPatchManager* p0, std.wstring* p1, int p2);

    [DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    /// <summary>
    /// The one-byte bool return marshalling matches a native C++ bool.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool AppBaseCheckState(CSynthEditAppBase* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe folder_info* AppBaseGetFolderInfo(CSynthEditAppBase* p0, std.wstring* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool AppBaseCheckOption(CSynthEditAppBase* p0);

    [DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowMemoryException();

    /// <summary>
    /// Filter used when matching native exceptions in catch handlers; it returns an int decision.
    /// </summary>
    [DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Adds or removes a Notifiable listener on a Notifier. HelperOnNotify is the managed side that
    /// receives notifications.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void NotifierAddListener(Notifier* p0, Notifiable* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void NotifierRemoveListener(Notifier* p0, Notifiable* p1);

    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowOleException(int p0);

    /// <summary>
    /// Runtime dynamic_cast support: takes the object, an offset and two type descriptors, and
    /// returns the adjusted pointer or null.
    /// </summary>
    [DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

    /// <summary>
    /// Builds a module-state guard in storage the caller supplies. AfxMaintainStateDestruct must
    /// run on the same storage to restore the earlier state.
    /// </summary>
    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MAINTAIN_STATE2* AfxMaintainStateConstruct(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AfxMaintainStateDestruct(AFX_MAINTAIN_STATE2* p0);

    /// <summary>
    /// Returns the module factory, which is then passed to ModuleFactoryCount.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CModuleFactory* ModuleFactoryInstance();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ModuleFactoryCount(CModuleFactory* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.wstring* DocBaseGetTitle(CSynthEditDocBase* p0, std.wstring* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DocObSelect(CDocOb* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DocObDeselect(CDocOb* p0);

    /// <summary>
    /// Two-argument delete takes a size. The one-argument form below is the one DeleteThunk and
    /// DeallocateArray call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool CommandMgrCanUndo(CommandMgr* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool CommandMgrCanRedo(CommandMgr* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CommandMgrSetDescription(CommandMgr* p0, std.wstring* p1);

    /// <summary>
    /// GDI call that reads one capability value from a device context; the int selects which value.
    /// </summary>
    [DllImport("gdi32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetDeviceCaps(HDC__* p0, int p1);

    /// <summary>
    /// Constructs a native view in storage the caller supplies and returns the same pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSynthEditView* ViewConstruct(CSynthEditView* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ViewOnKeyDown(CSynthEditView* p0, uint p1, uint p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ViewOnKeyUp(CSynthEditView* p0, uint p1, uint p2, uint p3);

    /// <summary>
    /// FrameOnNcLButtonDown calls this before default processing so a click on the frame border
    /// raises the window first.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int BringWindowToTop(HWND__* p0);

    /// <summary>
    /// Inserts a module into a container at a point and returns the new document object, or
    /// whatever the native side returns on failure.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CDocOb* ContainerInsertModule(CContainer* p0, int p1, std.wstring* p2, CPoint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContainerRenameModule(CContainer* p0, CUG* p1, std.wstring* p2);

    /// <summary>
    /// Expanding and collapsing a module both take a bool flag and return a module pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CUG* ContainerExpandModule(CContainer* p0, CUG* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CUG* ContainerCollapseModule(CContainer* p0, CUG* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContainerMoveModule(CContainer* p0, int p1, int p2, int p3);

    /// <summary>
    /// Throws the standard library length error with a narrow message string; it does not return
    /// normally.
    /// </summary>
    [DllImport("msvcp140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ThrowLengthError(sbyte* p0);

    [DllImport("msvcp140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ThrowOutOfRange(sbyte* p0);

    /// <summary>
    /// AllocateArray calls this when count times element size would overflow, or when the padded
    /// size of an aligned block would wrap.
    /// </summary>
    [DllImport("msvcp140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ThrowBadArrayNewLength();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DocOnNewDocument(CSynthEditDoc* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DocOnCloseDocument(CSynthEditDoc* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DocSetModified(CSynthEditDoc* p0);

    /// <summary>
    /// Saves the document; the bool result reports success as the native side defines it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool DocSaveAs(CSynthEditDoc* p0, int p1, std.wstring* p2);

    /// <summary>
    /// Fills seven output containers with document details; all of them must be valid storage
    /// before the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DocGetPatchInfo(CSynthEditDoc* p0, std.wstring* p1, std.av* p2, std.av* p3, std.av* p4, std.av* p5, std.av* p6, std.av* p7, std.av* p8);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DocOpenFile(CSynthEditDoc* p0, std.wstring* p1);

    /// <summary>
    /// Maps a window handle to its MFC wrapper. The Permanent variant looks only among permanently
    /// attached wrappers.
    /// </summary>
    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWnd* CWndFromHandle(HWND__* p0);

    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWnd* CWndFromHandlePermanent(HWND__* p0);

    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CWndSetWindowText(CWnd* p0, char* p1);

    /// <summary>
    /// Native operator new. createWpfHostWindow and AllocateArray both check its result for null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint p0);

    /// <summary>
    /// Registers a native exception object for a catch block; __CxxUnregisterExceptionObject is its
    /// counterpart.
    /// </summary>
    [DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// Builds the native application object, giving it the managed interface pointer to call back
    /// into.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSynthEditApp* AppConstruct(ISEAppManaged* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool AppInitInstance(CSynthEditApp* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AppExitInstance(CSynthEditApp* p0);

    /// <summary>
    /// Static setup for the application that takes no instance pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AppStaticInit();

    /// <summary>
    /// Loads modules into the application from the list passed in, with a bool option.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AppLoadModules(CSynthEditApp* p0, std.bk* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.wstring* AppGetSetting(CSynthEditApp* p0, std.wstring* p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AppStartAudio(CSynthEditApp* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AppStopAudio(CSynthEditApp* p0);

    /// <summary>
    /// Sets how latency is compensated, using the ElatencyCompensation value passed in.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AppSetLatencyCompensation(CSynthEditApp* p0, ElatencyCompensation p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AppSetOptions(CSynthEditApp* p0, [MarshalAs(UnmanagedType.U1)] bool p1, [MarshalAs(UnmanagedType.U1)] bool p2, [MarshalAs(UnmanagedType.U1)] bool p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AppSetMode(CSynthEditApp* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AppRestartAudio(CSynthEditApp* p0);

    /// <summary>
    /// Copies bytes and handles overlapping ranges; CopyPointers and WstringTakeContents rely on
    /// it.
    /// </summary>
    [DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* GetParent(HWND__* p0);

    /// <summary>
    /// Sets zoom and refreshes on the shared base class of the views.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ViewBaseSetZoom(CSynthEditViewBase* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ViewBaseRefresh(CSynthEditViewBase* p0);

    /// <summary>
    /// Releases a device context obtained from GetDC for the same window.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ReleaseDC(HWND__* p0, HDC__* p1);

    /// <summary>
    /// Sized delete that takes a pointer and a byte count.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteSized(void* p0, uint p1);

    /// <summary>
    /// Frees the message data held by a standard exception object.
    /// </summary>
    [DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

    /// <summary>
    /// Gets a plug by index from a module; UgGetPlugIndex performs the reverse lookup.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IPlug* UgGetPlug(CUG* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWndOb* VisualObGetWndOb(CVisualOb* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWnd* WndObGetWindow(CWndOb* p0);

    /// <summary>
    /// Constructs an iterator over a container's document objects in storage the caller supplies.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe it_doc_ob* DocObIteratorConstruct(it_doc_ob* p0, CContainer* p1);

    /// <summary>
    /// Connects two plugs and returns the resulting object; canConnectplugs takes the same two
    /// plugs plus a wide string.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CDocOb* ConnectPlugs(IPlug* p0, IPlug* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContainerPopulateContextMenu(CContainer* p0, IContextMenuBuilder* p1);

    /// <summary>
    /// Attaches a window handle to an MFC wrapper; CWndDetach is the reverse operation.
    /// </summary>
    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CWndAttach(CWnd* p0, HWND__* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool canConnectplugs(IPlug* p0, IPlug* p1, std.wstring* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContextMenuBuilderDestruct(ContextMenuBuilder* p0);

    /// <summary>
    /// The context-menu builder is created, configured, shown at a point against a command manager,
    /// queried for the chosen command and destructed through these calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContextMenuBuilderShow(ContextMenuBuilder* p0, int p1, CPoint p2, CommandMgr* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ContextMenuBuilder* ContextMenuBuilderCreate();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContextMenuBuilderSetFlags(ContextMenuBuilder* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContextMenuBuilderClear(ContextMenuBuilder* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void UgDestruct(CUG* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void UgSetSelected(CUG* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ModuleInfoIsLoaded(Module_Info* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DocObDelete(CDocOb* p0);

    /// <summary>
    /// Executes a command on a document object with a uint and a wide-string argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CommandMgrExecute(CommandMgr* p0, CDocOb* p1, uint p2, std.wstring* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContainerSetExpanded(CContainer* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContainerUpdateLayout(CContainer* p0);

    /// <summary>
    /// Builds a wide string from a raw buffer and an int, writing into the string passed first.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.wstring* WstringFromBuffer(std.wstring* p0, void* p1, int p2);

    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DestroyWindow(HWND__* p0);

    /// <summary>
    /// Sends a window message synchronously and returns the result from the window procedure.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void NotifierNotify(Notifier* p0, int p1, void* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int UgGetPlugIndex(CUG* p0, IPlug* p1);

    /// <summary>
    /// Edits line nodes by index; positions are doubles.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void LineSetNodePosition(CLine2* p0, int p1, double p2, double p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void LineRemoveNode(CLine2* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void LineInsertNode(CLine2* p0, int p1, double p2, double p3);

    /// <summary>
    /// With a revert flag of 0 this returns the system menu currently in use; FrameDisableClose
    /// passes 0.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HMENU__* GetSystemMenu(HWND__* p0, int p1);

    /// <summary>
    /// Win32 call that grows a client rectangle in place to the size of the full window for the
    /// given styles.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AdjustWindowRectEx(tagRECT* p0, uint p1, int p2, uint p3);

    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetWindowRect(HWND__* p0, tagRECT* p1);

    /// <summary>
    /// Registers a window class with MFC and returns the class name that CreateWindowExW can use.
    /// </summary>
    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* AfxRegisterWndClass(uint p0, HICON__* p1, HBRUSH__* p2, HICON__* p3);

    /// <summary>
    /// Converts a screen point to client coordinates in place.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ScreenToClient(HWND__* p0, tagPOINT* p1);

    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int OffsetRect(tagRECT* p0, int p1, int p2);

    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CMenu* CMenuFromHandle(HMENU__* p0);

    /// <summary>
    /// Converts the given number of points in place from one window's coordinates to another's.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int MapWindowPoints(HWND__* p0, HWND__* p1, tagPOINT* p2, uint p3);

    /// <summary>
    /// Undo and redo on the command manager; CommandMgrCanUndo and CommandMgrCanRedo report whether
    /// each is available.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CommandMgrUndo(CommandMgr* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CommandMgrRedo(CommandMgr* p0);

    /// <summary>
    /// Binds a native view to an existing window handle.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ViewAttachWindow(CSynthEditView* p0, HWND__* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ViewScrollTo(CSynthEditView* p0, int p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ViewOnInitialUpdate(CSynthEditView* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ViewOnActivate(CSynthEditView* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ViewOnDeactivate(CSynthEditView* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContainerOnOpen(CContainer* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContainerOnClose(CContainer* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContainerPaste(CContainer* p0, int p1, CPoint p2);

    /// <summary>
    /// Returns the outermost container above the one passed in.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CContainer* ContainerGetTopLevel(CContainer* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContainerSelectAll(CContainer* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContainerDeselectAll(CContainer* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContainerDeleteSelection(CContainer* p0);

    /// <summary>
    /// Loads a cursor from a module instance by name or resource id.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HICON__* LoadCursorW(HINSTANCE__* p0, char* p1);

    /// <summary>
    /// Returns MFC runtime-class data; FrameGetBaseClass returns it unchanged.
    /// </summary>
    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CRuntimeClass* BaseFrameRuntimeClass();

    /// <summary>
    /// The CWnd imports below take the wrapper as their ThisCall object. The int bar argument picks
    /// which scroll bar, and FrameScroll code uses 0 and 1 for the two directions.
    /// </summary>
    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWnd* CWndConstruct(CWnd* p0);

    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CWndGetScrollPos(CWnd* p0, int p1);

    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CWndGetScrollRange(CWnd* p0, int p1, int* p2, int* p3);

    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CWndSetScrollPos(CWnd* p0, int p1, int p2, int p3);

    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CWndSetScrollInfo(CWnd* p0, int p1, tagSCROLLINFO* p2, int p3);

    /// <summary>
    /// FrameScrollByWheel uses this limit to keep the wheel target inside the range.
    /// </summary>
    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CWndGetScrollLimit(CWnd* p0, int p1);

    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CWndDestruct(CWnd* p0);

    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CWndOnHScroll(CWnd* p0, uint p1, uint p2, CScrollBar* p3);

    /// <summary>
    /// Runs default processing for the message currently being handled and returns its result; the
    /// Default*Handler and frame methods delegate to it.
    /// </summary>
    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CWndDefault(CWnd* p0);

    /// <summary>
    /// Base destroy handling; FrameOnDestroy forwards to it.
    /// </summary>
    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CWndOnDestroy(CWnd* p0);

    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetClientRect(HWND__* p0, tagRECT* p1);

    /// <summary>
    /// FrameEnableTimer calls this with the timer id it saved when the timer was started.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int KillTimer(HWND__* p0, uint p1);

    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* GetDesktopWindow();

    /// <summary>
    /// Changes the enabled state of a menu item; the second uint holds the flags.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int EnableMenuItem(HMENU__* p0, uint p1, uint p2);

    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetCursorPos(tagPOINT* p0);

    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetMenuItemInfoW(HMENU__* p0, uint p1, int p2, tagMENUITEMINFOW* p3);

    /// <summary>
    /// Win32 window creation with extended style, class name, title, style, position, size, parent,
    /// menu, instance and creation parameter.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* CreateWindowExW(uint p0, char* p1, char* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);

    /// <summary>
    /// Returns a shared GDI stock object chosen by index.
    /// </summary>
    [DllImport("gdi32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GetStockObject(int p0);

    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* SetFocus(HWND__* p0);

    /// <summary>
    /// Returns the child window that contains the point, given in the parent's client coordinates.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* ChildWindowFromPoint(HWND__* p0, tagPOINT p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void NotifiableDestruct(Notifiable* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.wstring* enum_get_substring(std.wstring* p0, std.wstring* p1, int p2);

    /// <summary>
    /// Constructs an iterator over an enum list string; EnumListFirst and EnumListNext move it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe it_enum_list* EnumListConstruct(it_enum_list* p0, std.wstring* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void EnumListFirst(it_enum_list* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void EnumListNext(it_enum_list* p0);

    /// <summary>
    /// Secure wide-string copy. The uint is the size of the destination in characters, not in
    /// bytes.
    /// </summary>
    [DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int wcscpy_s(char* p0, uint p1, char* p2);

    /// <summary>
    /// Returns a pointer to a wide string's characters; WstringToInt parses the same kind of
    /// string.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* WstringData(std.wstring* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WstringToInt(std.wstring* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSynthEditDocBase* VisualObGetDocument(CVisualOb* p0);

    /// <summary>
    /// Maps a point in place from one visual object's coordinates to another's.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void VisualObMapPoint(CVisualOb* p0, CVisualOb* p1, CPoint* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void VisualObOnSelect(CVisualOb* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void VisualObOnDeselect(CVisualOb* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void VisualObOnMouseMove(CVisualOb* p0, uint p1, CPoint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void VisualObDestruct(CVisualOb* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void VisualObInvalidate(CVisualOb* p0);

    /// <summary>
    /// Converts a narrow UTF-8 string into the wide string passed first and returns that string.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.wstring* Utf8ToWstring(std.wstring* p0, sbyte* p1);

    /// <summary>
    /// Tooltip hit test and notify on a window object; ProxieOnToolHitTest forwards to the first.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WndObOnToolHitTest(CWndOb* p0, CPoint p1, tagTOOLINFOW* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WndObOnToolTipNotify(CWndOb* p0, uint p1, tagNMHDR* p2, int* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WndObOnDraw(CWndOb* p0, CDC* p1);

    /// <summary>
    /// Constructs and destructs a window object in storage the caller supplies.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWndOb* WndObConstruct(CWndOb* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WndObDestruct(CWndOb* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WndObOnMouseMove(CWndOb* p0, uint p1, CPoint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WndObOnKeyDown(CWndOb* p0, uint p1, uint p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WndObSetRect(CWndOb* p0, CRect* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WndObOnMouseLeave(CWndOb* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WndObOnContextMenu(CWndOb* p0, CWnd* p1, CPoint p2, CPoint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AppBaseDestruct(CSynthEditAppBase* p0);

    /// <summary>
    /// Constructs a text format in storage the caller supplies, from a narrow font name, three ints
    /// and two floats.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe gmpi.gdiplus.PGCC_textFormat* TextFormatConstruct(gmpi.gdiplus.PGCC_textFormat* p0, sbyte* p1, int p2, int p3, int p4, float p5, float p6);

    [DllImport("user32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetDlgCtrlID(HWND__* p0);

    /// <summary>
    /// Builds a paint device context for a window in storage the caller supplies; PaintDCDestruct
    /// must run on the same storage to end painting.
    /// </summary>
    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CPaintDC* PaintDCConstruct(CPaintDC* p0, CWnd* p1);

    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PaintDCDestruct(CPaintDC* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContainerSetSkin(CContainer* p0, SkinInfo* p1);

    /// <summary>
    /// Pastes from an archive at a point into the container.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContainerPasteFromArchive(CContainer* p0, CPoint p1, int p2, CArchive* p3);

    /// <summary>
    /// GDI+ flat API calls return a Status value instead of throwing, so callers must check it.
    /// </summary>
    [DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Gdiplus.Status GdipAddPathLine(Gdiplus.GpPath* p0, float p1, float p2, float p3, float p4);

    [DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Gdiplus.Status GdipGetImageHeight(Gdiplus.GpImage* p0, uint* p1);

    [DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Gdiplus.Status GdipCloneImage(Gdiplus.GpImage* p0, Gdiplus.GpImage** p1);

    [DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Gdiplus.Status GdipBitmapUnlockBits(Gdiplus.GpBitmap* p0, Gdiplus.BitmapData* p1);

    /// <summary>
    /// GDI+ allocator; memory from it is released with GdipFree.
    /// </summary>
    [DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GdipAlloc(uint p0);

    [DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Gdiplus.Status GdipAddPathBezier(Gdiplus.GpPath* p0, float p1, float p2, float p3, float p4, float p5, float p6, float p7, float p8);

    [DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Gdiplus.Status GdipDeletePath(Gdiplus.GpPath* p0);

    [DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Gdiplus.Status GdipDisposeImage(Gdiplus.GpImage* p0);

    [DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Gdiplus.Status GdipCreatePath(Gdiplus.FillMode p0, Gdiplus.GpPath** p1);

    [DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Gdiplus.Status GdipResetPath(Gdiplus.GpPath* p0);

    [DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GdipFree(void* p0);

    /// <summary>
    /// Locks a bitmap region for direct pixel access; GdipBitmapUnlockBits must be called with the
    /// same BitmapData.
    /// </summary>
    [DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Gdiplus.Status GdipBitmapLockBits(Gdiplus.GpBitmap* p0, Gdiplus.Rect* p1, uint p2, int p3, Gdiplus.BitmapData* p4);

    [DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Gdiplus.Status GdipGetImageWidth(Gdiplus.GpImage* p0, uint* p1);

    [DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Gdiplus.Status GdipCreateBitmapFromFile(char* p0, Gdiplus.GpBitmap** p1);

    /// <summary>
    /// Creates a bitmap over caller pixel memory from width, height, stride, pixel format and a
    /// pointer to the first scan line.
    /// </summary>
    [DllImport("gdiplus.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Gdiplus.Status GdipCreateBitmapFromScan0(int p0, int p1, int p2, int p3, byte* p4, Gdiplus.GpBitmap** p5);

    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CWndScrollQuery(CWnd* p0, int p1);

    /// <summary>
    /// Returns the skin manager. SkinMgrGetSkin has two overloads, one by index and one by name.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SkinMgr* SkinMgrInstance();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SkinInfo* SkinMgrGetSkin(SkinMgr* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SkinInfo* SkinMgrGetSkin(SkinMgr* p0, std.wstring* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ContextMenuBuilderGetCommand(ContextMenuBuilder* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void VisualObRelease(CVisualOb* p0);

    /// <summary>
    /// Paint-object construct, destruct, invalidate, visibility and rectangle calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CPaintObject* PaintObjectConstruct(CPaintObject* p0, CDocOb* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PaintObjectDestruct(CPaintObject* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PaintObjectInvalidate(CPaintObject* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PaintObjectSetVisible(CPaintObject* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PaintObjectSetRect(CPaintObject* p0, CRect* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IGuiPin* GuiPinsGetPin(HasGuiPins* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void VisualObRefresh(CVisualOb* p0);

    /// <summary>
    /// Constructs a patch automator bound to a host in storage the caller supplies;
    /// PatchAutomatorSetHost changes the host later.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe GuiPatchAutomator* PatchAutomatorConstruct(GuiPatchAutomator* p0, IGuiHost* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PatchAutomatorDestruct(GuiPatchAutomator* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PatchAutomatorSetHost(GuiPatchAutomator* p0, IGuiHost* p1);

    /// <summary>
    /// Fills the two containers passed in with the container's children.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ContainerGetChildren(CContainer* p0, std.ap* p1, std.ap* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ControlDestruct(generic_control* p0);

    /// <summary>
    /// Adds a feature to a control; the bool reports whether it was added.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ControlAddFeature(generic_control* p0, generic_feature* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ControlUpdate(generic_control* p0);

    /// <summary>
    /// Takes the window handle out of the MFC wrapper and returns it. HostWindowDestroy calls this
    /// before it destroys the handle itself.
    /// </summary>
    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* CWndDetach(CWnd* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void VariableDestruct(generic_variable* p0);

    /// <summary>
    /// Feature construct and destruct; the Destroy helpers further down call FeatureDestruct after
    /// casting to the base type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe generic_feature* FeatureConstruct(generic_feature* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FeatureDestruct(generic_feature* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FeatureSetControl(generic_feature* p0, generic_control* p1);

    /// <summary>
    /// PostDllMainConstruct saves this result and, when it is nonzero, makes the InternalDllMain
    /// calls.
    /// </summary>
    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int AfxIsModuleDll();

    /// <summary>
    /// Native DLL entry logic that takes instance, reason and reserved arguments. PostDllMain
    /// passes 1 when constructed and 0 when destructed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* AfxGetInstanceHandleHelper();

    /// <summary>
    /// Raw entry routine that RawDllMainAttach calls with 1 and RawDllMainDetach calls with 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// Runs C runtime exit processing without ending the process; NativeExitCallback calls it.
    /// </summary>
    [DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    /// <summary>
    /// Ends the process abnormally from the C runtime.
    /// </summary>
    [DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    /// <summary>
    /// Sets up the stack-protection cookie for the native code.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    /// <summary>
    /// Filter used during frame unwinding of native exceptions.
    /// </summary>
    [DllImport("vcruntime140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Lock, unlock, wait and notify calls for thread-safe one-time initialization of native
    /// statics.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool _Init_thread_wait(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_notify();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_unlock();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_lock();

    /// <summary>
    /// Standard terminate from the C runtime.
    /// </summary>
    [DllImport("ucrtbase.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    /// <summary>
    /// Does no work and returns 0.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Adapts delete to the single void* signature that ___CxxCallUnwindDelDtor expects;
    /// createWpfHostWindow passes it to free raw memory when construction throws.
    /// </summary>
    internal static unsafe void DeleteThunk(void* p)
    {
        delete(p);
        return;
    }

    /// <summary>
    /// Registers ble in the managed exit list through _atexit_m, so it runs with the other
    /// callbacks in that list.
    /// </summary>
    internal static unsafe void RegisterAtExit()
    {
        _atexit_m((delegate*<void>)&ble);
        return;
    }

    /// <summary>
    /// Compares exactly _Count wide characters and does not stop at a terminator. It returns -1 or
    /// 1 at the first differing character and 0 if all match. Example: "ab" against "ac" with count
    /// 2 matches 'a', then finds 'b' below 'c' and returns -1. A count of 0 returns 0.
    /// </summary>
    internal static unsafe int WideCompare(char* _First1, char* _First2, uint _Count)
    {
        char* left = _First1;
        char* right = _First2;
        for (uint remaining = _Count; 0u < remaining; remaining--)
        {
            if (*left != *right)
            {
                int order = -1;
                // Flips -1 to 1 when the left character is greater. Equality cannot reach here,
                // because the outer test already found the characters different.
                if (*left >= *right)
                {
                    order = -order;
                }
                return order;
            }
            left = left + 1;
            right = right + 1;
        }
        return 0;
    }

    /// <summary>
    /// Allocates _Count elements of _Sz bytes. A count of 0 returns null without allocating. Small
    /// requests go straight to new. A request of 4096 bytes or more with the aligned flag gets a
    /// 32-byte-aligned block, and the raw pointer is stored just before it so DeallocateArray can
    /// recover it.
    /// </summary>
    internal static unsafe void* AllocateArray(uint _Count, uint _Sz, [MarshalAs(UnmanagedType.U1)] bool _Try_aligned_allocation)
    {
        if (_Count == 0u)
        {
            return null;
        }
        // Overflow guard done by division: with _Sz 8, MaxValue / 8 is 0x1FFFFFFF, so a count of
        // 0x20000000 throws instead of wrapping the size.
        if (uint.MaxValue / _Sz < _Count)
        {
            ThrowBadArrayNewLength();
        }
        void* pResult;
        uint size = _Count * _Sz;
        if (_Try_aligned_allocation && 4096u <= size)
        {
            // The 35 extra bytes are 31 for rounding up to a multiple of 32 plus 4 for the hidden
            // raw-pointer word.
            uint padded = size + 35u;
            // If size is within 35 of MaxValue the addition wraps to a smaller number, which this
            // check catches.
            if (padded <= size)
            {
                ThrowBadArrayNewLength();
            }
            uint raw = (uint)@new(padded);
            if (raw == 0u)
            {
                _invalid_parameter_noinfo_noreturn();
            }
            // Adding 35 and clearing the low five bits rounds up to a multiple of 32 and leaves at
            // least 4 bytes for the header. Example: raw 1000 gives 1035, masked to 1024. The raw
            // value 1000 is stored at 1020, 24 bytes past the start.
            pResult = (void*)((raw + 35u) & 4294967264u);
            *(int*)((nint)pResult - 4) = (int)raw;
        }
        else
        {
            // Small or unaligned requests use plain new with no header, which is why
            // DeallocateArray must choose the same branch.
            pResult = @new(size);
            if (pResult == null)
            {
                _invalid_parameter_noinfo_noreturn();
            }
        }
        return pResult;
    }

    /// <summary>
    /// Releases a block from AllocateArray. The caller must pass the same count and size so the
    /// 4096-byte test picks the same branch; it is checked without the aligned flag. For a large
    /// block it recovers and checks the stored raw pointer before deleting.
    /// </summary>
    internal static unsafe void DeallocateArray(void* _Ptr, uint _Count, uint _Sz)
    {
        if (_Count > uint.MaxValue / _Sz)
        {
            _invalid_parameter_noinfo_noreturn();
        }
        if (4096u <= _Count * _Sz)
        {
            // A large block must be 32-byte aligned; a pointer that is not aligned did not come
            // from the aligned path.
            if (((nint)_Ptr & 31) != 0)
            {
                _invalid_parameter_noinfo_noreturn();
            }
            // Reads the raw pointer that AllocateArray stored 4 bytes before the aligned block.
            uint raw = (uint)(*(int*)((nint)_Ptr - 4));
            if (!(raw < (nuint)(nint)_Ptr))
            {
                _invalid_parameter_noinfo_noreturn();
            }
            // The distance from raw to the aligned pointer must be 4 to 35, the only range the
            // allocator can produce. In the example, 1024 minus 1000 gives 24, which passes.
            uint offset = (uint)(int)((nint)_Ptr - (int)raw);
            if (4u > offset)
            {
                _invalid_parameter_noinfo_noreturn();
            }
            if (offset > 35u)
            {
                _invalid_parameter_noinfo_noreturn();
            }
            // Frees the raw allocation, not the aligned address handed to callers.
            _Ptr = (void*)raw;
        }
        delete(_Ptr);
        return;
    }

    /// <summary>
    /// Every Bridge method reads the gcroot slot at offset 4 of the native bridge and forwards the
    /// call to the ApplicationViewModel it holds. If the slot has been freed and zeroed, the
    /// GCHandle conversion throws.
    /// </summary>
    internal static unsafe HWND__* BridgeMainWindowHandle(SEAppManagedBridge* bridge)
    {
        return GetApplicationViewModel((gcroot<ApplicationViewModel>*)((nint)bridge + 4)).MainWindowhandle();
    }

    internal static unsafe int BridgeApproximateModuleFillColor(SEAppManagedBridge* bridge)
    {
        return GetApplicationViewModel((gcroot<ApplicationViewModel>*)((nint)bridge + 4)).GetApproximateModuleFillColor();
    }

    internal static unsafe void BridgeAppPropertyChanged(SEAppManagedBridge* bridge, std.wstring* propertyName)
    {
        GetApplicationViewModel((gcroot<ApplicationViewModel>*)((nint)bridge + 4)).AppPropertyChanged(propertyName);
        return;
    }

    internal static unsafe void BridgeDeferredMessageBox(SEAppManagedBridge* bridge, char* msg, int flags)
    {
        // new string copies the null-terminated native text, so msg does not need to stay valid
        // after this call returns.
        GetApplicationViewModel((gcroot<ApplicationViewModel>*)((nint)bridge + 4)).DeferredMessageBox(new string(msg), flags);
        return;
    }

    internal static unsafe void BridgeAttachContainerModel(SEAppManagedBridge* bridge, CContainer* container)
    {
        GetApplicationViewModel((gcroot<ApplicationViewModel>*)((nint)bridge + 4)).AttachContainerModel(container);
        return;
    }

    internal static unsafe void BridgeAssociateWpfHostWindow(SEAppManagedBridge* bridge, CContainer* container, WpfHostWindow* hw)
    {
        GetApplicationViewModel((gcroot<ApplicationViewModel>*)((nint)bridge + 4)).AssociateWpfHostWindow(container, hw);
        return;
    }

    internal static unsafe void BridgeNotifyAllViewsWpf(SEAppManagedBridge* bridge, void* pSender, int lHint, void* pHint)
    {
        GetApplicationViewModel((gcroot<ApplicationViewModel>*)((nint)bridge + 4)).NotifyAllViewsWpf(pSender, lHint, pHint);
        return;
    }

    internal static unsafe void BridgeOpenView(SEAppManagedBridge* bridge, CDocOb* p_object, int view_flag, std.wstring* p_title, int p_window_icon)
    {
        GetApplicationViewModel((gcroot<ApplicationViewModel>*)((nint)bridge + 4)).OpenView(p_object, view_flag, p_title, p_window_icon);
        return;
    }

    internal static unsafe void BridgeOnOpenDocument(SEAppManagedBridge* bridge)
    {
        GetApplicationViewModel((gcroot<ApplicationViewModel>*)((nint)bridge + 4)).OnOpenDocument();
        return;
    }

    internal static unsafe void BridgeCloseAllViews(SEAppManagedBridge* bridge)
    {
        GetApplicationViewModel((gcroot<ApplicationViewModel>*)((nint)bridge + 4)).CloseAllViews();
        return;
    }

    internal static unsafe void BridgeRefreshModuleBrowser(SEAppManagedBridge* bridge)
    {
        GetApplicationViewModel((gcroot<ApplicationViewModel>*)((nint)bridge + 4)).RefreshModuleBrowser();
        return;
    }

    /// <summary>
    /// Allocates 264 bytes, constructs a host window for the container in that memory, and returns
    /// a pointer to its visual-object part. If new returns null, construction is skipped and the
    /// result is null.
    /// </summary>
    internal static unsafe CVisualOb* createWpfHostWindow(CContainer* container)
    {
        WpfHostWindow* wpfHostWindow;
        WpfHostWindow* memory = (WpfHostWindow*)@new(264u);
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                wpfHostWindow = WpfHostWindowConstruct(memory, container);
            }
            else
            {
                wpfHostWindow = null;
            }
            // Set only after construction returns normally, so the finally block can tell a throw
            // apart from success.
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                // Construction threw, so the raw memory is freed through DeleteThunk and the
                // exception keeps propagating.
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&DeleteThunk, (void*)memory);
            }
        }
        nint result;
        if (wpfHostWindow != null)
        {
            // The visual-object base sits 128 bytes into the host window. The null check keeps a
            // null object from becoming the bad address 128.
            result = (nint)wpfHostWindow + 128;
        }
        else
        {
            result = 0;
        }
        return (CVisualOb*)result;
    }

    /// <summary>
    /// Copies the first word of the container, its stored head pointer, into the iterator the
    /// caller supplies and returns that iterator.
    /// </summary>
    internal static unsafe std.bc* NodeBegin(std.bf* source, std.bc* result)
    {
        *(int*)result = *(int*)source;
        return result;
    }

    /// <summary>
    /// Replaces the target of the GCHandle stored in the slot and keeps the handle itself. The slot
    /// must already hold a handle from AllocContainerViewModelHandle.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe gcroot<ContainerViewModel>* SetContainerViewModel(gcroot<ContainerViewModel>* handle, ContainerViewModel t)
    {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Target = t;
        return handle;
    }

    /// <summary>
    /// Turns the stored int back into a GCHandle and casts its target. A null target returns null,
    /// and a zeroed slot throws during the GCHandle conversion.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ApplicationViewModel GetApplicationViewModel(gcroot<ApplicationViewModel>* handle)
    {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        return (ApplicationViewModel)gcHandle.Target;
    }

    /// <summary>
    /// Same pattern as SetContainerViewModel, for the application view model slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe gcroot<ApplicationViewModel>* SetApplicationViewModel(gcroot<ApplicationViewModel>* handle, ApplicationViewModel t)
    {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Target = t;
        return handle;
    }

    /// <summary>
    /// Frees the GCHandle and zeroes the slot. Later Get calls on the slot then throw instead of
    /// reaching a freed handle.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeApplicationViewModelHandle(gcroot<ApplicationViewModel>* handle)
    {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
        return;
    }

    /// <summary>
    /// Copies the stored head pointer of the list into the iterator the caller supplies.
    /// </summary>
    internal static unsafe std.bh* ListBegin(std.bk* source, std.bh* result)
    {
        *(int*)result = *(int*)source;
        return result;
    }

    /// <summary>
    /// Destroys a list by passing it to ListTidy.
    /// </summary>
    internal static unsafe void DestroyList(std.bl* list)
    {
        ListTidy(list);
        return;
    }

    /// <summary>
    /// Finds _Right inside text from _Off. The word at offset 16 is the length, and when the word
    /// at offset 20 is 8 or more, the first word points to the characters; below 8 the characters
    /// are stored inline at the start of the object.
    /// </summary>
    internal static unsafe uint WstringFind(std.wstring* text, std.wstring* _Right, uint _Off)
    {
        char* pStr;
        uint length = (uint)(*(int*)((nint)_Right + 16));
        if (8u <= (uint)(*(int*)((nint)_Right + 20)))
        {
            pStr = (char*)*(int*)_Right;
        }
        else
        {
            pStr = (char*)_Right;
        }
        return WstringFind(text, pStr, _Off, length);
    }

    /// <summary>
    /// Measures a null-terminated string, then assigns it with that explicit length. An empty
    /// string gives length 0 without scanning. Example: "abc" stops at the terminator after 3
    /// steps, so length is 3.
    /// </summary>
    internal static unsafe std.wstring* WstringAssign(std.wstring* text, char* _Ptr)
    {
        uint length;
        if (*_Ptr == 0)
        {
            length = 0u;
        }
        else
        {
            char* end = _Ptr;
            do
            {
                end = end + 1;
            }
            while (*end != 0);
            length = (uint)(end - _Ptr);
        }
        return WstringAssign(text, _Ptr, length);
    }

    /// <summary>
    /// Skips self-assignment; otherwise copies from position 0 with a count of MaxValue, which
    /// stands for the whole of _Right.
    /// </summary>
    internal static unsafe std.wstring* WstringAssign(std.wstring* text, std.wstring* _Right)
    {
        if ((nint)text != (nint)_Right)
        {
            WstringAssign(text, _Right, 0u, uint.MaxValue);
        }
        return text;
    }

    /// <summary>
    /// Releases text's current contents with WstringTidy, then takes _Right's buffer or inline
    /// characters. Self-move is skipped so text does not release its own contents.
    /// </summary>
    internal static unsafe std.wstring* WstringMoveAssign(std.wstring* text, std.wstring* _Right)
    {
        if ((nint)text != (nint)_Right)
        {
            WstringTidy(text, true, 0u);
            WstringTakeContents(text, _Right);
        }
        return text;
    }

    /// <summary>
    /// Frees the node pointer held in the first word as one 32-byte element.
    /// </summary>
    internal static unsafe void DeallocateListNode(std.bt* node)
    {
        DeallocateArray((void*)*(int*)node, 1u, 32u);
        return;
    }

    /// <summary>
    /// Empty body: destroying this value runs no code.
    /// </summary>
    internal static unsafe void DestroyBu(std.bu* value)
    {
    }

    internal static unsafe void DestroyBv(std.bv* value)
    {
    }

    /// <summary>
    /// Delegates entirely to bnt.
    /// </summary>
    internal static unsafe void DestroyBm(std.bm* node)
    {
        bnt(node);
        return;
    }

    /// <summary>
    /// Empty body, like DestroyBu.
    /// </summary>
    internal static unsafe void DestroyBwBxty(std.bw._Bxty* value)
    {
    }

    internal static unsafe void DestroyBxBxty(std.bx._Bxty* value)
    {
    }

    /// <summary>
    /// Search for _Count characters at _Ptr in text, starting at _Off. Returns the match index, or
    /// MaxValue when there is none. An empty needle with _Off no larger than the length returns
    /// _Off, so searching "" in "abc" from 3 returns 3.
    /// </summary>
    internal static unsafe uint WstringFind(std.wstring* text, char* _Ptr, uint _Off, uint _Count)
    {
        if (_Count == 0u && _Off <= (uint)(*(int*)((nint)text + 16)))
        {
            return _Off;
        }
        uint size = (uint)(*(int*)((nint)text + 16));
        if (_Off < size)
        {
            uint remaining = size - _Off;
            if (_Count <= remaining)
            {
                // Turns remaining into the number of valid start positions. Example: text "hello"
                // length 5, needle "ll" length 2, offset 0 gives 5 - 2 + 1 = 4 starts.
                remaining = 1u - _Count + remaining;
                char* data;
                // Same small-string rule as the other WstringFind: a capacity of 8 or more means
                // the first word holds a character pointer.
                if (8u <= (uint)(*(int*)((nint)text + 20)))
                {
                    data = (char*)*(int*)text;
                }
                else
                {
                    data = (char*)text;
                }
                char* cursor = data + _Off;
                while (remaining != 0u)
                {
                    uint left = remaining;
                    char* match = cursor;
                    char first = *_Ptr;
                    // Moves ahead to the next character equal to the needle's first, using up
                    // start positions; running out means no match. In the "hello" example 'l' is
                    // found at index 2 after two steps.
                    while (*match != first)
                    {
                        match = match + 1;
                        left = left - 1u;
                        if (0u >= left)
                        {
                            return uint.MaxValue;
                        }
                    }
                    if (match == null)
                    {
                        return uint.MaxValue;
                    }
                    // Checks the full needle at the candidate. For "ll" at index 2 the check
                    // succeeds, so the result is 2 - 0 = 2.
                    if (WideCompare(match, _Ptr, _Count) == 0)
                    {
                        return (uint)(match - data);
                    }
                    // On a mismatch, drops the skipped positions plus the failed one and resumes
                    // just past the candidate.
                    remaining = (uint)((int)remaining - 1 - (int)(match - cursor));
                    cursor = match + 1;
                }
            }
        }
        return uint.MaxValue;
    }

    /// <summary>
    /// Moves _Right's contents into text, which WstringMoveAssign has already tidied. Inline
    /// strings are copied by value, and heap strings hand over their pointer. Length and capacity
    /// words are then copied, and _Right is passed to WstringTidy.
    /// </summary>
    internal static unsafe void WstringTakeContents(std.wstring* text, std.wstring* _Right)
    {
        if ((uint)(*(int*)((nint)_Right + 20)) < 8u)
        {
            // Copies length + 1 characters so the terminator comes too. The shift by 1 turns
            // characters into bytes: a 3-character string moves 8 bytes.
            uint count = (uint)(*(int*)((nint)_Right + 16) + 1);
            if (count != 0u)
            {
                memmove((void*)text, (void*)_Right, count << 1);
            }
        }
        else
        {
            // Heap case: text takes the pointer and _Right's pointer word is zeroed, so _Right no
            // longer refers to the buffer text now owns.
            if (text != null)
            {
                *(int*)text = *(int*)_Right;
            }
            *(int*)_Right = 0;
        }
        *(int*)((nint)text + 16) = *(int*)((nint)_Right + 16);
        *(int*)((nint)text + 20) = *(int*)((nint)_Right + 20);
        WstringTidy(_Right, false, 0u);
        return;
    }

    /// <summary>
    /// Zeroes the head and count words, then stores a node from ListBuyNode as the head of the
    /// list.
    /// </summary>
    internal static unsafe std.cc* ConstructCc(std.cc* value)
    {
        *(int*)value = 0;
        *(int*)((nint)value + 4) = 0;
        *(int*)value = (int)ListBuyNode(value, 0, 0);
        return value;
    }

    /// <summary>
    /// Changes capacity to _Newcap while keeping the current text. Nothing happens when _Newcap is
    /// below the length or equals the current capacity. Example: length 5 and _Newcap 3 does
    /// nothing.
    /// </summary>
    internal static unsafe void WstringReserve(std.wstring* text, uint _Newcap)
    {
        char* pStr;
        uint size = (uint)(*(int*)((nint)text + 16));
        if (size <= _Newcap && *(int*)((nint)text + 20) != (int)_Newcap)
        {
            uint length = size;
            if (WstringGrow(text, _Newcap, true))
            {
                *(int*)((nint)text + 16) = (int)length;
                if (8u <= (uint)(*(int*)((nint)text + 20)))
                {
                    pStr = (char*)*(int*)text;
                }
                else
                {
                    pStr = (char*)text;
                }
                pStr[length] = '\0';
            }
        }
        return;
    }

    /// <summary>
    /// End iterator: copies the second word of the container.
    /// </summary>
    internal static unsafe std.gm* MapEnd(std.gn* source, std.gm* result)
    {
        *(int*)result = *(int*)((nint)source + 4);
        return result;
    }

    /// <summary>
    /// Begin iterator: copies the first word.
    /// </summary>
    internal static unsafe std.gm* MapBegin(std.gn* source, std.gm* result)
    {
        *(int*)result = *(int*)source;
        return result;
    }

    /// <summary>
    /// Copies the first word of the bucket container into the result iterator.
    /// </summary>
    internal static unsafe std.gi* BucketBegin(std.bb* source, std.gi* result)
    {
        *(int*)result = *(int*)source;
        return result;
    }

    /// <summary>
    /// Orders parameters by Name with culture-sensitive string.Compare, where a null name sorts
    /// before any non-null name. The signature fits Comparison&lt;ParameterViewModel&gt; for
    /// sorting.
    /// </summary>
    internal static int CompareParametersByName(SynthEditCli.ParameterViewModel p1, SynthEditCli.ParameterViewModel p2)
    {
        return string.Compare(p1.Name, p2.Name);
    }

    /// <summary>
    /// Copies the first word of the set into the result iterator.
    /// </summary>
    internal static unsafe std.gs* SetBegin(std.gu* source, std.gs* result)
    {
        *(int*)result = *(int*)source;
        return result;
    }

    /// <summary>
    /// Frees the node pointer in the first word as one 44-byte element.
    /// </summary>
    internal static unsafe void DeallocateMapNode(std.map* node)
    {
        DeallocateArray((void*)*(int*)node, 1u, 44u);
        return;
    }

    /// <summary>
    /// Same shape as ConstructSet: zeroes head and count, then allocates the head node; _Parg is
    /// not read.
    /// </summary>
    internal static unsafe std.map* ConstructMap(std.map* map, std.gy* _Parg)
    {
        *(int*)map = 0;
        *(int*)((nint)map + 4) = 0;
        *(int*)map = (int)MapBuyHeadNode(map);
        return map;
    }

    /// <summary>
    /// Copies the second word of the range, its end, into the result.
    /// </summary>
    internal static unsafe std.bp* RangeEnd(std.bq* source, std.bp* result)
    {
        *(int*)result = *(int*)((nint)source + 4);
        return result;
    }

    /// <summary>
    /// Copies the first word of the range, its start, into the result.
    /// </summary>
    internal static unsafe std.bp* RangeBegin(std.bq* source, std.bp* result)
    {
        *(int*)result = *(int*)source;
        return result;
    }

    /// <summary>
    /// Ignores its arguments and runs default processing for the current message.
    /// </summary>
    internal static unsafe void DefaultHandler(CWnd* window)
    {
        CWndDefault(window);
        return;
    }

    /// <summary>
    /// Mouse variant: flags and point are ignored, and the default processing works from the
    /// current message.
    /// </summary>
    internal static unsafe void DefaultMouseHandler(CWnd* window, uint nFlags, CPoint point)
    {
        CWndDefault(window);
        return;
    }

    /// <summary>
    /// Wheel variant; unlike the others it returns the result of the default processing.
    /// </summary>
    internal static unsafe int DefaultMouseWheelHandler(CWnd* window, uint nFlags, short zDelta, CPoint pt)
    {
        return CWndDefault(window);
    }

    /// <summary>
    /// Empty body: restoring position has no effect here.
    /// </summary>
    internal static unsafe void FrameRestorePosition(MyFrameWnd* frame, char* uniqueid, int x, int y)
    {
    }

    /// <summary>
    /// Returns the base frame runtime class unchanged, giving the frame's class its parent.
    /// </summary>
    internal static unsafe CRuntimeClass* FrameGetBaseClass()
    {
        return BaseFrameRuntimeClass();
    }

    /// <summary>
    /// Returns the frame's message map from FrameThisMessageMap; the frame argument is not read.
    /// </summary>
    internal static unsafe AFX_MSGMAP* FrameGetMessageMap(MyFrameWnd* frame)
    {
        return FrameThisMessageMap();
    }

    /// <summary>
    /// Reads the frame's window handle at offset 32 and gets its system menu. If MFC returns a
    /// wrapper, the menu handle at offset 4 of the wrapper is used to change the state of one menu
    /// item. With no menu, nothing changes.
    /// </summary>
    internal static unsafe void FrameDisableClose(MyFrameWnd* frame)
    {
        CMenu* menu = CMenuFromHandle(GetSystemMenu((HWND__*)*(int*)((nint)frame + 32), 0));
        if (menu != null)
        {
            EnableMenuItem((HMENU__*)*(int*)((nint)menu + 4), 61536u, 1u);
        }
        return;
    }

    /// <summary>
    /// Lets default processing handle the resize first, then calls bpx with false.
    /// </summary>
    internal static unsafe void FrameOnSize(MyFrameWnd* frame, int x, int y)
    {
        CWndDefault((CWnd*)frame);
        bpx(frame, false);
        return;
    }

    /// <summary>
    /// Stores the child view pointer at offset 128 of the frame, as a 32-bit word.
    /// </summary>
    internal static unsafe void FrameSetChildView(MyFrameWnd* frame, CSynthEditView* child)
    {
        *(int*)((nint)frame + 128) = (int)child;
        return;
    }

    /// <summary>
    /// A null scroll-bar pointer means the frame's own bar sent the message, so FrameScroll runs
    /// with bar 0. Base horizontal handling follows in both cases.
    /// </summary>
    internal static unsafe void FrameOnHScroll(MyFrameWnd* frame, uint nSBCode, uint nPos, CScrollBar* pScrollBar)
    {
        if (pScrollBar == null)
        {
            FrameScroll(frame, 0, nSBCode, nPos);
        }
        CWndOnHScroll((CWnd*)frame, nSBCode, nPos, pScrollBar);
        return;
    }

    /// <summary>
    /// Vertical counterpart of FrameOnHScroll using bar 1. When a scroll-bar control is given,
    /// nothing is done here.
    /// </summary>
    internal static unsafe void FrameOnVScroll(MyFrameWnd* frame, uint nSBCode, uint nPos, CScrollBar* pScrollBar)
    {
        if (pScrollBar == null)
        {
            FrameScroll(frame, 1, nSBCode, nPos);
        }
        return;
    }

    internal static unsafe void FrameOnNcLButtonDown(MyFrameWnd* frame, uint nHitTest, CPoint point)
    {
        BringWindowToTop((HWND__*)*(int*)((nint)frame + 32));
        CWndDefault((CWnd*)frame);
        return;
    }

    /// <summary>
    /// Clamps the wheel delta so the new position stays between 0 and limit - 1. Example: position
    /// 100, limit 500, delta 120 gives maximum 399, and the target becomes 220. With delta -120 at
    /// position 50 the floor -50 wins, so the target is 0. A clamped step of 0 does no scrolling.
    /// </summary>
    internal static unsafe void FrameScrollByWheel(MyFrameWnd* frame, short zDelta)
    {
        int position = CWndGetScrollPos((CWnd*)frame, 1);
        int delta = zDelta;
        int maximum = CWndGetScrollLimit((CWnd*)frame, 1) - position - 1;
        int clamped;
        if (delta >= maximum)
        {
            clamped = maximum;
        }
        else
        {
            clamped = delta;
        }
        int minimum = -position;
        int lScrollInc;
        if (minimum > clamped)
        {
            lScrollInc = minimum;
        }
        else
        {
            lScrollInc = clamped;
        }
        if (lScrollInc != 0)
        {
            FrameScroll(frame, 1, 5u, (uint)(lScrollInc + position));
        }
        return;
    }

    /// <summary>
    /// Starts or stops a 30 ms timer with id 1 on the frame window. The id from SetTimer is saved
    /// at offset 132. Stopping with a saved id of 0 does nothing, and a successful stop clears the
    /// id so it is not killed twice.
    /// </summary>
    internal static unsafe void FrameEnableTimer(MyFrameWnd* frame, [MarshalAs(UnmanagedType.U1)] bool start)
    {
        if (start)
        {
            *(int*)((nint)frame + 132) = (int)SetTimer((HWND__*)*(int*)((nint)frame + 32), 1u, 30u, null);
        }
        else
        {
            uint timerId = (uint)(*(int*)((nint)frame + 132));
            if (timerId > 0u)
            {
                KillTimer((HWND__*)*(int*)((nint)frame + 32), timerId);
                *(int*)((nint)frame + 132) = 0;
            }
        }
        return;
    }

    /// <summary>
    /// Passes destroy handling to the base CWnd.
    /// </summary>
    internal static unsafe void FrameOnDestroy(IFrameWnd* frame)
    {
        CWndOnDestroy((CWnd*)frame);
        return;
    }

    /// <summary>
    /// Forwards a native notification to the managed NotifiableManaged held in the gcroot at offset
    /// 16 of the helper.
    /// </summary>
    internal static unsafe void HelperOnNotify(NotifiableHelper* helper, Notifier* sender, int lHint, void* pHint)
    {
        GetNotifiableManaged((gcroot<NotifiableManaged>*)((nint)helper + 16)).OnNotify(sender, lHint, pHint);
        return;
    }

    /// <summary>
    /// Same conversion as GetApplicationViewModel, for NotifiableManaged.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe NotifiableManaged GetNotifiableManaged(gcroot<NotifiableManaged>* handle)
    {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        return (NotifiableManaged)gcHandle.Target;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot, so a later GetNotifiableManaged on it throws.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeNotifiableHandle(gcroot<NotifiableManaged>* handle)
    {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
        return;
    }

    /// <summary>
    /// Ignores the request and returns 0.
    /// </summary>
    internal static unsafe int GuiHelperOnParameterRequest(SynthEditCli.IPluginGuiHelper* helper, int p_parameter_handle)
    {
        return 0;
    }

    /// <summary>
    /// Forwards a host update to the ParameterViewModel in the gcroot at offset 4 of the helper and
    /// returns its result.
    /// </summary>
    internal static unsafe int GuiHelperOnParamUpdateFromHost(SynthEditCli.IPluginGuiHelper* helper, int handle, ParameterFieldType @field, int voice, void* data, int size)
    {
        return GetParameterViewModel((gcroot<SynthEditCli.ParameterViewModel>*)((nint)helper + 4)).OnParamUpdateFromHost(handle, @field, voice, data, size);
    }

    /// <summary>
    /// Same conversion as the other Get helpers, for ParameterViewModel.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe SynthEditCli.ParameterViewModel GetParameterViewModel(gcroot<SynthEditCli.ParameterViewModel>* handle)
    {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        return (SynthEditCli.ParameterViewModel)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeParameterViewModelHandle(gcroot<SynthEditCli.ParameterViewModel>* handle)
    {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
        return;
    }

    /// <summary>
    /// The proxy is embedded 128 bytes into its window object, so subtracting 128 gives the window.
    /// A null proxy does not give null here.
    /// </summary>
    internal static unsafe CWnd* ProxieGetWindow(ParentProxie* proxie)
    {
        return (CWnd*)((nint)proxie - 128);
    }

    /// <summary>
    /// Reads the top-view pointer stored at offset 76.
    /// </summary>
    internal static unsafe ITopView* ProxieGetTopView(ParentProxie* proxie)
    {
        return (ITopView*)*(int*)((nint)proxie + 76);
    }

    /// <summary>
    /// Returns the address of the factory embedded at offset 56; nothing is read there.
    /// </summary>
    internal static unsafe GmpiDrawing_API.IMpFactory* ProxieGetFactory(ParentProxie* proxie)
    {
        return (GmpiDrawing_API.IMpFactory*)((nint)proxie + 56);
    }

    /// <summary>
    /// Forwards menu building to the managed GuiModuleHwndHost whose gcroot sits at offset 68.
    /// </summary>
    internal static unsafe void ProxieAddMenuItems(ParentProxie* proxie, IContextMenuBuilder* menu_builder, CPoint p_point)
    {
        GetHwndHost((gcroot<GuiModuleHwndHost>*)((nint)proxie + 68)).AddMenuItems2(menu_builder, p_point);
        return;
    }

    internal static unsafe AFX_MSGMAP* ProxieGetMessageMap(ParentProxie* proxie)
    {
        return ProxieThisMessageMap();
    }

    /// <summary>
    /// Runs base selection first, then sets the selected byte at offset 72; ProxieOnDeselect clears
    /// it.
    /// </summary>
    internal static unsafe void ProxieOnSelect(ParentProxie* proxie)
    {
        VisualObOnSelect((CVisualOb*)proxie);
        *(sbyte*)((nint)proxie + 72) = 1;
        return;
    }

    internal static unsafe void ProxieOnDeselect(ParentProxie* proxie)
    {
        VisualObOnDeselect((CVisualOb*)proxie);
        *(sbyte*)((nint)proxie + 72) = 0;
        return;
    }

    /// <summary>
    /// Forwards to the window object 128 bytes into the proxy.
    /// </summary>
    internal static unsafe void ProxieOnMouseMove(ParentProxie* proxie, uint nFlags, CPoint point)
    {
        WndObOnMouseMove((CWndOb*)((nint)proxie + 128), nFlags, point);
        return;
    }

    internal static unsafe void ProxieOnChildResized(ParentProxie* proxie)
    {
        GetHwndHost((gcroot<GuiModuleHwndHost>*)((nint)proxie + 68)).OnLegacyChildResized();
        return;
    }

    /// <summary>
    /// The window object handles the key first, then default processing runs.
    /// </summary>
    internal static unsafe void ProxieOnKeyDown(ParentProxie* proxie, uint nChar, uint nRepCnt, uint nFlags)
    {
        WndObOnKeyDown((CWndOb*)((nint)proxie + 128), nChar, nRepCnt, nFlags);
        CWndDefault((CWnd*)proxie);
        return;
    }

    /// <summary>
    /// A null proxy maps to a null window object instead of address 128 before the call is
    /// forwarded.
    /// </summary>
    internal static unsafe int ProxieOnToolHitTest(ParentProxie* proxie, CPoint point, tagTOOLINFOW* pTI)
    {
        nint wndOb;
        if (proxie != null)
        {
            wndOb = (nint)proxie + 128;
        }
        else
        {
            wndOb = 0;
        }
        return WndObOnToolHitTest((CWndOb*)wndOb, point, pTI);
    }

    /// <summary>
    /// Same conversion as the other Get helpers, for GuiModuleHwndHost.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe GuiModuleHwndHost GetHwndHost(gcroot<GuiModuleHwndHost>* handle)
    {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        return (GuiModuleHwndHost)gcHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeHwndHostHandle(gcroot<GuiModuleHwndHost>* handle)
    {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
        return;
    }

    /// <summary>
    /// Non-visible proxies keep the top view at offset 80 instead of 76.
    /// </summary>
    internal static unsafe ITopView* NonVisibleGetTopView(ParentProxieNonVisible* proxie)
    {
        return (ITopView*)*(int*)((nint)proxie + 80);
    }

    /// <summary>
    /// Non-visible proxies have no drawing factory, so null is returned.
    /// </summary>
    internal static unsafe GmpiDrawing_API.IMpFactory* NonVisibleGetFactory(ParentProxieNonVisible* proxie)
    {
        return null;
    }

    /// <summary>
    /// Releases the paint object through its visual-object base.
    /// </summary>
    internal static unsafe void DestroyPaintObjectBase(CPaintObject* paintObject)
    {
        VisualObRelease((CVisualOb*)paintObject);
        return;
    }

    /// <summary>
    /// Non-visible proxies have no window, so null is returned.
    /// </summary>
    internal static unsafe CWnd* NonVisibleGetWindow(ParentProxieNonVisible* proxie)
    {
        return null;
    }

    /// <summary>
    /// Frees the handle in the slot and zeroes it, like the other Free helpers.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeHhHandle(hh* handle)
    {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
        return;
    }

    /// <summary>
    /// These Destroy helpers cast the value to generic_feature and run FeatureDestruct.
    /// </summary>
    internal static unsafe void DestroyAy(ay* feature)
    {
        FeatureDestruct((generic_feature*)feature);
        return;
    }

    internal static unsafe void DestroyGenericVariable(generic_variable* feature)
    {
        FeatureDestruct((generic_feature*)feature);
        return;
    }

    internal static unsafe void DestroyBa(ba* feature)
    {
        FeatureDestruct((generic_feature*)feature);
        return;
    }

    /// <summary>
    /// Returns the address of the child list embedded at offset 28 of the host window.
    /// </summary>
    internal static unsafe std.ap* HostWindowGetChildList(WpfHostWindow* window)
    {
        return (std.ap*)((nint)window + 28);
    }

    /// <summary>
    /// Returns the fixed flag value 256 and ignores the window.
    /// </summary>
    internal static unsafe int HostWindowGetFlags(WpfHostWindow* window)
    {
        return 256;
    }

    /// <summary>
    /// The host window reports itself as visible in every case.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HostWindowIsVisible(WpfHostWindow* window)
    {
        return true;
    }

    /// <summary>
    /// Address of the factory embedded at offset 60.
    /// </summary>
    internal static unsafe GmpiDrawing_API.IMpFactory* HostWindowGetFactory(WpfHostWindow* window)
    {
        return (GmpiDrawing_API.IMpFactory*)((nint)window + 60);
    }

    /// <summary>
    /// Address of the patch automator embedded at offset 92.
    /// </summary>
    internal static unsafe GuiPatchAutomator* HostWindowGetPatchAutomator(WpfHostWindow* window)
    {
        return (GuiPatchAutomator*)((nint)window + 92);
    }

    /// <summary>
    /// Writes 7000 by 7000 into result and ignores the available size.
    /// </summary>
    internal static unsafe CSize* HostWindowMeasure(WpfHostWindow* window, CSize* result, CSize available)
    {
        *(int*)result = 7000;
        *(int*)((nint)result + 4) = 7000;
        return result;
    }

    /// <summary>
    /// Expects the pointer 128 bytes into the host window, as createWpfHostWindow returns it. The
    /// handle at offset -96 is read first because detaching takes it out of the MFC wrapper. The
    /// managed Canvas reference is cleared, the window is destroyed through the saved handle, the
    /// field is zeroed, and the visual object is destructed last.
    /// </summary>
    internal static unsafe void HostWindowDestroy(WpfHostWindow* window)
    {
        HWND__* hwnd = (HWND__*)*(int*)((nint)window - 96);
        CWndDetach((CWnd*)((nint)window - 128));
        SetCanvas((gcroot<Canvas>*)((nint)window + 80), null);
        DestroyWindow(hwnd);
        *(int*)((nint)window - 96) = 0;
        VisualObDestruct((CVisualOb*)window);
        return;
    }

    /// <summary>
    /// Copies the second word of the vector, one past its last element, into the result.
    /// </summary>
    internal static unsafe std.hi* VectorEnd(std.vector* vector, std.hi* result)
    {
        *(int*)result = *(int*)((nint)vector + 4);
        return result;
    }

    /// <summary>
    /// Copies the first word, the first element, into the result.
    /// </summary>
    internal static unsafe std.hi* VectorBegin(std.vector* vector, std.hi* result)
    {
        *(int*)result = *(int*)vector;
        return result;
    }

    /// <summary>
    /// Releases the vector's storage through VectorTidy.
    /// </summary>
    internal static unsafe void DestroyVector(std.vector* vector)
    {
        VectorTidy(vector);
        return;
    }

    /// <summary>
    /// Returns the Canvas in the slot, or null when its target has been cleared.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Canvas GetCanvas(gcroot<Canvas>* handle)
    {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        return (Canvas)gcHandle.Target;
    }

    /// <summary>
    /// Replaces the target and keeps the handle; passing null, as HostWindowDestroy does, drops the
    /// reference and keeps the slot allocated.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe gcroot<Canvas>* SetCanvas(gcroot<Canvas>* handle, Canvas t)
    {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Target = t;
        return handle;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot; it must run once for each Alloc call.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeCanvasHandle(gcroot<Canvas>* handle)
    {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
        return;
    }

    /// <summary>
    /// Allocates a handle with a null target and stores it as a 32-bit int. The handle stays
    /// allocated until FreeCanvasHandle frees it.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe gcroot<Canvas>* AllocCanvasHandle(gcroot<Canvas>* handle)
    {
        IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
        *(int*)handle = (int)pointer.ToPointer();
        return handle;
    }

    /// <summary>
    /// Same allocation as AllocCanvasHandle, for the application view model slot.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe gcroot<ApplicationViewModel>* AllocApplicationViewModelHandle(gcroot<ApplicationViewModel>* handle)
    {
        IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
        *(int*)handle = (int)pointer.ToPointer();
        return handle;
    }

    /// <summary>
    /// Same conversion as the other Get helpers, for ContainerViewModel.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ContainerViewModel GetContainerViewModel(gcroot<ContainerViewModel>* handle)
    {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        return (ContainerViewModel)gcHandle.Target;
    }

    /// <summary>
    /// Frees the container view model handle and zeroes the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeContainerViewModelHandle(gcroot<ContainerViewModel>* handle)
    {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
        return;
    }

    /// <summary>
    /// Allocates a null-target handle for a container view model slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe gcroot<ContainerViewModel>* AllocContainerViewModelHandle(gcroot<ContainerViewModel>* handle)
    {
        IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
        *(int*)handle = (int)pointer.ToPointer();
        return handle;
    }

    /// <summary>
    /// Copies the first word of the tree into the result iterator.
    /// </summary>
    internal static unsafe std.hk* TreeBegin(std.tree* tree, std.hk* result)
    {
        *(int*)result = *(int*)tree;
        return result;
    }

    /// <summary>
    /// Same FeatureDestruct cast as DestroyAy.
    /// </summary>
    internal static unsafe void DestroyHx(hx* feature)
    {
        FeatureDestruct((generic_feature*)feature);
        return;
    }

    internal static unsafe void DestroyHo(ho* feature)
    {
        FeatureDestruct((generic_feature*)feature);
        return;
    }

    internal static unsafe void DestroyHr(hr* feature)
    {
        FeatureDestruct((generic_feature*)feature);
        return;
    }

    internal static unsafe void DestroyHz(hz* feature)
    {
        FeatureDestruct((generic_feature*)feature);
        return;
    }

    internal static unsafe void DestroyIu(iu* feature)
    {
        FeatureDestruct((generic_feature*)feature);
        return;
    }

    internal static unsafe void DestroyHn(hn* feature)
    {
        FeatureDestruct((generic_feature*)feature);
        return;
    }

    internal static unsafe void DestroyHq(hq* feature)
    {
        FeatureDestruct((generic_feature*)feature);
        return;
    }

    internal static unsafe void DestroyIt(it* feature)
    {
        FeatureDestruct((generic_feature*)feature);
        return;
    }

    internal static unsafe void DestroyIl(il* feature)
    {
        FeatureDestruct((generic_feature*)feature);
        return;
    }

    internal static unsafe void DestroyIx(ix* feature)
    {
        FeatureDestruct((generic_feature*)feature);
        return;
    }

    internal static unsafe void DestroyIy(iy* feature)
    {
        FeatureDestruct((generic_feature*)feature);
        return;
    }

    internal static unsafe void DestroyIr(ir* feature)
    {
        FeatureDestruct((generic_feature*)feature);
        return;
    }

    /// <summary>
    /// Frees the element block of a vector of 4-byte elements and zeroes first, last and end. The
    /// element count comes from the capacity end at offset 8: first 0x1000 and end 0x1010 give 16
    /// bytes, which is 4 elements. An empty vector, with first 0, is left as it is.
    /// </summary>
    internal static unsafe void VectorTidy(std.vector* vector)
    {
        uint first = (uint)(*(int*)vector);
        if (first != 0u)
        {
            DeallocateArray((void*)first, (uint)((int)((uint)(*(int*)((nint)vector + 8)) - first) >> 2), 4u);
            *(int*)vector = 0;
            *(int*)((nint)vector + 4) = 0;
            *(int*)((nint)vector + 8) = 0;
        }
        return;
    }

    /// <summary>
    /// Frees the node pointer in the first word as one 24-byte element, the same size EraseTree
    /// uses.
    /// </summary>
    internal static unsafe void DeallocateSetNode(std.set* node)
    {
        DeallocateArray((void*)*(int*)node, 1u, 24u);
        return;
    }

    /// <summary>
    /// Frees a subtree without using the stack for both sides. It recurses into the link at offset
    /// 8 and walks the link at offset 0 in a loop, freeing each node as 24 bytes. It stops at a
    /// node whose byte at offset 13 is nonzero, so that node is never freed here.
    /// </summary>
    internal static unsafe void EraseTree(std.tree* tree, std.tree_node* _Rootnode)
    {
        std.tree_node* pNode = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 13) == 0)
        {
            do
            {
                // The next node is read from offset 0 before the current node is freed, so the
                // link is not read from freed memory.
                EraseTree(tree, (std.tree_node*)*(int*)((nint)pNode + 8));
                pNode = (std.tree_node*)*(int*)pNode;
                DeallocateArray((void*)_Rootnode, 1u, 24u);
                _Rootnode = pNode;
            }
            while (*(sbyte*)((nint)pNode + 13) == 0);
        }
        return;
    }

    /// <summary>
    /// Zeroes head and count, then stores the head node from SetBuyHeadNode; _Parg is not read.
    /// </summary>
    internal static unsafe std.set* ConstructSet(std.set* set, std.ca* _Parg)
    {
        *(int*)set = 0;
        *(int*)((nint)set + 4) = 0;
        *(int*)set = (int)SetBuyHeadNode(set);
        return set;
    }

    internal static unsafe void DestroyJd(jd* feature)
    {
        FeatureDestruct((generic_feature*)feature);
        return;
    }

    internal static unsafe void DestroyJb(jb* feature)
    {
        FeatureDestruct((generic_feature*)feature);
        return;
    }

    internal static unsafe void DestroyIz(iz* feature)
    {
        FeatureDestruct((generic_feature*)feature);
        return;
    }

    /// <summary>
    /// Casts the value to az and passes it to bud.
    /// </summary>
    internal static unsafe void DestroyJc(jc* value)
    {
        bud((az*)value);
        return;
    }

    internal static unsafe void DestroyIp(ip* feature)
    {
        FeatureDestruct((generic_feature*)feature);
        return;
    }

    /// <summary>
    /// Copies the pointers in [_First, _Last) to _Dest with memmove, so the ranges may overlap, and
    /// returns one past the last pointer written. Example: three pointers are 12 bytes, so the
    /// result is _Dest + 12. An empty range copies nothing and returns _Dest.
    /// </summary>
    internal static unsafe CVisualOb** CopyPointers(CVisualOb** _First, CVisualOb** _Last, CVisualOb** _Dest)
    {
        uint byteCount = (uint)(int)((nint)_Last - (nint)_First);
        memmove((void*)_Dest, (void*)_First, byteCount);
        return (CVisualOb**)((nint)_Dest + (int)byteCount);
    }

    /// <summary>
    /// Saves whether the module is a DLL and its instance handle, and calls InternalDllMain with 1
    /// when it is a DLL. PostDllMainDestruct reads the same two words to make the matching call
    /// with 0.
    /// </summary>
    internal static unsafe PostDllMain* PostDllMainConstruct(PostDllMain* state)
    {
        *(int*)state = 0;
        *(int*)state = AfxIsModuleDll();
        HINSTANCE__* instance = AfxGetInstanceHandleHelper();
        *(int*)((nint)state + 4) = (int)instance;
        if (*(int*)state != 0)
        {
            InternalDllMain(instance, 1u, null);
        }
        return state;
    }

    /// <summary>
    /// Makes no call when the construct step found the module was not a DLL.
    /// </summary>
    internal static unsafe void PostDllMainDestruct(PostDllMain* state)
    {
        if (*(int*)state != 0)
        {
            InternalDllMain((HINSTANCE__*)*(int*)((nint)state + 4), 0u, null);
        }
        return;
    }

    /// <summary>
    /// Calls RawDllMain with reason 1 and a null instance; it has no matching destruct call here.
    /// </summary>
    internal static unsafe PostRawDllMain* PostRawDllMainConstruct(PostRawDllMain* state)
    {
        RawDllMain(null, 1u, null);
        return state;
    }

    /// <summary>
    /// Calls RawDllMain with 1, then registers RawDllMainDetach so the matching call with 0 happens
    /// at exit.
    /// </summary>
    internal static unsafe void RawDllMainAttach()
    {
        RawDllMain(null, 1u, null);
        _atexit_m((delegate*<void>)&RawDllMainDetach);
        return;
    }

    internal static unsafe void RawDllMainDetach()
    {
        RawDllMain(null, 0u, null);
        return;
    }

    /// <summary>
    /// Wraps a failure that happened during cleanup together with the original load failure; either
    /// exception may be null.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds the handler to the uninitializer, so it runs when the module is unloaded.
    /// </summary>
    internal static void RegisterModuleUninitializer(EventHandler handler)
    {
        CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Rebuilds a Guid from 16 native bytes: a 32-bit value, two 16-bit values and eight single
    /// bytes, matching the Win32 GUID layout.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Guid ToManagedGuid(_GUID* guid)
    {
        return new Guid((uint)(*(int*)guid), *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
    }

    /// <summary>
    /// True only when the recorded reason value is above 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        return __scrt_native_dllmain_reason > 1u;
    }

    /// <summary>
    /// Keeps a boxed int alive for the call and returns 0; the cookie is not read.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe int KeepAliveCallback(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when cal() holds and bir is false, or when cam() holds, biy is false and the native
    /// startup state is still uninitialized.
    /// </summary>
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsNativeInitialization()
    {
        return cal() && !bir || cam() && !biy && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized;
    }

    /// <summary>
    /// Returns the bip flag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool QueryInitializedFlag()
    {
        return bip;
    }

    /// <summary>
    /// The Reset methods put each flag back to its starting value: 0, false or NotStarted.
    /// </summary>
    internal static void ResetInitialized()
    {
        Initialized = 0;
        return;
    }

    internal static void ResetUninitialized()
    {
        Uninitialized = 0;
        return;
    }

    internal static void ResetIsDefaultDomain()
    {
        IsDefaultDomain = false;
        return;
    }

    internal static void ResetInitializedPerAppDomain()
    {
        InitializedPerAppDomain = CrtImplementationDetails.Progress.NotStarted;
        return;
    }

    internal static void ResetInitializedPerProcess()
    {
        InitializedPerProcess = CrtImplementationDetails.Progress.NotStarted;
        return;
    }

    internal static void ResetInitializedVtables()
    {
        InitializedVtables = CrtImplementationDetails.Progress.NotStarted;
        return;
    }

    internal static void ResetInitializedNative()
    {
        InitializedNative = CrtImplementationDetails.Progress.NotStarted;
        return;
    }

    /// <summary>
    /// Sets the failure message first, so if cap throws, Initialize reports this step's message.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* self)
    {
        SetMessageString((gcroot<string>*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        cap();
        return;
    }

    /// <summary>
    /// Updates the failure message, then registers DomainUnload to run on unload.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* self)
    {
        SetMessageString((gcroot<string>*)self, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new EventHandler(DomainUnload));
        return;
    }

    /// <summary>
    /// Runs the per-domain exit callbacks.
    /// </summary>
    [SecurityCritical]
    internal static void RunAppExitCallbacks()
    {
        _app_exit_callback();
        return;
    }

    /// <summary>
    /// Runs the exit callback and clears bir and biy. When biv is set it also runs _cexit, returns
    /// native startup to uninitialized and clears biv. Returns 0.
    /// </summary>
    [SecurityCritical]
    internal static unsafe int NativeExitCallback(void* cookie)
    {
        _exit_callback();
        bir = false;
        if (biv)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            biv = false;
        }
        biy = false;
        return 0;
    }

    /// <summary>
    /// Unload handler that does its work once: Initialized must be nonzero and the exchange must be
    /// the first to set Uninitialized. The domain count is decremented, exit callbacks run, and the
    /// last domain out also tears down the default domain.
    /// </summary>
    [PrePrepareMethod]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void DomainUnload(object sender, EventArgs e)
    {
        if (Initialized != 0 && Interlocked.Exchange(ref Uninitialized, 1) == 0)
        {
            // The last-domain test is taken before the callbacks run, so the decision does not
            // depend on what they do.
            bool lastDomain = Interlocked.Decrement(ref InitializedDomainCount) == 0;
            RunAppExitCallbacks();
            if (lastDomain)
            {
                UninitializeDefaultDomain();
            }
        }
        return;
    }

    /// <summary>
    /// Undoes a partial Initialize the same way DomainUnload does. If that undo throws, the new
    /// failure is rethrown together with the original one in a nested load exception.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void Cleanup(CrtImplementationDetails.LanguageSupport* self, Exception innerException)
    {
        try
        {
            bool lastDomain = Interlocked.Decrement(ref InitializedDomainCount) == 0;
            RunAppExitCallbacks();
            if (lastDomain)
            {
                UninitializeDefaultDomain();
            }
        }
        catch (Exception nestedException)
        {
            ThrowNestedModuleLoadException(innerException, nestedException);
        }
        catch
        {
            ThrowNestedModuleLoadException(innerException, null);
        }
        return;
    }

    /// <summary>
    /// Allocates the message-string handle at the start of the support object;
    /// LanguageSupportDestruct frees it.
    /// </summary>
    [SecurityCritical]
    internal static unsafe CrtImplementationDetails.LanguageSupport* LanguageSupportConstruct(CrtImplementationDetails.LanguageSupport* self)
    {
        AllocMessageHandle((gcroot<string>*)self);
        return self;
    }

    [SecurityCritical]
    internal static unsafe void LanguageSupportDestruct(CrtImplementationDetails.LanguageSupport* self)
    {
        FreeMessageHandle((gcroot<string>*)self);
        return;
    }

    /// <summary>
    /// Counts this domain, then runs setup through cbd. If setup throws, the count is undone only
    /// if it was taken, and a load exception is thrown with whichever message the last step set.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void Initialize(CrtImplementationDetails.LanguageSupport* self)
    {
        bool counted = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // Default message, replaced by the setup steps as they run, so the reported text names
            // the step that failed.
            SetMessageString((gcroot<string>*)self, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // The increment runs inside an empty try's finally under constrained regions, so
                // it cannot be cut off halfway and counted is true exactly when it ran.
                Interlocked.Increment(ref InitializedDomainCount);
                counted = true;
            }
            cbd(self);
        }
        catch (Exception ex)
        {
            // Cleanup runs only when the count was taken, so a failure before the increment does
            // not decrement it.
            if (counted)
            {
                Cleanup(self, ex);
            }
            ThrowModuleLoadException(GetMessageString((gcroot<string>*)self), ex);
        }
        catch
        {
            if (counted)
            {
                Cleanup(self, null);
            }
            ThrowModuleLoadException(GetMessageString((gcroot<string>*)self), null);
        }
        return;
    }

    /// <summary>
    /// Reads the current failure message from the handle at the start of the support object.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe string GetMessageString(gcroot<string>* handle)
    {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        return (string)gcHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe gcroot<string>* SetMessageString(gcroot<string>* handle, string t)
    {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Target = t;
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeMessageHandle(gcroot<string>* handle)
    {
        IntPtr pointer = new IntPtr(*(int*)handle);
        GCHandle gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
        return;
    }

    /// <summary>
    /// Allocates a handle with a null target and stores it as a 32-bit int in the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe gcroot<string>* AllocMessageHandle(gcroot<string>* handle)
    {
        IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
        *(int*)handle = (int)pointer.ToPointer();
        return handle;
    }

    /// <summary>
    /// Returns the stored handle boxed as a GCHandle, or null when no lock handle is set.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ValueType GetLockHandle()
    {
        if (lockHandle != null)
        {
            IntPtr pointer = new IntPtr(lockHandle);
            return (ValueType)GCHandle.FromIntPtr(pointer);
        }
        return null;
    }

    /// <summary>
    /// Clears the raw handle field before StoreLockObject stores the new object.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void SetLockObject(object value)
    {
        lockHandle = null;
        StoreLockObject(value);
        return;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLockInitialized()
    {
        return GetLockObject() != null;
    }

    /// <summary>
    /// Creates the lock object on first use and resets the count to 0, so the first reference
    /// leaves it at 1.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void AddLockRef()
    {
        if (!IsLockInitialized())
        {
            SetLockObject(new object());
            lockRefCount = 0;
        }
        lockRefCount = lockRefCount + 1;
        return;
    }

    /// <summary>
    /// Frees the lock handle when the last reference is removed.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void RemoveLockRef()
    {
        lockRefCount = lockRefCount - 1;
        if (lockRefCount == 0)
        {
            FreeLockHandle();
        }
        return;
    }

    /// <summary>
    /// Blocks on the shared lock object; the lock must exist first, which TryEnterLock checks.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void EnterLock()
    {
        Monitor.Enter(GetLockObject());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitLock()
    {
        Monitor.Exit(GetLockObject());
    }

    /// <summary>
    /// Enters the lock if it exists and reports whether it did; with no lock it returns false and
    /// does not block.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        bool pResult = false;
        if (IsLockInitialized())
        {
            EnterLock();
            pResult = true;
        }
        return pResult;
    }

    /// <summary>
    /// Leaves the lock if it exists and reports whether it did.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        bool pResult = false;
        if (IsLockInitialized())
        {
            ExitLock();
            pResult = true;
        }
        return pResult;
    }

    /// <summary>
    /// Adds a reference, creating the lock if needed, then reports whether the lock exists.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool InitializeLock()
    {
        AddLockRef();
        return IsLockInitialized();
    }

    /// <summary>
    /// Drops one reference; the lock is freed when none remain.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseLock()
    {
        RemoveLockRef();
    }

    /// <summary>
    /// Appends func to an exit list whose begin and end are stored encoded. Returns 0 on success
    /// and -1 for a null func, a missing lock or an allocation failure. The list grows when full,
    /// and the new pointers are encoded back under the lock.
    /// </summary>
    [SecurityCritical]
    internal static unsafe int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
    {
        delegate*<void> added = null;
        if (func == null)
        {
            return -1;
        }
        if (TryEnterLock())
        {
            try
            {
                try
                {
                    // Decoded copies are used from here on; the stored values change only after
                    // the append succeeds.
                    delegate*<void>* begin = (delegate*<void>*)DecodePointer((void*)*__ponexitbegin_e);
                    delegate*<void>* end = (delegate*<void>*)DecodePointer((void*)*__ponexitend_e);
                    int usedBytes = (int)((nint)end - (nint)begin);
                    // Full test in entries: with capacity 32 and 31 used, 31 < 31 is false and the
                    // entry fits; with 32 used, 31 < 32 triggers growth.
                    if ((uint)(*(int*)__pexit_list_size - 1) < ((uint)usedBytes >> 2))
                    {
                        try
                        {
                            uint growth;
                            uint listBytes = (uint)(*(int*)__pexit_list_size * 4);
                            // Grows by the current byte size, capped at 2048 bytes. Example: 32
                            // entries is 128 bytes, so the block becomes 256 bytes; at 1024
                            // entries, 4096 bytes grows by 2048 to 6144.
                            if (listBytes < 2048u)
                            {
                                growth = listBytes;
                            }
                            else
                            {
                                growth = 2048u;
                            }
                            IntPtr newSize = new IntPtr((int)(listBytes + growth));
                            IntPtr oldBlock = new IntPtr((void*)begin);
                            IntPtr newBlock = Marshal.ReAllocHGlobal(oldBlock, newSize);
                            end = (delegate*<void>*)((nint)newBlock.ToPointer() + usedBytes);
                            begin = (delegate*<void>*)newBlock.ToPointer();
                            uint listSize = (uint)(*(int*)__pexit_list_size);
                            uint increment;
                            // Entry capacity grows by the same step in entries, capped at 512,
                            // since 512 four-byte entries are 2048 bytes: 32 becomes 64.
                            if (512u < listSize)
                            {
                                increment = 512u;
                            }
                            else
                            {
                                increment = listSize;
                            }
                            *(int*)__pexit_list_size = (int)(listSize + increment);
                        }
                        catch (OutOfMemoryException)
                        {
                            // If the large grow fails, this tries room for only 4 more entries, 16
                            // bytes, and moves end by the same distance the block moved.
                            IntPtr newSize = new IntPtr(*(int*)__pexit_list_size * 4 + 16);
                            IntPtr oldBlock = new IntPtr((void*)begin);
                            IntPtr newBlock = Marshal.ReAllocHGlobal(oldBlock, newSize);
                            end = (delegate*<void>*)((nint)newBlock.ToPointer() - (nint)begin + (nint)end);
                            begin = (delegate*<void>*)newBlock.ToPointer();
                            *(int*)__pexit_list_size = *(int*)__pexit_list_size + 4;
                        }
                    }
                    *(int*)end = (int)(nint)func;
                    // Moves end past the new entry before both pointers are encoded and stored.
                    end = (delegate*<void>*)((nint)end + 4);
                    // Records success; if an OutOfMemoryException is swallowed before this point,
                    // added stays null and -1 is returned.
                    added = func;
                    *__ponexitbegin_e = (delegate*<void>*)EncodePointer((void*)begin);
                    *__ponexitend_e = (delegate*<void>*)EncodePointer((void*)end);
                }
                catch (OutOfMemoryException)
                {
                }
            }
            finally
            {
                // Leaves the lock on every path, including after a swallowed allocation failure.
                TryExitLock();
            }
            if (added != null)
            {
                return 0;
            }
        }
        return -1;
    }

    /// <summary>
    /// Sets up the managed exit list as an empty 128-byte block of 32 entries, with begin and end
    /// encoded and equal. Returns 1 when the lock exists and 0 when it does not.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_m()
    {
        int num = 0;
        if (InitializeLock())
        {
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            __onexitbegin_m = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32u;
            num = 1;
        }
        return num;
    }

    /// <summary>
    /// Same setup for the per-app-domain list, but it returns 1 even when the lock could not be
    /// created.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_app_domain()
    {
        if (InitializeLock())
        {
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    /// <summary>
    /// Gets the module handle through the ThisModule type, so the call works without an instance.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the pointer value as a metadata token, resolves it in this module to a method handle,
    /// and returns that method's callable entry address.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        ModuleHandle moduleHandle = GetThisModuleHandle();
        RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
        IntPtr intPtr = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>)intPtr.ToPointer();
    }
}
