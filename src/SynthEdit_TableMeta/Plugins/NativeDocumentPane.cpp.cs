using System;
using System.Runtime.InteropServices;

namespace SynthEditCli
{
	public partial class NativeDocumentPane
	{
		protected override HandleRef BuildWindowCore(HandleRef hwndParent)
		{
			throw new NotImplementedException();
		}
	}
}
