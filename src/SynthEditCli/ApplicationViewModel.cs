/*
 * Connects the native application and document to WPF views, passing notifications outward as .NET
 * events and as direct calls on registered native host windows. Most methods either raise one of
 * the events or forward a call through the MfcApp pointer or the main window. The document's
 * top-level container view model is rebuilt in OnOpenDocument and disposed in OnDeleteDocument.
 * The views_ list shares raw host-window pointers between RegisterView, UnRegisterView and
 * NotifyViews.
 */
using System;
using System.Windows;

public class ModuleEventArgs : EventArgs
{
    public ModuleEventArgs(int p_handle, string p_module_id)
    {
        handle = p_handle;
        moduleId = p_module_id;
    }

    public int handle;
    public string moduleId;
}

public class MessageBoxEventArgs : EventArgs
{
    public MessageBoxEventArgs(string t, int f)
    {
        text = t;
        flags = f;
    }

    public string text;
    public int flags;
}

public partial class ApplicationViewModel : NotifiableManaged, System.ComponentModel.INotifyPropertyChanged  {

    public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected virtual void raise_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
        if (handler != null)
            handler(sender, e);
    }

    public void NotifyPropertyChanged(string info)
    {
        raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
    }

    public event EventHandler DoRefreshModuleBrowserEvent;
    protected void raise_DoRefreshModuleBrowserEvent(object sender, EventArgs e)
    {
        EventHandler handler = DoRefreshModuleBrowserEvent;
        
        if (handler != null)
            handler(sender, e);
    }

    /// <summary>
    /// Raises DoRefreshModuleBrowserEvent with this object as sender and empty arguments; nothing
    /// happens when no handler is attached.
    /// </summary>
    public void RefreshModuleBrowser()
    {
        EventArgs e = System.EventArgs.Empty;

        EventHandler handler = DoRefreshModuleBrowserEvent;
        if (handler != null)
            handler(this, e);
    }

    public event MessageBoxEventHandler DoDeferredMessageBox;
    protected void raise_DoDeferredMessageBox(object sender, MessageBoxEventArgs e)
    {
        MessageBoxEventHandler handler = DoDeferredMessageBox;

        if (handler != null)
            handler(sender, e);
    }

    /// <summary>
    /// Wraps the text and flags in MessageBoxEventArgs and hands them to DoDeferredMessageBox
    /// subscribers, which decide when and how to show them; with no subscriber the message is
    /// dropped.
    /// </summary>
    public void DeferredMessageBox(String msg, int flags)
    {
        MessageBoxEventArgs e = new MessageBoxEventArgs(msg, flags);

        MessageBoxEventHandler handler = DoDeferredMessageBox;
        if (handler != null)
            handler(this, e);
    }

    public event EventHandler DoReplaceModuleEvent;
    protected void raise_DoReplaceModuleEvent(object sender, EventArgs e)
    {
        EventHandler handler = DoReplaceModuleEvent;
        if (handler != null)
            handler(sender, e);
    }
    
    public event EventHandler DoUpdatePresetBrowserEvent;
    protected void raise_DoUpdatePresetBrowserEvent(object sender, EventArgs e)
    {
        EventHandler handler = DoUpdatePresetBrowserEvent;
        if (handler != null)
            handler(sender, e);
    }

    public event EventHandler DoNotifyViewsEvent;
    protected void raise_DoNotifyViewsEvent(object sender, EventArgs e)
    {
        EventHandler handler = DoNotifyViewsEvent;
        if (handler != null)
            handler(sender, e);
    }

    /// <summary>
    /// Empty here, so a call has no effect unless a subclass overrides it.
    /// </summary>
    public virtual unsafe void AttachContainerModel(CContainer* container)
    {
    }

    public unsafe virtual void AssociateWpfHostWindow(CContainer* container, WpfHostWindow* hw)
    {
        // Finds the view model for the native container among the main container's children;
        // mainContainer_ must already be built by OnOpenDocument, and the result is null when the
        // match is not a ContainerViewModel.
        ContainerViewModel cont = mainContainer_.ChildFromDocOb((CDocOb*)container) as ContainerViewModel;

        hw->container_ = cont;
        hw->appModel_ = this;
    }

    /// <summary>
    /// Any previous container view model is disposed before it is replaced, so it stops tracking
    /// the old document's objects.
    /// </summary>
    public unsafe void OnOpenDocument()
    {
        if (mainContainer_ != null)
            mainContainer_.Dispose();

        mainContainer_ = new ContainerViewModel(Document()->handle_);

        // Raising "Title" makes bound views read the Title property again for the newly opened
        // document.
        string p = "Title";
        raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(p));
    }

    public unsafe virtual HWND__* MainWindowhandle()
    {
        return (HWND__*)mainWindow_.MainWindowHandle().ToPointer();
    }

    public virtual int GetApproximateModuleFillColor()
    {
        return mainWindow_.GetApproximateModuleFillColor();
    }

    unsafe public bool isStoreApp() { return MfcApp->isStoreApp_; }

    // Invokers for INotifiable; 
    public unsafe void NotifyAllViewsWpf(void* pSender, int lHint, void* pHint)
    {
        // pSender is not used: lHint becomes the event's action_, pHint its hint_, and obj_ is
        // null.
        NotifyViews(new DocObEventArgs(lHint, null, (System.IntPtr)pHint));
    }

    public virtual void CloseAllViews() { mainWindow_.CloseAllViews(); }

    /// <summary>
    /// Views are stored as raw pointers, so every registered window must be removed with
    /// UnRegisterView before it is destroyed, or NotifyViews will call into freed memory.
    /// </summary>
    public unsafe void RegisterView(WpfHostWindow* view) { views_.Add((System.IntPtr)view); }
    public unsafe void UnRegisterView(WpfHostWindow* view) { views_.Remove((System.IntPtr)view); }

    /// <summary>
    /// Managed subscribers are notified first, then each registered native host window in
    /// registration order.
    /// </summary>
    public unsafe void NotifyViews(EventArgs e)
    {
        EventHandler handler = DoNotifyViewsEvent;
        if (handler != null)
            handler(this, e);

        // A handler that registers or unregisters a view during this loop changes views_ while it
        // is being enumerated, which makes List<T> throw InvalidOperationException.
        foreach (System.IntPtr view in views_)
        {
            WpfHostWindow* win = (WpfHostWindow*)view.ToPointer();
            win->OnNotifyViews(this, e);
        }
	}

    /// <summary>
    /// "Title" is raised before the container is disposed, so handlers still see the old container
    /// while they refresh.
    /// </summary>
    public void OnDeleteDocument()
    {
        string p = "Title";
        raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(p));

        if (mainContainer_ != null)
        {
            mainContainer_.Dispose();
            mainContainer_ = null;
        }
    }

    public unsafe void EditPreferences()
    {
        MfcApp->editPreferences(0);
    }

    public unsafe void DisplayPrivacyPolicy()
    {
        MfcApp->displayPrivacyPolicy();
    }

    public unsafe bool EngineRunning
    {
        get { return MfcApp->engineIsRunning(); }
    }

    /// <summary>
    /// The getter asks the native command history each time; the setter ignores assigned values.
    /// </summary>
    public unsafe bool CanUndo
    {
        get { return MfcApp->getCommands()->CanUndo(); }
        set { }
    }

    public unsafe bool CanRedo
    {
        get { return MfcApp->getCommands()->CanRedo(); }
        set { }
    }

    public string Title
    {
        // Returns an empty string when no document is open.
        get { unsafe { return Document() == null ? "" : Document()->GetTitle(); } }
        set {}
    }

    public unsafe void SetSnapEnabled(bool e)
    {
        MfcApp->snapEnabled_ = e;
    }

    public IMainWindow MainWindow()
    {
        return mainWindow_;
    }

    /// <summary>
    /// Native application object; every method that dereferences it needs it to be set first.
    /// </summary>
    public unsafe CSynthEditApp* MfcApp;
    private unsafe SEAppManagedBridge* managedBridge_;
	private IMainWindow mainWindow_;
    private ContainerViewModel mainContainer_;
	/// <summary>
	/// Raw WpfHostWindow pointers, added by RegisterView and removed by UnRegisterView.
	/// </summary>
	private readonly System.Collections.Generic.List<System.IntPtr> views_;
	private int currentWindowContainerHandle = 0;
    };
