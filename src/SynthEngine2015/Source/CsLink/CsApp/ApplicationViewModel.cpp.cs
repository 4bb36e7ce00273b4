using System;

public partial class ApplicationViewModel
{
    public ApplicationViewModel(IMainWindow mainWindow)
    {
        mainWindow_ = mainWindow;
        views_ = new System.Collections.Generic.List<System.IntPtr>();
    }

    public unsafe CSynthEditDoc* Document()
    {
        return MfcApp->document_;
    }

    public unsafe void AppPropertyChanged(std.an* propertyName)
    {
        NotifyPropertyChanged(propertyName->ToString());
    }

    public unsafe void OpenView(CDocOb* p_object, int view_flag, std.an* p_title, int p_window_icon)
    {
        throw new System.NotImplementedException();
    }
}
