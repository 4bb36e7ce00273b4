#if !NETFRAMEWORK
using System;
using System.Collections.Generic;
using SynthEditCli;
using Xunit;

public unsafe class ParameterTests
{
    static void Set<T>(IGuiHostParameter* p, ParameterFieldType field, T value) where T : unmanaged
    {
        p->setValue(field, 0, &value, sizeof(T));
    }

    static T Get<T>(IGuiHostParameter* p, ParameterFieldType field) where T : unmanaged
    {
        T value = default(T);
        p->getValue(field, 0, &value, sizeof(T));
        return value;
    }

    static void SetText(IGuiHostParameter* p, ParameterFieldType field, string text)
    {
        fixed (char* t = text)
            p->setValue(field, 0, t, text.Length * 2);
    }

    static CugViewModel ModuleViewModel(TestDocument d)
    {
        return (CugViewModel)d.ViewModelOf(d.Top).children_[0];
    }

    [Fact]
    public void ParametersReadAndWriteTheirHostParameters()
    {
        TestDocument d = new TestDocument();
        IGuiHostParameter* gain = d.Module1->AddParameter(ParameterDatatypes.pT_double, 0, 0);
        IGuiHostParameter* voices = d.Module1->AddParameter(ParameterDatatypes.pT_int, 0, 1);
        IGuiHostParameter* label = d.Module1->AddParameter(ParameterDatatypes.pT_string, 0, 2);
        IGuiHostParameter* mute = d.Module1->AddParameter(ParameterDatatypes.pT_bool, 0, 3);
        SetText(gain, ParameterFieldType.pF_Name, "Gain");
        Set(mute, ParameterFieldType.pF_Private, true);

        CugViewModel module = ModuleViewModel(d);
        List<ParameterViewModel> parameters = module.Parameters;
        Assert.Equal(new[] { "Gain", "", "", "" }, parameters.ConvertAll(p => p.Name));
        Assert.Equal(new[] { false, false, false, true }, parameters.ConvertAll(p => p.Private));
        List<string> gainChanges = TestDocument.Changes(parameters[0]);
        List<string> voicesChanges = TestDocument.Changes(parameters[1]);

        parameters[0].ValueDouble = 0.25;
        parameters[2].ValueString = "a longer label";
        parameters[3].ValueBool = true;
        Assert.Equal(0.25, Get<double>(gain, ParameterFieldType.pF_Value));
        Assert.Equal("a longer label", parameters[2].ValueString);
        Assert.True(Get<bool>(mute, ParameterFieldType.pF_Value));
        Assert.Equal(new[] { "ValueDouble" }, gainChanges);

        Set(voices, ParameterFieldType.pF_Value, 7);
        Set(voices, ParameterFieldType.pF_RangeLo, 1);
        Assert.Equal(7, parameters[1].ValueInt);
        Assert.Equal(1, parameters[1].RangeLoInt);
        Assert.Equal(new[] { "ValueInt", "RangeLoInt" }, voicesChanges);

        module.RefreshParameters();
        Set(voices, ParameterFieldType.pF_Value, 8);
        Assert.Equal(2, voicesChanges.Count);
        Assert.Equal(8, module.Parameters[1].ValueInt);
    }

    [Fact]
    public void HostUpdatesRaiseTheNameTheDatatypeMapsTo()
    {
        TestDocument d = new TestDocument();
        IGuiHostParameter* real = d.Module1->AddParameter(ParameterDatatypes.pT_double, 0, 0);
        IGuiHostParameter* whole = d.Module1->AddParameter(ParameterDatatypes.pT_int, 0, 0);
        List<ParameterViewModel> parameters = ModuleViewModel(d).Parameters;
        List<string> realChanges = TestDocument.Changes(parameters[0]);
        List<string> wholeChanges = TestDocument.Changes(parameters[1]);

        foreach (ParameterFieldType field in new[] { ParameterFieldType.pF_Value, ParameterFieldType.pF_RangeHi, ParameterFieldType.pF_Metric, ParameterFieldType.pF_VstParameterIndex })
        {
            Set(real, field, 1.0);
            Set(whole, field, 1);
        }
        Assert.Equal(new[] { "ValueDouble", "RangeHiDouble", "VstParameterIndex" }, realChanges);
        Assert.Equal(new[] { "ValueInt", "RangeHiInt", "VstParameterIndex" }, wholeChanges);
    }

