public abstract partial class NotifiableManaged
{
    /// <summary>
    /// Frees the native listener once; nulling it makes a repeat call do nothing.
    /// </summary>
    protected unsafe void ReleaseNotifyHelper()
    {
        if (notifyHelper_ != null)
        {
            NotifiableHelper.Destroy(notifyHelper_);
            notifyHelper_ = null;
        }
    }
}
