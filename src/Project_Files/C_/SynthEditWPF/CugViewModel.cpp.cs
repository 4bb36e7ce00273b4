using System;
using System.Windows;

public partial class CugViewModel
{
    unsafe void RefreshPlugs()
    {
        foreach (System.IDisposable p in Plugs_)
            p.Dispose();
        Plugs_.Clear();

        CUG* ug = (CUG*)docObject_;
        for (int i = 0; i < ug->getPlugCount(); ++i)
            Plugs_.Add(new SynthEditCli.PlugViewModel(ug->getPlug(i)));
    }

    unsafe void RebuildParameterCache()
    {
        Parameters_ = new System.Collections.Generic.List<SynthEditCli.ParameterViewModel>();

        CUG* ug = (CUG*)docObject_;
        for (int i = 0; i < ug->getParameterCount(); ++i)
            Parameters_.Add(new SynthEditCli.ParameterViewModel(ug->getParameter(i)));
    }

    // Deletes the module through the engine's command manager, so it can be undone.
    public unsafe void DoDelete()
    {
        std.an description = new std.an();
        description.Assign("Delete");
        CSynthEditApp.AfxGetApp_Fn()->getCommands()->Execute(docObject_, CommandMgr.ID_EDIT_CLEAR, &description);
    }

    public override unsafe FrameworkElement createDisplayObjectWpf(ITopView* topView, std.ap* new_objects)
    {
        throw new System.NotImplementedException();
    }
}
