/*
 * Forty-byte layout of a native memory block; releasing it passes the pointer to the native block
 * destructor.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeStorage
{
	
	[SpecialName]
	public unsafe static void ReleaseStorage(NativeStorage* storage)
	{
		Module1.NativeMemoryBlock_Destructor((NativeMemoryBlock*)storage);
	}

}
