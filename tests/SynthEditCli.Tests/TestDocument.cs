#if !NETFRAMEWORK
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The host's part: a document on the stand-in engine (a top container with two modules, a
// sub-container holding one module, and a line; the first module has two plugs), opened by an ApplicationViewModel as the native
// editor opens it. The shell is absent: no IMainWindow implementation can load here (see README).
unsafe class TestDocument
{
    public readonly CSynthEditApp* App = CSynthEditApp.Create_Fn();
    public readonly CSynthEditDoc* Doc = CSynthEditDoc.Create_Fn("Demo");
    public readonly CContainer* Top;
    public readonly CUG* Module1, Module2, Inner;
    public readonly CContainer* Sub;
    public readonly CLine2* Line;
    public readonly ApplicationViewModel App_ = new ApplicationViewModel(null);
    public readonly List<string> AppChanges = new List<string>();

    public TestDocument()
    {
        Top = (CContainer*)CDocOb.HandleToObject_Fn(Doc->handle_);
        Module1 = Top->AddModule();
        Module1->AddPlug();
        Module1->AddPlug();
        Module2 = Top->AddModule();
        Sub = CContainer.Create_Fn(Top);
        Inner = Sub->AddModule();
        Line = Top->AddLine();

        App->document_ = Doc;
        App_.MfcApp = App;
        App_.PropertyChanged += (s, e) => AppChanges.Add(e.PropertyName);
        App_.OnOpenDocument();
    }

    // The view model of a container, reached as the native side reaches it: through a host window.
    public ContainerViewModel ViewModelOf(CContainer* container)
    {
        WpfHostWindow* hw = NewHostWindow();
        App_.AssociateWpfHostWindow(container, hw);
        return hw->container_;
    }

    public static WpfHostWindow* NewHostWindow()
    {
        WpfHostWindow* hw = (WpfHostWindow*)Marshal.AllocHGlobal(sizeof(WpfHostWindow));
        *hw = default(WpfHostWindow);
        return hw;
    }

    public static List<string> Changes(System.ComponentModel.INotifyPropertyChanged vm)
    {
        List<string> changes = new List<string>();
        vm.PropertyChanged += (s, e) => changes.Add(e.PropertyName);
        return changes;
    }
}
#endif
