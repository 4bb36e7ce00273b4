// Stand-in for the native SynthEdit editor's engine, which does not exist here: the application and
// its document, the doc objects (modules, containers, lines) with their handles, selection, SGuiFlag
// and Notifier, the command manager with its undo and redo stacks, host parameters, plugs and the
// enum-list walker. The objects live in zeroed unmanaged memory like the native ones, so the pointers
// the view models hold are real; their lists live behind a GCHandle. The host (a test or the example)
// builds a document with the Create_Fn and Add members.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal static unsafe class EngineMemory
{
    public static T* New<T>() where T : unmanaged
    {
        T* p = (T*)Marshal.AllocHGlobal(sizeof(T));
        *p = default(T);
        return p;
    }

    public static T Get<T>(ref IntPtr slot) where T : class, new()
    {
        if (slot == IntPtr.Zero)
            slot = GCHandle.ToIntPtr(GCHandle.Alloc(new T()));
        return (T)GCHandle.FromIntPtr(slot).Target;
    }

    public static void Free(ref IntPtr slot)
    {
        if (slot != IntPtr.Zero)
            GCHandle.FromIntPtr(slot).Free();
        slot = IntPtr.Zero;
    }
}

// Notifiable: a listener; onNotify_ stands for its C++ virtual OnNotify, a
// delegate*<Notifiable*, Notifier*, int, void*, void> (kept as void*: Mono cannot lay out that field type).
[StructLayout(LayoutKind.Sequential, Size = 16)]
public unsafe struct Notifiable
{
    public void* onNotify_;
}

public unsafe struct Notifier
{
    IntPtr listeners_;

    public void Add(Notifiable* listener)
    {
        EngineMemory.Get<List<IntPtr>>(ref listeners_).Add((IntPtr)listener);
    }

    public void Remove(Notifiable* listener)
    {
        EngineMemory.Get<List<IntPtr>>(ref listeners_).Remove((IntPtr)listener);
    }

    public void Notify(int lHint, void* pHint)
    {
        List<IntPtr> listeners = EngineMemory.Get<List<IntPtr>>(ref listeners_);
        fixed (Notifier* self = &this)
        {
            // A listener may remove itself, or another one, while it is told.
            foreach (IntPtr l in listeners.ToArray())
            {
                if (listeners.Contains(l))
                    ((delegate*<Notifiable*, Notifier*, int, void*, void>)((Notifiable*)l)->onNotify_)((Notifiable*)l, self, lHint, pHint);
            }
        }
    }

    internal void Release()
    {
        EngineMemory.Free(ref listeners_);
    }
}

public enum DocObKind { Module, Container, Line }

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CDocOb
{
    public const int HINT_OBJECT_DELETED = 8;
    public const int HINT_OBJECT_GUI_SELECTED = 9;

    public Notifier docOb_notifier;
    public int handle_;
    public int SGuiFlag;
    public DocObKind kind_;
    public CContainer* parent_;
    bool selected_;

    static readonly Dictionary<int, IntPtr> handles_ = new Dictionary<int, IntPtr>();
    static int lastHandle_;

    public bool getSelected() { return selected_; }

    public void setSelected(bool selected)
    {
        selected_ = selected;
        docOb_notifier.Notify(HINT_OBJECT_GUI_SELECTED, null);
    }

    public static CDocOb* HandleToObject_Fn(int handle)
    {
        IntPtr ob;
        return handles_.TryGetValue(handle, out ob) ? (CDocOb*)ob : null;
    }

    internal static void Register(CDocOb* ob, DocObKind kind, CContainer* parent)
    {
        ob->handle_ = ++lastHandle_;
        ob->kind_ = kind;
        ob->parent_ = parent;
        handles_.Add(ob->handle_, (IntPtr)ob);
        if (parent != null)
            parent->Children().Add((IntPtr)ob);
    }

    // Deletes the object (a container with its children): it leaves its container, its listeners are
    // told HINT_OBJECT_DELETED, then its memory goes.
    public static void Delete_Fn(CDocOb* ob)
    {
        if (ob->kind_ == DocObKind.Container)
        {
            foreach (IntPtr child in ((CContainer*)ob)->Children().ToArray())
                Delete_Fn((CDocOb*)child);
            ((CContainer*)ob)->Release();
        }
        if (ob->parent_ != null)
            ob->parent_->Children().Remove((IntPtr)ob);

        ob->docOb_notifier.Notify(HINT_OBJECT_DELETED, null);

        handles_.Remove(ob->handle_);
        if (ob->kind_ != DocObKind.Line)
            ((CUG*)ob)->Release();
        ob->docOb_notifier.Release();
        Marshal.FreeHGlobal((IntPtr)ob);
    }
}

