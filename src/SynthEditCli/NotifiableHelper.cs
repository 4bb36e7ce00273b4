using System;
using System.Runtime.InteropServices;

/// <summary>
/// The native listener of a NotifiableManaged: a Notifiable that hands the engine's notifications on
/// to its owner. Its gcroot to the owner lies at +16, where Module1.HelperOnNotify reads it.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 24)]
public unsafe struct NotifiableHelper
{
    [FieldOffset(0)] Notifiable notifiable_;
    [FieldOffset(16)] IntPtr owner_;

    public static NotifiableHelper* Create(NotifiableManaged owner)
    {
        NotifiableHelper* helper = (NotifiableHelper*)Marshal.AllocHGlobal(sizeof(NotifiableHelper));
        *helper = default(NotifiableHelper);
        // The pointer is stored in the Notifiable at offset 0, so the listener and the helper
        // share one address. OnNotify relies on this when it casts the listener back.
        helper->notifiable_.onNotify_ = (delegate*<Notifiable*, Notifier*, int, void*, void>)&OnNotify;
        // This handle keeps the owner alive for as long as the helper exists. Only Destroy frees
        // it.
        helper->owner_ = GCHandle.ToIntPtr(GCHandle.Alloc(owner));
        return helper;
    }

    static void OnNotify(Notifiable* listener, Notifier* sender, int lHint, void* pHint)
    {
        NotifiableHelper* helper = (NotifiableHelper*)listener;
        ((NotifiableManaged)GCHandle.FromIntPtr(helper->owner_).Target).OnNotify(sender, lHint, pHint);
    }

    public static void Destroy(NotifiableHelper* helper)
    {
        // After this the pointer dangles, so the helper must already be removed from every
        // Notifier it was added to.
        GCHandle.FromIntPtr(helper->owner_).Free();
        Marshal.FreeHGlobal((IntPtr)helper);
    }
}
