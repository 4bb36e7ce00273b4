using System;
using System.Runtime.InteropServices;

namespace SynthEditCli
{
	public partial class NativeDocumentPane
	{
		// The MDI client: the document frames are made in it as its children.
		protected override unsafe HandleRef BuildWindowCore(HandleRef hwndParent)
		{
			// The MDI client becomes this host's window, and DestroyWindowCore destroys it.
			void * mdiClient = MainWnd.CreateMDIClient_Fn((void *)hwndParent.Handle);
			return new HandleRef(this, (IntPtr)mdiClient);
		}
	}
}
