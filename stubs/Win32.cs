// Stand-in for the Win32 window manager and the MFC frames of the native editor, which do not exist
// here: windows are handles with a parent, kept in z-order (topmost first), with a rectangle in their
// parent, and a frame or view object per window that asks for one; the MDI client that document frames
// are made in; the items added to context menus. Only what this assembly calls, with the Win32 constant values.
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
    static readonly Dictionary<IntPtr, IntPtr> views_ = new Dictionary<IntPtr, IntPtr>();
    static readonly Dictionary<IntPtr, int[]> rects_ = new Dictionary<IntPtr, int[]>();
    static readonly Dictionary<IntPtr, List<KeyValuePair<uint, string>>> menus_ = new Dictionary<IntPtr, List<KeyValuePair<uint, string>>>();
    static IntPtr mdiClient_;
    static IntPtr focus_;
    static int lastHandle_ = 0x1000;

    // How far each new MDI child is cascaded from the one before (a caption's height).
    const int CascadeStep = 24;

    // A new window goes on top of its siblings.
    public static void* CreateWindowExW_Fn(void* parent)
    {
        IntPtr hwnd = (IntPtr)(lastHandle_ += 4);
        parents_.Add(hwnd, (IntPtr)parent);
        zOrder_.Insert(0, hwnd);
        return (void*)hwnd;
    }

    // The document area: the MDI client window that document frames are made in.
    public static void* CreateMDIClient_Fn(void* parent)
    {
        void* hwnd = CreateWindowExW_Fn(parent);
        mdiClient_ = (IntPtr)hwnd;
        return hwnd;
    }

    // A document frame in the MDI client (its caption, title and icon, is drawn by MFC): as Windows places an MDI child at its
    // default position, cascaded below the frames already there, at three quarters of the client's size.
    public static void* CreateMDIChild_Fn(string title, int icon)
    {
        int offset = 0;
        foreach (KeyValuePair<IntPtr, IntPtr> w in parents_)
        {
            if (w.Value == mdiClient_)
                offset += CascadeStep;
        }

        int* client = stackalloc int[4];
        GetWindowRect_Fn((void*)mdiClient_, client);

        void* frame = CreateWindowExW_Fn((void*)mdiClient_);
        rects_[(IntPtr)frame] = new int[] { offset, offset,
            offset + (client[2] - client[0]) * 3 / 4, offset + (client[3] - client[1]) * 3 / 4 };
        return frame;
    }

    public static bool IsWindow_Fn(void* hwnd)
    {
        return parents_.ContainsKey((IntPtr)hwnd);
    }

    // The window's rectangle in its parent (left, top, right, bottom); empty until it is placed.
    public static void GetWindowRect_Fn(void* hwnd, int* rect)
    {
        int[] r;
        if (!rects_.TryGetValue((IntPtr)hwnd, out r))
            r = new int[4];
        for (int i = 0; i < 4; i++)
            rect[i] = r[i];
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

    // The view object of a window, as MFC maps a handle to its CWnd.
    public static CVisualObWpfView* GetView_Fn(void* hwnd)
    {
        IntPtr view;
        if (!views_.TryGetValue((IntPtr)hwnd, out view))
        {
            view = (IntPtr)EngineMemory.New<CVisualObWpfView>();
            ((CVisualObWpfView*)view)->WindowID = hwnd;
            views_.Add((IntPtr)hwnd, view);
        }
        return (CVisualObWpfView*)view;
    }

    // Moves the window behind 'after', or to the top when 'after' is null, to (x, y) and sizes it cx by cy;
    // flags keep position and size.
    public static void SetWindowPos_Fn(void* hwnd, void* after, int x, int y, int cx, int cy, uint flags)
    {
        zOrder_.Remove((IntPtr)hwnd);
        zOrder_.Insert(after == null ? 0 : zOrder_.IndexOf((IntPtr)after) + 1, (IntPtr)hwnd);

        int[] r;
        if (!rects_.TryGetValue((IntPtr)hwnd, out r))
            rects_.Add((IntPtr)hwnd, r = new int[4]);
        if ((flags & SynthEdit.Win32.WindowMessages.SWP_NOMOVE) == 0)
        {
            r[2] += x - r[0];
            r[3] += y - r[1];
            r[0] = x;
            r[1] = y;
        }
        if ((flags & SynthEdit.Win32.WindowMessages.SWP_NOSIZE) == 0)
        {
            r[2] = r[0] + cx;
            r[3] = r[1] + cy;
        }
    }

    // Adds a command to a context menu that is being built.
    public static void AppendMenuW_Fn(IContextMenuBuilder* menu, uint id, string text)
    {
        List<KeyValuePair<uint, string>> items;
        if (!menus_.TryGetValue((IntPtr)menu, out items))
            menus_.Add((IntPtr)menu, items = new List<KeyValuePair<uint, string>>());
        items.Add(new KeyValuePair<uint, string>(id, text));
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
        rects_.Remove((IntPtr)hwnd);
        if (focus_ == (IntPtr)hwnd)
            focus_ = IntPtr.Zero;
        if (mdiClient_ == (IntPtr)hwnd)
            mdiClient_ = IntPtr.Zero;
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
