using System;

public partial class ApplicationViewModel
{
    public ApplicationViewModel(IMainWindow mainWindow)
    {
        mainWindow_ = mainWindow;
        views_ = new System.Collections.Generic.List<System.IntPtr>();
    }

    /// <summary>
    /// Reads through MfcApp, so MfcApp must be set before this or anything that calls Document()
    /// runs.
    /// </summary>
    public unsafe CSynthEditDoc* Document()
    {
        return MfcApp->document_;
    }

    public unsafe void AppPropertyChanged(std.wstring* propertyName)
    {
        NotifyPropertyChanged(propertyName->ToString());
    }

    // Brings the object's open view to the front, else has the engine make a frame for it and hands that to the shell.
    public unsafe void OpenView(CDocOb* p_object, int view_flag, std.wstring* p_title, int p_window_icon)
    {
        if (mainWindow_.ViewToFront(p_object->handle_, view_flag))
            return;

        void* frame = MainWnd.CreateMDIChild_Fn(p_title->ToString(), p_window_icon);
        int* rect = stackalloc int[4];
        MainWnd.GetWindowRect_Fn(frame, rect);
        // The four ints come back left, top, right, bottom, as GetDefaultSize reads them; AddView
        // receives them reordered as top, left, bottom, right.
        mainWindow_.AddView((IntPtr)frame, rect[1], rect[0], rect[3], rect[2]);
    }
}
