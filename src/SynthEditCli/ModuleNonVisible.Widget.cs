using System;

partial class GuiModuleNonVisibile
{
    // Stands in for the editor's view around the module, so its legacy GUI can find its ITopView.
    unsafe public bool BuildWidget(ITopView * topView, NativeObjectList * new_objects)
    {
        // A second build replaces the proxy; the old one is destroyed first so only one stays
        // alive.
        if (emulatedParent != null)
            ParentProxieNonVisible.Destroy(emulatedParent);

        emulatedParent = ParentProxieNonVisible.Create(topView);
        return emulatedParent != null;
    }

    void OnModuleDeleted(object sender, EventArgs e)
    {
        ReleaseResources();
    }

    unsafe public void ReleaseResources()
    {
        // Calling this twice is harmless: the proxy is nulled after Destroy.
        cugViewModel_.DoCloseEvent -= OnModuleDeleted;

        if (emulatedParent != null)
        {
            ParentProxieNonVisible.Destroy(emulatedParent);
            emulatedParent = null;
        }
    }
}
