// Plays the native editor's part: builds a small document on the stand-in engine, opens it with an
// ApplicationViewModel and drives the view models once. The WPF shell is absent (no IMainWindow
// implementation can load outside WPF, see the README), so the app view model gets none.
using System;
using System.Runtime.InteropServices;
using SynthEditCli;

unsafe
{
    CSynthEditApp* app = CSynthEditApp.Create_Fn();
    CSynthEditDoc* doc = CSynthEditDoc.Create_Fn("Example Synth");
    // Casts the document's handle back to its object to reach the top-level container that the
    // modules are added to.
    CContainer* top = (CContainer*)CDocOb.HandleToObject_Fn(doc->handle_);
    CUG* oscillator = top->AddModule();
    CUG* filter = top->AddModule();
    oscillator->AddPlug();
    IGuiHostParameter* pitch = oscillator->AddParameter(ParameterDatatypes.pT_double, 0, 0);
    IGuiHostParameter* wave = oscillator->AddParameter(ParameterDatatypes.pT_enum, 0, 1);
    IGuiHostParameter* cutoff = filter->AddParameter(ParameterDatatypes.pT_double, 0, 0);
    IGuiHostParameter* tag = filter->AddParameter(ParameterDatatypes.pT_string, 1, 0);
    IGuiHostParameter* secret = filter->AddParameter(ParameterDatatypes.pT_bool, 0, 1);
    SetText(pitch, ParameterFieldType.pF_Name, "Pitch");
    SetText(wave, ParameterFieldType.pF_Name, "Wave");
    SetText(wave, ParameterFieldType.pF_AssociatedEnumList, "Sine,Saw,Square=8");
    SetText(cutoff, ParameterFieldType.pF_Name, "Cutoff");
    SetText(tag, ParameterFieldType.pF_Name, "Tag");
    SetText(secret, ParameterFieldType.pF_Name, "Secret");
    bool yes = true;
    // A bool flag set through the same setValue call as values; PrintTree marks this parameter
    // "(private)" if the view model picks it up.
    secret->setValue(ParameterFieldType.pF_Private, 0, &yes, sizeof(bool));
    app->document_ = doc;

    ApplicationViewModel appModel = new ApplicationViewModel(null);
    appModel.MfcApp = app;
    appModel.PropertyChanged += (s, e) => Console.WriteLine("app changed: " + e.PropertyName);
    appModel.OnOpenDocument();
    Console.WriteLine("opened: " + appModel.Title);

    // AllocHGlobal memory is not initialised, so the struct is zeroed before
    // AssociateWpfHostWindow fills in container_, which is read next.
    WpfHostWindow* hostWindow = (WpfHostWindow*)Marshal.AllocHGlobal(sizeof(WpfHostWindow));
    *hostWindow = default(WpfHostWindow);
    appModel.AssociateWpfHostWindow(top, hostWindow);
    ContainerViewModel root = hostWindow->container_;
    PrintTree(root);

    // The casts and indexes assume children_ keeps the order the modules were added in: the
    // oscillator first, then the filter.
    CugViewModel osc = (CugViewModel)root.children_[0];
    ParameterViewModel pitchModel = osc.Parameters[0];
    // Fires for both changes below: the first is made through the view model, the second through
    // the host parameter.
    pitchModel.PropertyChanged += (s, e) => Console.WriteLine("  Pitch raised " + e.PropertyName + "; ValueDouble is " + pitchModel.ValueDouble);
    Console.WriteLine("set Pitch to 440 through its view model:");
    pitchModel.ValueDouble = 440.0;
    Console.WriteLine("the host sets Pitch to 220:");
    double hz = 220.0;
    pitch->setValue(ParameterFieldType.pF_Value, 0, &hz, sizeof(double));
    foreach (EnumValue v in osc.Parameters[1].EnumList)
        Console.WriteLine("  Wave choice " + v.Id + ": " + v.Name);

    CugViewModel filt = (CugViewModel)root.children_[1];
    // The filter's numbering starts at 2 because the oscillator's two parameters, Pitch and Wave,
    // take 0 and 1.
    osc.IndexParameters(0);
    filt.IndexParameters(2);
    foreach (CugViewModel m in new[] { osc, filt })
        foreach (ParameterViewModel p in m.Parameters)
            Console.WriteLine("VST index of " + p.Name + ": " + p.VstParameterIndex);

    root.DragSelection(0, 0);
    Console.WriteLine("after drag selection: " + osc.Selected + ", " + filt.Selected);

    // The handler is attached before DoDelete so that the close it causes is printed.
    filt.DoCloseEvent += (s, e) => Console.WriteLine("filter view model closed");
    root.RegisterView(hostWindow);
    filt.DoDelete();
    PrintTree(root);
    Console.WriteLine("can undo: " + appModel.CanUndo);

    // The document is detached from the app before the app view model is told it is gone; the
    // title is printed afterwards to show what is left.
    app->document_ = null;
    appModel.OnDeleteDocument();
    Console.WriteLine("closed: '" + appModel.Title + "'");
}

static unsafe void SetText(IGuiHostParameter* p, ParameterFieldType field, string text)
{
    // The string is pinned for the native call, and the size is in bytes, not characters, with no
    // terminator: "Pitch" gives 5 × 2 = 10.
    fixed (char* t = text)
        p->setValue(field, 0, t, text.Length * sizeof(char));
}

static void PrintTree(ContainerViewModel container)
{
    Console.WriteLine("tree:");
    foreach (DocObViewModel child in container.children_)
    {
        // Prints each child's type and handle, then, for modules only, their parameters.
        Console.Write("  " + child.GetType().Name + " #" + child.Handle());
        CugViewModel module = child as CugViewModel;
        if (module != null)
            foreach (ParameterViewModel p in module.Parameters)
                Console.Write(" [" + p.Name + (p.Private ? " (private)" : "") + "]");
        Console.WriteLine();
    }
}
