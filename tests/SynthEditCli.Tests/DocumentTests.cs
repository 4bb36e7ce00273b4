#if !NETFRAMEWORK
using System;
using System.Collections.Generic;
using Xunit;

public unsafe class DocumentTests
{
    [Fact]
    public void OpeningBuildsTheTreeAndClosingDisposesIt()
    {
        TestDocument d = new TestDocument();
        Assert.Equal(new[] { "Title" }, d.AppChanges);
        Assert.Equal("Demo", d.App_.Title);

        ContainerViewModel top = d.ViewModelOf(d.Top);
        Assert.Equal(new[] { typeof(CugViewModel), typeof(CugViewModel), typeof(ContainerViewModel), typeof(LineViewModel) },
            top.children_.ConvertAll(c => c.GetType()));
        Assert.All(top.children_, c => Assert.Same(top, c.parent_));
        ContainerViewModel sub = (ContainerViewModel)top.children_[2];
        Assert.Same(sub, top.ChildFromDocOb((CDocOb*)d.Sub));
        Assert.Same(sub.children_[0], top.ChildFromDocOb((CDocOb*)d.Inner));
        Assert.Same(sub.children_[0].parent_, sub);
        Assert.Equal(((CDocOb*)d.Module2)->handle_, top.children_[1].Handle());
        Assert.Null(top.ChildFromDocOb((CDocOb*)new TestDocument().Module1));

        int closed = 0;
        foreach (DocObViewModel vm in new[] { top.children_[0], top.children_[1], sub, top.children_[3], sub.children_[0] })
            vm.DoCloseEvent += (s, e) => closed++;
        List<string> inner = TestDocument.Changes(sub.children_[0]);

        d.App->document_ = null;
        d.App_.OnDeleteDocument();
        Assert.Equal(new[] { "Title", "Title" }, d.AppChanges);
        Assert.Equal("", d.App_.Title);
        Assert.Equal(5, closed);

        ((CDocOb*)d.Inner)->setSelected(true);
        Assert.Empty(inner);
    }

    [Fact]
    public void EngineNotificationsReachTheViewModels()
    {
        TestDocument d = new TestDocument();
        ContainerViewModel top = d.ViewModelOf(d.Top);
        DocObViewModel module = top.children_[0];
        List<string> changes = TestDocument.Changes(module);

        ((CDocOb*)d.Module1)->setSelected(true);
        Assert.Equal(new[] { "Selected" }, changes);
        Assert.True(module.Selected);

        ((CDocOb*)d.Module1)->docOb_notifier.Notify(36, null);
        Assert.Equal("LinePenId", changes[1]);

        DocObViewModel deleted = top.children_[1];
        bool closed = false;
        deleted.DoCloseEvent += (s, e) => closed = true;
        top.RegisterView(TestDocument.NewHostWindow());
        CDocOb.Delete_Fn((CDocOb*)d.Module2);
        Assert.True(closed);
        Assert.DoesNotContain(deleted, top.children_);
        Assert.Equal(3, top.children_.Count);
    }

    [Fact]
    public void AChildDeletedInsideASubContainerLeavesIt()
    {
        TestDocument d = new TestDocument();
        ContainerViewModel top = d.ViewModelOf(d.Top);
        ContainerViewModel sub = (ContainerViewModel)top.ChildFromDocOb((CDocOb*)d.Sub);

        CDocOb.Delete_Fn((CDocOb*)d.Inner);
        Assert.Empty(sub.children_);
        Assert.Null(top.ChildFromDocOb((CDocOb*)d.Inner));

        CDocOb.Delete_Fn((CDocOb*)d.Sub);
        Assert.Null(top.ChildFromDocOb((CDocOb*)d.Sub));
        Assert.Equal(3, top.children_.Count);
    }

    [Fact]
    public void AListenerCanRemoveItselfWhileTheNotifierCallsIt()
    {
        TestDocument d = new TestDocument();
        ContainerViewModel top = d.ViewModelOf(d.Top);
        List<string> changes = TestDocument.Changes(top.children_[0]);

        // A second view model of the same module: on deletion the first one leaves during the call.
        CugViewModel twin = new CugViewModel((CDocOb*)d.Module1);
        List<string> twinChanges = TestDocument.Changes(twin);
        ((CDocOb*)d.Module1)->setSelected(true);
        Assert.Equal(new[] { "Selected" }, changes);
        Assert.Equal(new[] { "Selected" }, twinChanges);

        CDocOb.Delete_Fn((CDocOb*)d.Module1);
        Assert.Equal(3, top.children_.Count);
    }

    [Fact]
    public void ContainerWorkDeletesSelectsAndActivates()
    {
        TestDocument d = new TestDocument();
        ContainerViewModel top = d.ViewModelOf(d.Top);
        CugViewModel module = (CugViewModel)top.children_[0];
        Assert.False(d.App_.CanUndo);

        module.DoDelete();
        Assert.Null(top.ChildFromDocOb((CDocOb*)d.Module1));
        Assert.True(d.App_.CanUndo);

        List<string> changes = TestDocument.Changes(top.children_[0]);
        top.DragSelection(10, 20);
        Assert.Equal(new[] { "Selected" }, changes);
        Assert.True(top.children_[0].Selected);
        Assert.False(top.children_[1].Selected);

        void* desktop = MainWnd.CreateWindowExW_Fn(null);
        void* first = MainWnd.CreateWindowExW_Fn(desktop);
        void* second = MainWnd.CreateWindowExW_Fn(desktop);
        Assert.Equal((IntPtr)second, (IntPtr)MainWnd.GetWindow_Fn(desktop, MainWnd.GW_CHILD));
        top.ActivateFrameWindow((IntPtr)first);
        Assert.Equal((IntPtr)first, (IntPtr)MainWnd.GetWindow_Fn(desktop, MainWnd.GW_CHILD));
        Assert.Equal((IntPtr)second, (IntPtr)MainWnd.GetWindow_Fn(first, MainWnd.GW_HWNDNEXT));
    }

    [Fact]
    public void DocObEventsCarryTheirHintAndObject()
    {
        TestDocument d = new TestDocument();
        ContainerViewModel top = d.ViewModelOf(d.Top);
        DocObViewModel module = top.children_[0];
        LineViewModel line = (LineViewModel)top.children_[3];
        List<DocObEventArgs> events = new List<DocObEventArgs>();
        module.DoDocObEvent += (s, e) => events.Add((DocObEventArgs)e);
        top.DoDocObEvent += (s, e) => events.Add((DocObEventArgs)e);
        module.DoCloseEvent += (s, e) => events.Add((DocObEventArgs)e);

        module.ToFront();
        module.ToBack();
        line.createLineObjectWpf(null);
        module.Close();
        Assert.Equal(new[] { 54, 55, 53, -1 }, events.ConvertAll(e => e.action_));
        Assert.Equal(new object[] { module, module, line, module }, events.ConvertAll(e => e.obj_));

        Assert.False(module.ErrorState);
        ((CDocOb*)d.Module1)->SGuiFlag = 3;
        Assert.True(module.ErrorState);
        ((CDocOb*)d.Module1)->SGuiFlag = 2;
        Assert.False(module.ErrorState);
    }
}
#endif
