/*
 * Root for managed objects that receive native notifications. A native helper is created for each
 * instance; OnNotify unsubscribes it from any notifier reporting deletion, and Dispose(true)
 * releases it.
 */
using System;

public abstract partial class NotifiableManaged : System.IDisposable
{
    protected const int HINT_OBJECT_DELETED = 8;

    public unsafe NotifiableManaged()
    {
        notifyHelper_ = NotifiableHelper.Create(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
            ReleaseNotifyHelper();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public virtual unsafe void OnNotify(Notifier* sender, int lHint, void* pHint)
    {
        switch (lHint)
        {
            case HINT_OBJECT_DELETED:
                // Stops a deleted notifier from holding this helper.
                sender->Remove((Notifiable*)notifyHelper_);
                break;
        }
    }

    protected unsafe NotifiableHelper* notifyHelper_;
}