// A module. Its host parameters and plugs are in the order they were added.
[StructLayout(LayoutKind.Sequential)]
public unsafe struct CUG
{
    public CDocOb docOb_;
    IntPtr parameters_;
    IntPtr plugs_;
    public NativeGuiModule* guiModule_; // its legacy GUI, when it has one: the host sets it

    public NativeGuiModule* getGuiModule() { return guiModule_; }
    public int getParameterCount() { return EngineMemory.Get<List<IntPtr>>(ref parameters_).Count; }
    public IGuiHostParameter* getParameter(int index) { return (IGuiHostParameter*)EngineMemory.Get<List<IntPtr>>(ref parameters_)[index]; }
    public int getPlugCount() { return EngineMemory.Get<List<IntPtr>>(ref plugs_).Count; }
    public IPlug* getPlug(int index) { return (IPlug*)EngineMemory.Get<List<IntPtr>>(ref plugs_)[index]; }

    public IGuiHostParameter* AddParameter(ParameterDatatypes datatype, int groupOrder, int groupId)
    {
        IGuiHostParameter* p = IGuiHostParameter.Create_Fn(datatype, groupOrder, groupId);
        EngineMemory.Get<List<IntPtr>>(ref parameters_).Add((IntPtr)p);
        return p;
    }

    public IPlug* AddPlug()
    {
        IPlug* p = EngineMemory.New<IPlug>();
        EngineMemory.Get<List<IntPtr>>(ref plugs_).Add((IntPtr)p);
        return p;
    }

    internal void Release()
    {
        foreach (IntPtr p in EngineMemory.Get<List<IntPtr>>(ref parameters_))
            ((IGuiHostParameter*)p)->Release();
        foreach (IntPtr p in EngineMemory.Get<List<IntPtr>>(ref plugs_))
            Marshal.FreeHGlobal(p);
        EngineMemory.Free(ref parameters_);
        EngineMemory.Free(ref plugs_);
    }
}

public enum DragSelectionCommand { SelectAllModules }

// A structure (container): a module that holds modules, containers and lines.
[StructLayout(LayoutKind.Sequential)]
public unsafe struct CContainer
{
    public CUG ug_;
    IntPtr children_;

    public int getChildCount() { return Children().Count; }
    public CDocOb* getChild(int index) { return (CDocOb*)Children()[index]; }

    internal List<IntPtr> Children() { return EngineMemory.Get<List<IntPtr>>(ref children_); }

    internal void Release() { EngineMemory.Free(ref children_); }

    public static CContainer* Create_Fn(CContainer* parent)
    {
        CContainer* c = EngineMemory.New<CContainer>();
        CDocOb.Register((CDocOb*)c, DocObKind.Container, parent);
        return c;
    }

    public CUG* AddModule()
    {
        CUG* m = EngineMemory.New<CUG>();
        fixed (CContainer* self = &this)
            CDocOb.Register((CDocOb*)m, DocObKind.Module, self);
        return m;
    }

    public CLine2* AddLine()
    {
        CLine2* l = EngineMemory.New<CLine2>();
        fixed (CContainer* self = &this)
            CDocOb.Register((CDocOb*)l, DocObKind.Line, self);
        return l;
    }

