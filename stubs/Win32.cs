// Stand-in for the Win32 window manager and the MFC frames of the native editor, which do not exist
// here: windows are handles with a parent, kept in z-order (topmost first), and a frame or view object
// per window that asks for one. Only what this assembly calls, with the Win32 constant values.
using System;
using System.Collections.Generic;

public struct NativeWindowHandle { }

public unsafe struct IFrameWnd
{
    public void* WindowID;
}

public unsafe struct CVisualObWpfView
{
    public void* WindowID;
}

public static unsafe class MainWnd
{
    public const uint GW_HWNDNEXT = 2;
    public const uint GW_CHILD = 5;
    public const int WM_DESTROY = 0x0002;
    public const int WM_CLOSE = 0x0010;
    public const int WM_PARENTNOTIFY = 0x0210;

    static readonly List<IntPtr> zOrder_ = new List<IntPtr>();
    static readonly Dictionary<IntPtr, IntPtr> parents_ = new Dictionary<IntPtr, IntPtr>();
    static readonly Dictionary<IntPtr, IntPtr> frames_ = new Dictionary<IntPtr, IntPtr>();
    static IntPtr focus_;
    static int lastHandle_ = 0x1000;

    // A new window goes on top of its siblings.
    public static void* CreateWindowExW_Fn(void* parent)
    {
        IntPtr hwnd = (IntPtr)(lastHandle_ += 4);
        parents_.Add(hwnd, (IntPtr)parent);
        zOrder_.Insert(0, hwnd);
        return (void*)hwnd;
    }

    public static NativeWindowHandle* GetWindow_Fn(void* hwnd, uint cmd)
    {
        int start = 0;
        IntPtr parent = (IntPtr)hwnd;
        if (cmd == GW_HWNDNEXT)
        {
            start = zOrder_.IndexOf((IntPtr)hwnd) + 1;
            parent = parents_[(IntPtr)hwnd];
        }
        for (int i = start; i < zOrder_.Count; i++)
        {
            if (parents_[zOrder_[i]] == parent)
                return (NativeWindowHandle*)zOrder_[i];
        }
        return null;
    }

    public static void* GetParent_Fn(void* hwnd)
    {
        return (void*)parents_[(IntPtr)hwnd];
    }

    public static IFrameWnd* GetFrame_Fn(void* hwnd)
    {
        IntPtr frame;
        if (!frames_.TryGetValue((IntPtr)hwnd, out frame))
        {
            frame = (IntPtr)EngineMemory.New<IFrameWnd>();
            ((IFrameWnd*)frame)->WindowID = hwnd;
            frames_.Add((IntPtr)hwnd, frame);
        }
        return (IFrameWnd*)frame;
    }

    // Moves the window behind 'after', or to the top when 'after' is null; flags keep position and size.
    public static void SetWindowPos_Fn(void* hwnd, void* after, int x, int y, int cx, int cy, uint flags)
    {
        zOrder_.Remove((IntPtr)hwnd);
        zOrder_.Insert(after == null ? 0 : zOrder_.IndexOf((IntPtr)after) + 1, (IntPtr)hwnd);
    }

    public static void SetFocus_Fn(void* hwnd)
    {
        focus_ = (IntPtr)hwnd;
    }

    // Destroys the window and its children.
    public static void DestroyWindow_Fn(void* hwnd)
    {
        NativeWindowHandle* child;
        while ((child = GetWindow_Fn(hwnd, GW_CHILD)) != null)
            DestroyWindow_Fn(child);
        zOrder_.Remove((IntPtr)hwnd);
        parents_.Remove((IntPtr)hwnd);
        if (focus_ == (IntPtr)hwnd)
            focus_ = IntPtr.Zero;
    }

    // The default window procedure: WM_CLOSE destroys the window.
    public static void SendMessageW_Fn(void* hwnd, uint msg, uint wParam, void* lParam)
    {
        if (msg == WM_CLOSE)
            DestroyWindow_Fn(hwnd);
    }
}

namespace SynthEdit.Win32
{
    public static class WindowMessages
    {
        public const uint SWP_NOSIZE = 0x0001;
        public const uint SWP_NOMOVE = 0x0002;
    }
}
