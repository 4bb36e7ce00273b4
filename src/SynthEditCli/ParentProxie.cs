using System.Runtime.InteropServices;

public struct NativeGuiModule { }

[StructLayout(LayoutKind.Explicit, Size = 216)]
public struct ParentProxie { }

[StructLayout(LayoutKind.Explicit, Size = 88)]
public struct ParentProxieNonVisible { }

public static unsafe class WpfGui
{
    public static bool Visible_Fn(ParentProxie* proxie)
    {
        throw new System.NotImplementedException();
    }
}
