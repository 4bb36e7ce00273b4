#if !NETFRAMEWORK
using System;
using System.Collections.Generic;
using Xunit;

public unsafe class ApplicationTests
{
    [Fact]
    public void AppStateAndCommandsReachTheEngineAndTheShell()
    {
        TestDocument d = new TestDocument();
        ApplicationViewModel app = d.App_;
        List<object> events = new List<object>();
        app.DoRefreshModuleBrowserEvent += (s, e) => events.Add("browser");
        app.DoDeferredMessageBox += (s, e) => events.Add(e.text + "/" + e.flags);
        app.DoNotifyViewsEvent += (s, e) => events.Add(e);

        Assert.False(app.CanUndo);
        Assert.False(app.CanRedo);
        Assert.False(app.EngineRunning);
        d.App->engineRunning_ = true;
        Assert.True(app.EngineRunning);
        Assert.False(app.isStoreApp());

        app.SetSnapEnabled(true);
        Assert.True(d.App->snapEnabled_);
        app.EditPreferences();
        app.DisplayPrivacyPolicy();
        Assert.Equal(1, d.App->preferencesShown_);
        Assert.Equal(0, d.App->preferencesPage_);
        Assert.Equal(1, d.App->privacyPolicyShown_);

        app.RefreshModuleBrowser();
        app.DeferredMessageBox("Saved", 64);
        app.RegisterView(TestDocument.NewHostWindow());
        app.NotifyAllViewsWpf(null, 12, (void*)34);
        Assert.Equal("browser", events[0]);
        Assert.Equal("Saved/64", events[1]);
        DocObEventArgs notified = (DocObEventArgs)events[2];
        Assert.Equal(12, notified.action_);
        Assert.Equal((IntPtr)34, notified.hint_);
    }
}
#endif