    [Fact]
    public void OnlyAPrivateHostControlIsHiddenFromTheProperties()
    {
        TestDocument d = new TestDocument();
        for (int i = 0; i < 4; ++i)
        {
            IGuiHostParameter* p = d.Module1->AddParameter(ParameterDatatypes.pT_int, 0, i);
            Set(p, ParameterFieldType.pF_IsHostControl, (i & 1) != 0);
            Set(p, ParameterFieldType.pF_Private, (i & 2) != 0);
        }
        Assert.Equal(new[] { true, true, true, false }, ModuleViewModel(d).Parameters.ConvertAll(p => p.isVisibleInPropertiesPane));
    }

    [Fact]
    public void EnumChoicesAndHostCommandsAreListed()
    {
        TestDocument d = new TestDocument();
        IGuiHostParameter* wave = d.Module1->AddParameter(ParameterDatatypes.pT_enum, 0, 0);
        SetText(wave, ParameterFieldType.pF_AssociatedEnumList, "Sine, Saw=4, Square");
        SetText(wave, ParameterFieldType.pF_HostCommands, "Learn,Unlearn");
        ParameterViewModel pvm = ModuleViewModel(d).Parameters[0];

        List<EnumValue> choices = pvm.EnumList;
        Assert.Equal(new[] { 0, 4, 5 }, choices.ConvertAll(v => v.Id));
        Assert.Equal(new[] { "Sine", "Saw", "Square" }, choices.ConvertAll(v => v.Name));
        Assert.Null(choices[0].MenuOwner);

        List<EnumValue> commands = pvm.HostCommands;
        Assert.Equal(new[] { "Learn", "Unlearn" }, commands.ConvertAll(v => v.Name));
        Assert.Same(pvm, commands[1].MenuOwner);
        ((ParameterViewModel)commands[1].MenuOwner).HostCommand = commands[1].Id;
        Assert.Equal(1, Get<int>(wave, ParameterFieldType.pF_ExecuteHostCommand));
    }

    [Fact]
    public void PlugsAreHeldUntilTheModuleViewModelGoes()
    {
        TestDocument d = new TestDocument();
        CugViewModel module = ModuleViewModel(d);
        Assert.Equal(2, module.Plugs.Count);
        Assert.Equal(1, d.Module1->getPlug(1)->refCount_);

        d.App_.OnDeleteDocument();
        Assert.Equal(0, d.Module1->getPlug(0)->refCount_);
        Assert.Equal(0, d.Module1->getPlug(1)->refCount_);
    }

    [Fact]
    public void VstIndicesFollowGroupOrderAndSkipPrivateAndFixedOnes()
    {
        TestDocument d = new TestDocument();
        IGuiHostParameter* late = d.Module1->AddParameter(ParameterDatatypes.pT_double, 1, 0);
        IGuiHostParameter* second = d.Module1->AddParameter(ParameterDatatypes.pT_double, 0, 1);
        IGuiHostParameter* hidden = d.Module1->AddParameter(ParameterDatatypes.pT_double, 0, 0);
        IGuiHostParameter* pinned = d.Module1->AddParameter(ParameterDatatypes.pT_double, 0, 2);
        Set(hidden, ParameterFieldType.pF_Private, true);
        Set(pinned, ParameterFieldType.pF_VstParameterIndex, -1000);
        CugViewModel module = ModuleViewModel(d);
        List<string> lateChanges = TestDocument.Changes(module.Parameters[0]);

        module.IndexParameters(3);
        int[] indices()
        {
            return new[] { Get<int>(late, ParameterFieldType.pF_VstParameterIndex), Get<int>(second, ParameterFieldType.pF_VstParameterIndex),
                Get<int>(hidden, ParameterFieldType.pF_VstParameterIndex), Get<int>(pinned, ParameterFieldType.pF_VstParameterIndex) };
        }
        Assert.Equal(new[] { 4, 3, -1, -1000 }, indices());
        Assert.Equal(new[] { "VstParameterIndex" }, lateChanges);

        module.ShuffleParametersUp(4);
        Assert.Equal(new[] { 5, 3, -1, -1000 }, indices());
        module.ShuffleParametersDown(3);
        Assert.Equal(new[] { 4, 2, -1, -1000 }, indices());
    }
}
#endif
