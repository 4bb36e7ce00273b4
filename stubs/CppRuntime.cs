// Stand-ins for the C++/CLI runtime support that the compiler linked into this assembly
// (<CrtImplementationDetails>, here namespace CrtImplementationDetails, and the __scrt_* start-up
// state), and for the gcroot<T> slots of its native objects: each slot holds a GCHandle, read and
// written by Module1 as *(int*)slot, and sized as an IntPtr so that a 64-bit handle fits too.
using System;
using System.Runtime.InteropServices;

public enum __scrt_native_startup_state { uninitialized, initializing, initialized }

public struct PostDllMain { }
public struct PostRawDllMain { }

// gcroot<T>: a native object's slot holding a GCHandle to a T; hh is such a slot whose target is only freed
public struct gcroot<T> { IntPtr handle_; }
public struct hh { IntPtr handle_; }

namespace CrtImplementationDetails
{
    public enum Progress { NotStarted, Started, Finished }

    [StructLayout(LayoutKind.Sequential)]
    public struct LanguageSupport { gcroot<string> message_; }

    public struct ThisModule { }

    public class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message) { }
        public ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// This stub drops nestedException; the C++/CLI runtime's class keeps it in its
        /// NestedException property.
        /// </summary>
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
