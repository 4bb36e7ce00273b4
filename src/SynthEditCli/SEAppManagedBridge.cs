using System.Runtime.InteropServices;

/// <summary>
/// The native editor's link to the ApplicationViewModel (its ISEAppManaged): a vtable pointer at +0 and
/// the gcroot to the view model at +4, which Module1's Alloc/SetApplicationViewModel fill and its
/// Bridge* functions read.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
public struct SEAppManagedBridge
{
}
