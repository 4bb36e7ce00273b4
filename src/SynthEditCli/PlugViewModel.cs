using System;

namespace SynthEditCli
{
    /// <summary>
    /// A plug of a module, as the shell shows it; it holds the engine's plug until disposed.
    /// </summary>
    public class PlugViewModel : IDisposable
    {
        unsafe IPlug * plug_;

        public unsafe PlugViewModel(IPlug * plug)
        {
            plug_ = plug;
            plug_->addRef();
        }

        public unsafe void Dispose()
        {
            if (plug_ != null)
            {
                plug_->release();
                plug_ = null;
            }
        }
    }
}
