/*
 * Base view model for one native document object. The constructor subscribes the native notify
 * helper to the object's notifier and unsubscribes it on Dispose. Native notifications come in
 * through OnNotify and become property-change or parent-removal calls. ToFront, ToBack and
 * CompleteLine raise DoDocObEvent with a hint code as action_, which subscribers use to tell the
 * requests apart.
 */
using System;
using System.Windows;

public class DocObEventArgs : EventArgs
{
    public DocObEventArgs(int action, Object obj, System.IntPtr hint)
    {
        action_ = action;
        obj_ = obj;
        hint_ = hint;
    }

    public int action_;
    public Object obj_;
    public System.IntPtr hint_;
}

public abstract class DocObViewModel : NotifiableManaged, System.ComponentModel.INotifyPropertyChanged
{
    /// <summary>
    /// Hint codes used both for native notifications and as action_ in DocObEventArgs.
    /// </summary>
    protected const int HINT_OBJECT_GUI_SELECTED = 9;
    protected const int HINT_OBJECT_NOTIFY = 36;
    protected const int HINT_COMPLETE_LINE = 53;
    protected const int HINT_DOCOB_MOVE_TO_FRONT = 54;
    protected const int HINT_DOCOB_MOVE_TO_BACK = 55;

    public unsafe DocObViewModel(CDocOb* u)
		{
            docObject_ = u;

            bool f = false;
            try
            {
                docObject_->docOb_notifier.Add((Notifiable*)this.notifyHelper_);
                f = true;
            }
            finally
            {
                // Releases the notify helper if subscribing to the notifier throws.
                if (!f)
                    base.Dispose(true);
            }
		}

	/// <summary>
	/// Unsubscribes from the notifier before the base Dispose releases the helper.
	/// </summary>
	private unsafe void afterDispose() {
		if (docObject_ != null)
            docObject_->docOb_notifier.Remove((Notifiable*)this.notifyHelper_);
	}

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            try
            {
                afterDispose();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }

    public event EventHandler DoCloseEvent;
    protected void raise_DoCloseEvent(object sender, EventArgs e)
    {
        EventHandler handler = DoCloseEvent;
        if (handler != null)
            handler(sender, e);
    }

    public event EventHandler DoDocObEvent;
    protected void raise_DoDocObEvent(object sender, EventArgs e)
    {
        EventHandler handler = DoDocObEvent;
        if (handler != null)
            handler(sender, e);
    }

    public unsafe void ToFront()
    {
        EventArgs e = new DocObEventArgs(HINT_DOCOB_MOVE_TO_FRONT, this, System.IntPtr.Zero);
       
        EventHandler handler = DoDocObEvent;
        if (handler != null)
            handler(this, e);
    }

    public unsafe void ToBack()
    {
        EventArgs e = new DocObEventArgs(HINT_DOCOB_MOVE_TO_BACK, this, System.IntPtr.Zero);

        EventHandler handler = DoDocObEvent;
        if (handler != null)
            handler(this, e);
    }

    /// <summary>
    /// Passes the line view model as obj_ so subscribers know which line to complete.
    /// </summary>
    public unsafe void CompleteLine(LineViewModel lvm)
    {
        EventArgs e = new DocObEventArgs(HINT_COMPLETE_LINE, lvm, System.IntPtr.Zero);

        EventHandler handler = DoDocObEvent;
        if (handler != null)
            handler(this, e);
    }

    public virtual void OnDoubleClicked()
    {
    }

    public override unsafe void OnNotify(Notifier* sender, int lHint, void* pHint)
    {
		switch(lHint)
		{
			case HINT_OBJECT_DELETED:
                // The base call removes the helper from the sender's notifier list.
                base.OnNotify(sender, HINT_OBJECT_DELETED, pHint);
                CDocOb* ptr = docObject_;
                // Only a deletion reported by this object's own notifier removes this view model
                // from its parent; other notifiers only lose the subscription.
                if ((ptr != null ? &ptr->docOb_notifier : null) == sender)
                    if (parent_ != null) parent_.DeleteChild(this);
				break;

			case HINT_OBJECT_GUI_SELECTED:
                string p = "Selected";
                raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(p));
                break;
			
            case HINT_OBJECT_NOTIFY:
                // HINT_OBJECT_NOTIFY refreshes only "LinePenId"; other hints not listed here are
                // ignored.
                string q = "LinePenId";
                raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(q));
                break;
		}

	}

    public virtual unsafe int Handle()
    {
        return docObject_->handle_;
    }

    public virtual void Close()
	{
        // Uses -1 as action_ because no hint code applies to closing.
        EventArgs e = new DocObEventArgs(-1, this, System.IntPtr.Zero);

        EventHandler handler = DoCloseEvent;
        if (handler != null)
            handler(this, e);
	}	

    public virtual bool GetSelected() { return Selected; }
    public unsafe CDocOb* GetDocOb() { return docObject_; }
    
    public abstract unsafe System.Windows.FrameworkElement createDisplayObjectWpf(ITopView* topView, std.ap* new_objects);
    public abstract unsafe void createLineObjectWpf(ITopView* topView);
    public ContainerViewModel Parent() { return parent_; }
    
    public void NotifyPropertyChanged(string info)
    {
        raise_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
    }
    public ContainerViewModel parent_;

    public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected virtual void raise_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
        if (handler != null)
            handler(sender, e);
    }

    public unsafe bool Selected
    {
        get { return docObject_->getSelected(); }
        set { }
    }

    public unsafe bool ErrorState
    {
        // Error state is bit 0 of SGuiFlag; the setter ignores assigned values.
        get { return (docObject_->SGuiFlag & 1) != 0; }
        set { }
    }

protected internal unsafe CDocOb* docObject_;
    };
