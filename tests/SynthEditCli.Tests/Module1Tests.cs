#if NETFRAMEWORK
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SynthEditCli;
using Xunit;

// Module1's entry points as the native editor calls them (Mono loads Module1).
public unsafe class Module1Tests
{
    static std.wstring* Text(string text)
    {
        std.wstring* s = (std.wstring*)Marshal.AllocHGlobal(sizeof(std.wstring));
        *s = default(std.wstring);
        s->Assign(text);
        return s;
    }

    [Fact]
    public void BridgeCallsReachTheApplicationViewModel()
    {
        ApplicationViewModel app = new ApplicationViewModel(null);
        SEAppManagedBridge* bridge = (SEAppManagedBridge*)Marshal.AllocHGlobal(sizeof(SEAppManagedBridge));
        *bridge = default(SEAppManagedBridge);
        gcroot<ApplicationViewModel>* slot = (gcroot<ApplicationViewModel>*)((nint)bridge + 4);
        Module1.AllocApplicationViewModelHandle(slot);
        Module1.SetApplicationViewModel(slot, app);

        List<object> events = new List<object>();
        app.DoDeferredMessageBox += (s, e) => events.Add(e.text + "/" + e.flags);
        app.DoRefreshModuleBrowserEvent += (s, e) => events.Add("browser");
        app.DoNotifyViewsEvent += (s, e) => events.Add(((DocObEventArgs)e).action_);
        app.PropertyChanged += (s, e) => events.Add(e.PropertyName);

        fixed (char* msg = "Overload")
            Module1.BridgeDeferredMessageBox(bridge, msg, 16);
        Module1.BridgeRefreshModuleBrowser(bridge);
        Module1.BridgeNotifyAllViewsWpf(bridge, null, 21, null);
        Module1.BridgeAppPropertyChanged(bridge, Text("CanUndo"));
        Module1.BridgeAppPropertyChanged(bridge, Text("EngineRunning"));
        Assert.Equal(new object[] { "Overload/16", "browser", 21, "CanUndo", "EngineRunning" }, events);
    }

    [Fact]
    public void HostUpdatesReachTheParameterViewModel()
    {
        IGuiHostParameter* host = IGuiHostParameter.Create_Fn(ParameterDatatypes.pT_int, 0, 0);
        ParameterViewModel pvm = new ParameterViewModel(host);
        List<string> changes = new List<string>();
        pvm.PropertyChanged += (s, e) => changes.Add(e.PropertyName);
        IPluginGuiHelper* helper = IPluginGuiHelper.Create(pvm);

        int value = 5;
        Module1.GuiHelperOnParamUpdateFromHost(helper, host->getHandle(), ParameterFieldType.pF_RangeHi, 0, &value, 4);
        Module1.GuiHelperOnParamUpdateFromHost(helper, host->getHandle(), ParameterFieldType.pF_Zone, 0, &value, 4);
        Assert.Equal(new[] { "RangeHiInt" }, changes);
    }

    [Fact]
    public void WstringFindFindsTextFromAnOffset()
    {
        std.wstring* text = Text("abcabc");
        Assert.Equal(1u, Module1.WstringFind(text, Text("bc"), 0));
        Assert.Equal(4u, Module1.WstringFind(text, Text("bc"), 2));
        Assert.Equal(uint.MaxValue, Module1.WstringFind(text, Text("cb"), 0));
        Assert.Equal(uint.MaxValue, Module1.WstringFind(text, Text("bc"), 5));
        Assert.Equal(3u, Module1.WstringFind(text, Text(""), 3));
    }
}
#endif
