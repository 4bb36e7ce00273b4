/*
 * Four-byte layout of a native value whose copying and releasing are handed to the native copy
 * constructor and destructor rather than done in managed code.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct NativeValue
{
   [SpecialName]
   public static unsafe void CopyFrom(NativeValue* target, NativeValue* source)
   {
      Module1.NativeValue_CopyConstructorNoInline(target, source);
   }

   [SpecialName]
   public static unsafe void ReleaseValue(NativeValue* value)
   {
      Module1.NativeValue_DestructorNoInline(value);
   }

}
