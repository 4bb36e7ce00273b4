using System;
using System.Runtime.InteropServices;

/// <summary>
/// The native view window of a container (264 bytes, as Module1.createWpfHostWindow allocates it): a CWnd
/// at +0 whose m_hWnd (+32) is the WindowID, a CVisualOb at +128 that Module1's HostWindow* functions
/// get, with the gcroot to its Canvas at +128+80. It holds the container's and the app's view models.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 264)]
public unsafe struct WpfHostWindow
{
    [FieldOffset(32)] public void* WindowID;
    [FieldOffset(208)] IntPtr canvas_;
    [FieldOffset(232)] IntPtr container__;
    [FieldOffset(240)] IntPtr appModel__;
    [FieldOffset(248)] public CVisualObWpfView view_;

    public ContainerViewModel container_
    {
        // Reading before the setter has run throws, since a zero slot holds no GCHandle.
        get { return (ContainerViewModel)GCHandle.FromIntPtr(container__).Target; }
        set { SetRoot(ref container__, value); }
    }

    public ApplicationViewModel appModel_
    {
        get { return (ApplicationViewModel)GCHandle.FromIntPtr(appModel__).Target; }
        set { SetRoot(ref appModel__, value); }
    }

    static void SetRoot(ref IntPtr slot, object value)
    {
        // The old handle is freed before the new one is allocated, so reassigning does not leak a
        // handle. The native struct is invisible to the GC, so these handles alone keep the view
        // models alive.
        if (slot != IntPtr.Zero)
            GCHandle.FromIntPtr(slot).Free();
        slot = GCHandle.ToIntPtr(GCHandle.Alloc(value));
    }

    // The window's canvas follows its container: a child that leaves takes its elements with it.
    public void OnNotifyViews(object sender, EventArgs e)
    {
        // Until a canvas handle is stored, notifications are ignored.
        if (canvas_ != IntPtr.Zero)
            RemoveChildElements(GCHandle.FromIntPtr(canvas_).Target, e as DocObEventArgs);
    }

    static void RemoveChildElements(object canvas, DocObEventArgs e)
    {
        // Only the removal of a sub-container matters. Other events, and arguments that are not
        // DocObEventArgs, are ignored.
        if (e == null || e.action_ != DocObEventType.DOE_REMOVING_SUB_CONT)
            return;

        System.Windows.Controls.UIElementCollection children = ((System.Windows.Controls.Canvas)canvas).Children;
        // The loop runs backwards so that RemoveAt does not shift elements not yet visited. Every
        // child must be a FrameworkElement, or the cast throws.
        for (int i = children.Count - 1; i >= 0; --i)
        {
            if (((System.Windows.FrameworkElement)children[i]).DataContext == e.obj_)
                children.RemoveAt(i);
        }
    }

    // The frame that shows the view: its window is the view window's parent.
    public static IFrameWnd* VisualObWpfView_GetFrameWnd_Fn(CVisualObWpfView* view)
    {
        // The view's window is parented by the frame's window, and this maps that parent back to
        // its frame.
        return MainWnd.GetFrame_Fn(MainWnd.GetParent_Fn(view->WindowID));
    }

    // The view a frame shows: the view of its first child window, as MFC's frame finds its pane.
    public static CVisualObWpfView* GetVisualObWpfView_Fn(IFrameWnd* frame)
    {
        NativeWindowHandle* pane = MainWnd.GetWindow_Fn(frame->WindowID, MainWnd.GW_CHILD);
        // A frame with no child window has no view and gives null.
        return pane == null ? null : MainWnd.GetView_Fn(pane);
    }
}

public static unsafe class SafeNativeMethods
{
    public static void WpfHostWindow_OnNotfy(WpfHostWindow* window, object sender, EventArgs e)
    {
        window->OnNotifyViews(sender, e);
    }
}
