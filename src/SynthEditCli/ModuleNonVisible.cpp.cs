using System;

partial class GuiModuleNonVisibile
{
    unsafe public bool BuildWidget(ITopView * topView, NativeObjectList * new_objects)
    {
        throw new NotImplementedException();
    }

    void OnModuleDeleted(object sender, EventArgs e)
    {
        throw new NotImplementedException();
    }

    public void ReleaseResources()
    {
        throw new NotImplementedException();
    }
}
