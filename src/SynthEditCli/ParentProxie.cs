using System;
using System.Runtime.InteropServices;

public struct NativeGuiModule { }

/// <summary>
/// The window that stands in for the editor's view around a module's legacy GUI inside a GuiModuleHwndHost:
/// a CWnd at +0 whose m_hWnd (+32) is the WindowID, a CWndOb at +128 that Module1's Proxie* functions get,
/// with the gcroot to its GuiModuleHwndHost at +128+68 and the module's ITopView* at +128+76.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 216)]
public unsafe struct ParentProxie
{
    [FieldOffset(32)] public void* WindowID;
    [FieldOffset(196)] IntPtr host_;
    [FieldOffset(204)] ITopView* topView_;

    public static ParentProxie* Create(GuiModuleHwndHost host, ITopView* topView, void* parent)
    {
        ParentProxie* proxie = (ParentProxie*)Marshal.AllocHGlobal(sizeof(ParentProxie));
        *proxie = default(ParentProxie);
        proxie->host_ = GCHandle.ToIntPtr(GCHandle.Alloc(host));
        proxie->topView_ = topView;
        proxie->WindowID = MainWnd.CreateWindowExW_Fn(parent);
        return proxie;
    }

    public static void Destroy(ParentProxie* proxie)
    {
        MainWnd.DestroyWindow_Fn(proxie->WindowID);
        GCHandle.FromIntPtr(proxie->host_).Free();
        Marshal.FreeHGlobal((IntPtr)proxie);
    }
}

/// <summary>
/// The windowless stand-in for the editor's view around a module whose legacy GUI shows nothing
/// (GuiModuleNonVisibile): the module's ITopView* lies at +80, where Module1.NonVisibleGetTopView reads it.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 88)]
public unsafe struct ParentProxieNonVisible
{
    [FieldOffset(80)] ITopView* topView_;

    public static ParentProxieNonVisible* Create(ITopView* topView)
    {
        ParentProxieNonVisible* proxie = (ParentProxieNonVisible*)Marshal.AllocHGlobal(sizeof(ParentProxieNonVisible));
        *proxie = default(ParentProxieNonVisible);
        proxie->topView_ = topView;
        return proxie;
    }

    public static void Destroy(ParentProxieNonVisible* proxie)
    {
        Marshal.FreeHGlobal((IntPtr)proxie);
    }
}

public static unsafe class WpfGui
{
    // A module's legacy GUI shows while its proxie's window exists.
    public static bool Visible_Fn(ParentProxie* proxie)
    {
        return proxie != null && MainWnd.IsWindow_Fn(proxie->WindowID);
    }
}
