using System;
using System.Windows;
using System.Windows.Controls;

public partial class CugViewModel
{
    unsafe void RefreshPlugs()
    {
        // Old plug view models are disposed before the list is cleared. It is rebuilt in native
        // plug order, so Plugs_[i] is plug i of the module.
        foreach (System.IDisposable p in Plugs_)
            p.Dispose();
        Plugs_.Clear();

        CUG* ug = (CUG*)docObject_;
        for (int i = 0; i < ug->getPlugCount(); ++i)
            Plugs_.Add(new SynthEditCli.PlugViewModel(ug->getPlug(i)));
    }

    unsafe void RebuildParameterCache()
    {
        // Replaces the list rather than clearing it; code holding the previous list keeps the old
        // items.
        Parameters_ = new System.Collections.Generic.List<SynthEditCli.ParameterViewModel>();

        CUG* ug = (CUG*)docObject_;
        for (int i = 0; i < ug->getParameterCount(); ++i)
            Parameters_.Add(new SynthEditCli.ParameterViewModel(ug->getParameter(i)));
    }

    // Deletes the module through the engine's command manager, so it can be undone.
    public unsafe void DoDelete()
    {
        std.wstring description = new std.wstring();
        description.Assign("Delete");
        // description is passed by address and lives only for this call.
        CSynthEditApp.AfxGetApp_Fn()->getCommands()->Execute(docObject_, CommandMgr.ID_EDIT_CLEAR, &description);
    }

    // The module's element, made by the shell: a container is a structure group; a module is a panel
    // with its plugs and its legacy GUI, hosted in a window when it shows one.
    public override unsafe FrameworkElement createDisplayObjectWpf(ITopView* topView, std.ap* new_objects)
    {
        IMainWindow shell = (IMainWindow)System.Windows.Application.Current.MainWindow;

        if (docObject_->kind_ == DocObKind.Container)
            return shell.CreateStructureGroup(this);

        StackPanel panel = shell.CreateModule(this);
        for (int i = 0; i < Plugs_.Count; ++i)
            panel.Children.Add(shell.CreatePlug(Plugs_[i], Handle(), i));

        NativeGuiModule* gui = ((CUG*)docObject_)->getGuiModule();
        ILegacyGuiModule legacy;
        // Modules without a native GUI still get a non-visible element, so BuildWidget runs on
        // every module.
        if (gui != null)
        {
            GuiModuleHwndHost host = new GuiModuleHwndHost(this, gui);
            panel.Children.Add(host);
            legacy = host;
        }
        else
        {
            GuiModuleNonVisibile nonVisible = new GuiModuleNonVisibile(this, gui);
            panel.Children.Add(nonVisible);
            legacy = nonVisible;
        }
        legacy.BuildWidget(topView, (NativeObjectList*)new_objects);

        return panel;
    }
}