    public static void DragSelection_Fn(CContainer* c, uint command, int x, int y)
    {
        switch ((DragSelectionCommand)command)
        {
            case DragSelectionCommand.SelectAllModules:
                foreach (IntPtr child in c->Children().ToArray())
                {
                    if (((CDocOb*)child)->kind_ == DocObKind.Module)
                        ((CDocOb*)child)->setSelected(true);
                }
                break;
        }
    }
}

[StructLayout(LayoutKind.Sequential)]
public struct CLine2
{
    public CDocOb docOb_;
}

// The document; handle_ names its top container.
[StructLayout(LayoutKind.Sequential)]
public unsafe struct CSynthEditDoc
{
    public int handle_;
    std.wstring title_;

    public string GetTitle() { return title_.ToString(); }

    public static CSynthEditDoc* Create_Fn(string title)
    {
        CSynthEditDoc* doc = EngineMemory.New<CSynthEditDoc>();
        doc->title_.Assign(title);
        doc->handle_ = ((CDocOb*)CContainer.Create_Fn(null))->handle_;
        return doc;
    }
}

public unsafe struct CommandMgr
{
    public const uint ID_EDIT_CLEAR = 0xE120; // MFC's Delete command

    int undoDepth_;
    int redoDepth_;

    public bool CanUndo() { return undoDepth_ > 0; }
    public bool CanRedo() { return redoDepth_ > 0; }

    // Runs a command on a doc object and puts it on the undo stack.
    public void Execute(CDocOb* target, uint command, std.wstring* description)
    {
        switch (command)
        {
            case ID_EDIT_CLEAR:
                CDocOb.Delete_Fn(target);
                break;
            default:
                return;
        }
        ++undoDepth_;
        redoDepth_ = 0;
    }
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct CSynthEditApp
{
    public bool isStoreApp_;
    public bool snapEnabled_;
    public bool engineRunning_;
    public CSynthEditDoc* document_;
    public int preferencesShown_;
    public int preferencesPage_;
    public int privacyPolicyShown_;
    CommandMgr commands_;

    static CSynthEditApp* app_;

    public static CSynthEditApp* Create_Fn()
    {
        app_ = EngineMemory.New<CSynthEditApp>();
        return app_;
    }

    public static CSynthEditApp* AfxGetApp_Fn() { return app_; }

    public void editPreferences(int page)
    {
        ++preferencesShown_;
        preferencesPage_ = page;
    }

    public void displayPrivacyPolicy() { ++privacyPolicyShown_; }

    public bool engineIsRunning() { return engineRunning_; }

    public CommandMgr* getCommands()
    {
        fixed (CSynthEditApp* self = &this)
            return &self->commands_;
    }
}

public enum ParameterDatatypes { pT_double, pT_int, pT_string, pT_bool, pT_enum }

public enum ParameterFieldType
{
    pF_Value, pF_Name, pF_RangeLo, pF_RangeHi,
    pF_HostCommands, pF_ExecuteHostCommand, pF_AssociatedEnumList, pF_Index, pF_IgnoreProgramChange,
    pF_Private, pF_HostCommandsHeader, pF_IsConnected,
    pF_Hwnd, pF_HwndHeight, pF_HwndWidth, pF_PleaseResubClock, pF_ReadOnly, pF_PropertiesDisplayLang,
    pF_ChildTop, pF_ChildLeft, pF_ChildWidth, pF_ChildHeight, pF_TopLevelOb,
    pF_ASPBits, pF_VoiceCount, pF_VoiceStat, pF_VoiceSlowReleaseTime, pF_Metric, pF_VoiceData,
    pF_PlugDescription, pF_Breakpoint, pF_MediaDuration, pF_MediaPlayHead, pF_MediaPlayHeadTime,
    pF_MediaReset, pF_Zone, pF_ConnectionMode, pF_AudioCodecStatus,
    pF_IsHostControl, pF_VstParameterIndex, pF_VstDisplayType, pF_VstDisplayMin, pF_VstDisplayMax
}

// A host parameter: a value per field, stored as the bytes it was set with. Every change is handed to
// the registered helpers, as the host tells a plugin's GUI.
[StructLayout(LayoutKind.Sequential)]
public unsafe struct IGuiHostParameter
{
    int handle_;
    ParameterDatatypes datatype_;
    int groupOrder_;
    int groupId_;
    IntPtr fields_;
    IntPtr helpers_;

