using System;
using System.Runtime.InteropServices;

namespace SynthEditCli
{
    /// <summary>
    /// The native helper a ParameterViewModel registers with its host parameter: the host hands it every
    /// change of the parameter, and it hands them on to the view model. Its gcroot to the view model
    /// lies at +4, where Module1.GuiHelperOnParamUpdateFromHost reads it.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 12)]
    public unsafe struct IPluginGuiHelper
    {
        [FieldOffset(4)] IntPtr viewModel_;

        public static IPluginGuiHelper* Create(ParameterViewModel viewModel)
        {
            IPluginGuiHelper* helper = (IPluginGuiHelper*)Marshal.AllocHGlobal(sizeof(IPluginGuiHelper));
            *helper = default(IPluginGuiHelper);
            helper->viewModel_ = GCHandle.ToIntPtr(GCHandle.Alloc(viewModel));
            return helper;
        }

        public int OnParamUpdateFromHost(int handle, ParameterFieldType field, int voice, void* data, int size)
        {
            return ((ParameterViewModel)GCHandle.FromIntPtr(viewModel_).Target).OnParamUpdateFromHost(handle, field, voice, data, size);
        }

        public static void Destroy(IPluginGuiHelper* helper)
        {
            GCHandle.FromIntPtr(helper->viewModel_).Free();
            Marshal.FreeHGlobal((IntPtr)helper);
        }
    }
}
