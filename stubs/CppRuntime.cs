// Stand-ins for the C++/CLI runtime support that the compiler linked into this assembly
// (<CrtImplementationDetails>, here namespace g, and the __scrt_* start-up state), and for the
// gcroot<T> slots of its native objects: each slot holds a GCHandle, read and written by Module1
// as *(int*)slot, and sized as an IntPtr so that a 64-bit handle fits too.
using System;
using System.Runtime.InteropServices;

public enum __scrt_native_startup_state { uninitialized, initializing, initialized }

public struct PostDllMain { }
public struct PostRawDllMain { }

// gcroot slots: bg ContainerViewModel, bj ApplicationViewModel, bn NotifiableManaged, gk ParameterViewModel,
// he GuiModuleHwndHost, hh (its target is only freed), ii Canvas, jo String
public struct bg { IntPtr handle_; }
public struct bj { IntPtr handle_; }
public struct bn { IntPtr handle_; }
public struct gk { IntPtr handle_; }
public struct he { IntPtr handle_; }
public struct hh { IntPtr handle_; }
public struct ii { IntPtr handle_; }
public struct jo { IntPtr handle_; }

namespace g
{
    public enum Progress { NotStarted, Started, Finished }

    [StructLayout(LayoutKind.Sequential)]
    public struct LanguageSupport { jo message_; }

    public struct ThisModule { }

    public class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message) { }
        public ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException) { }
    }

    public class ModuleUninitializer : System.Collections.Stack
    {
        public static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        public void AddHandler(EventHandler handler)
        {
            Push(handler);
        }
    }
}