    static int lastHandle_;

    public static IGuiHostParameter* Create_Fn(ParameterDatatypes datatype, int groupOrder, int groupId)
    {
        IGuiHostParameter* p = EngineMemory.New<IGuiHostParameter>();
        p->handle_ = ++lastHandle_;
        p->datatype_ = datatype;
        p->groupOrder_ = groupOrder;
        p->groupId_ = groupId;
        return p;
    }

    public int getHandle() { return handle_; }
    public int getDatatype() { return (int)datatype_; }
    public int getGroupOrder() { return groupOrder_; }
    public int getGroupId() { return groupId_; }

    public int getSize(ParameterFieldType field)
    {
        byte[] value;
        return EngineMemory.Get<Dictionary<ParameterFieldType, byte[]>>(ref fields_).TryGetValue(field, out value) ? value.Length : 0;
    }

    public void getValue(ParameterFieldType field, int voice, void* data, int size)
    {
        byte[] value;
        if (EngineMemory.Get<Dictionary<ParameterFieldType, byte[]>>(ref fields_).TryGetValue(field, out value))
            Marshal.Copy(value, 0, (IntPtr)data, Math.Min(size, value.Length));
    }

    public void setValue(ParameterFieldType field, int voice, void* data, int size)
    {
        byte[] value = new byte[size];
        Marshal.Copy((IntPtr)data, value, 0, size);
        EngineMemory.Get<Dictionary<ParameterFieldType, byte[]>>(ref fields_)[field] = value;

        foreach (IntPtr h in EngineMemory.Get<List<IntPtr>>(ref helpers_).ToArray())
            ((SynthEditCli.IPluginGuiHelper*)h)->OnParamUpdateFromHost(handle_, field, voice, data, size);
    }

    public void RegisterHelper(SynthEditCli.IPluginGuiHelper* helper)
    {
        EngineMemory.Get<List<IntPtr>>(ref helpers_).Add((IntPtr)helper);
    }

    public void UnRegisterHelper(SynthEditCli.IPluginGuiHelper* helper)
    {
        EngineMemory.Get<List<IntPtr>>(ref helpers_).Remove((IntPtr)helper);
    }

    internal void Release()
    {
        EngineMemory.Free(ref fields_);
        EngineMemory.Free(ref helpers_);
        fixed (IGuiHostParameter* self = &this)
            Marshal.FreeHGlobal((IntPtr)self);
    }
}

// A plug of a module, counted by those who hold it.
public struct IPlug
{
    public int refCount_;

    public void addRef() { ++refCount_; }
    public void release() { --refCount_; }
}

// Walks an enum list such as "Sine, Saw=4, Square": items are separated by commas; an item's id is
// the number after its '=', else one more than the item before it (the first is 0).
public struct it_enum_list
{
    readonly string[] items_;
    int index_;
    int id_;

    public it_enum_list(string list)
    {
        items_ = string.IsNullOrEmpty(list) ? new string[0] : list.Split(',');
        index_ = 0;
        id_ = 0;
    }

    public void First()
    {
        index_ = -1;
        id_ = -1;
        Next();
    }

    public void Next()
    {
        ++index_;
        if (IsDone())
            return;
        int eq = items_[index_].IndexOf('=');
        id_ = eq < 0 ? id_ + 1 : int.Parse(items_[index_].Substring(eq + 1));
    }

    public bool IsDone() { return index_ >= items_.Length; }

    public int CurrentId() { return id_; }

    public string CurrentText()
    {
        int eq = items_[index_].IndexOf('=');
        return (eq < 0 ? items_[index_] : items_[index_].Substring(0, eq)).Trim();
    }
}

public struct ITopView { }

public static class DocObEventType
{
    public const int DOE_REMOVING_SUB_CONT = 2;
}
