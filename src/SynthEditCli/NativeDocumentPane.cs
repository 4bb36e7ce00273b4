using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace SynthEditCli
{
	public partial class NativeDocumentPane : HwndHost, IKeyboardInputSink, IKeyboardInputSite
	{
        public NativeDocumentPane()
		{
			// If the list cannot be made, Dispose(true) runs before the exception leaves the
			// constructor.
			bool fullyCreated = false;
			try
			{
				childWindows = new System.Collections.Generic.List<MdiWindowsInfo>();
				fullyCreated = true;
			}
			finally
			{
				if (!fullyCreated)
				{
					// pre-empt finalization.
					Dispose(true);
				}
			}
		}

        protected System.Collections.Generic.List<MdiWindowsInfo> childWindows;

		#region Keyboard Handling
    	public virtual IKeyboardInputSink Sink
   	   {
      		get { return this; }
   	   }

    	public virtual void Unregister()
    	{}

        /// <summary>
        /// Notification that focus has left the last item in the tabbing order of this element.
        /// </summary>
        public virtual bool OnNoMoreTabStops(TraversalRequest request)
        {
            // Pass on to site element (does movement correctly when nested).
            return ((IKeyboardInputSink)this).KeyboardInputSite.OnNoMoreTabStops(request);
        }

        /// <summary>
        /// Wpf has a mis-feature. Focus for MDI effects only the active child of any one time. This gets around that by watching for new MDI children being created.
        /// </summary>
        public void OnCanvasAdded(IntPtr frameHandle, Object hwndSource)
        {
            // The frame is recorded before the cast. A hwndSource that is not an
            // IKeyboardInputSink throws here but stays in the list.
            childWindows.Add(new MdiWindowsInfo(frameHandle, hwndSource));
            ((IKeyboardInputSink)hwndSource).KeyboardInputSite = this;
        }

        public void OnDestroyFrameWindow(IntPtr frameHandle)
        {
            // Only the first entry with this frame is removed. The break right after Remove is
            // required, because changing the list ends the enumeration.
            foreach (MdiWindowsInfo c in childWindows)
            {
                if (c.frameHwnd == frameHandle)
                {
                    ((IKeyboardInputSink)c.hwndSource).KeyboardInputSite = null;
                    childWindows.Remove(c);
                    break;
                }
            }
        }

		#endregion


		unsafe public IntPtr GetFrame()
		{
			// GW_CHILD gives the child at the top of the Z order, or zero when no frame is open.
			NativeWindowHandle * MDIFrame = MainWnd.GetWindow_Fn((void *)Handle, MainWnd.GW_CHILD);
			return (IntPtr)(MDIFrame);
		}

        unsafe public void closeWindows()
        {
            // close all child windows.
            NativeWindowHandle * w = MainWnd.GetWindow_Fn((void*)this.Handle, MainWnd.GW_CHILD);
            if (w != null)
            {
                do
                {
                    // The next sibling is read before WM_CLOSE is sent, because a closed window
                    // can no longer be used to walk to the next one.
                    NativeWindowHandle * w1 = w;
                    w = MainWnd.GetWindow_Fn(w1, MainWnd.GW_HWNDNEXT);
                    MainWnd.SendMessageW_Fn((void*)w1, (uint)MainWnd.WM_CLOSE, (uint)0, (void*)0 );
                }
                while (w != null);
            }
        }

	    protected override void DestroyWindowCore(HandleRef hwnd)
         {
            IntPtr hwnd2 = hwnd.Handle;
            unsafe
            {
               MainWnd.DestroyWindow_Fn((void *)hwnd2);
            }
         }

		#region Keyboard Input

		// Implements TabInto the MDI Child window by focusing the top child.
		protected virtual unsafe bool TabInto(TraversalRequest request)
		{
			// Assume each view is a top level window!
			NativeWindowHandle * Child = MainWnd.GetWindow_Fn((void *)Handle, MainWnd.GW_CHILD);

            // Only the topmost frame is tried. If no canvas was added for it, tabbing in fails and
            // returns false.
            foreach (MdiWindowsInfo c in childWindows)
            {
                if (c.frameHwnd == (IntPtr)Child)
                {
                    HwndSource hSource = (c.hwndSource as HwndSource);
                    MainWnd.SetFocus_Fn((void*)hSource.Handle);
                    return true;
                }
            }

			return false;
		}

		bool IKeyboardInputSink.TabInto(TraversalRequest request)
		{
			// Forward to virtual.
			return this.TabInto(request);
		}

		protected override unsafe IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam,
                                       ref bool handled)
		{
			// WM_PARENTNOTIFY comes for deeper descendants as well. Matching lParam against the
			// recorded frame handles ignores every window that is not a frame.
			if (msg == MainWnd.WM_PARENTNOTIFY)
			{
				// The low word of wParam is the child's event, and lParam is that child's handle.
				if ((ushort)wParam.ToInt32() == MainWnd.WM_DESTROY)
				{
					// Got a child window closing...
					OnDestroyFrameWindow(lParam);
				}
			}

			// The message is never marked handled, so the base class still processes it.
			return base.WndProc (hwnd, msg, wParam, lParam, ref handled);
		}

		#endregion
	}

}
