/*
 * Hosts a native legacy GUI module window inside WPF and keeps the module pointer and its view
 * model. OnDelete runs when the view model raises its close event, when the element unloads, and
 * on explicit disposal. The native window is destroyed through MainWnd.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Windows.Input;

public partial class GuiModuleHwndHost : System.Windows.Interop.HwndHost, ILegacyGuiModule, IKeyboardInputSink
{
	CugViewModel cugViewModel_;
	unsafe NativeGuiModule * m_cug = null;
  unsafe ParentProxie * emulatedParent = null;
  bool isOpen = false;

	unsafe public GuiModuleHwndHost( CugViewModel cugViewModel, NativeGuiModule * hod )
	{
		cugViewModel_ = cugViewModel;
		m_cug = hod;
		emulatedParent = null;
		isOpen = false;
	}

  protected override unsafe void DestroyWindowCore(HandleRef hwnd)
  {
    MainWnd.DestroyWindow_Fn((void *)(hwnd.Handle));
  }

  public virtual bool TabInto(TraversalRequest request)
  {
    // Returning false keeps keyboard tab navigation from moving into the hosted window.
    return false;
  }

  public virtual unsafe bool IsVisable()
  {
    return (WpfGui.Visible_Fn(emulatedParent));
  }

	unsafe public NativeGuiModule * GetCug() {
		return m_cug;
	}

	public void model_DoCloseEvent(Object sender, EventArgs e)
	{
		OnDelete();
	}

	public void OnUnloaded(object sender, RoutedEventArgs e)
	{		
		OnDelete();
		// Unsubscribing stops a later close event from calling OnDelete again.
		cugViewModel_.DoCloseEvent -= model_DoCloseEvent;
	}

   


	protected override void Dispose(bool disposing)
	{
	  try
	  {
	  	if (disposing)
	  	{
	  	   // Free any other managed objects here.
	  		OnDelete();
	  	}
	  }
	  finally
	  {
	  	// Let the base class free it's resources.
	  	base.Dispose(disposing);
	  }
	}
}

    /// <summary>
    /// Used to keep track off MDI children.
    /// </summary>
    public class MdiWindowsInfo
    {
        public IntPtr frameHwnd = IntPtr.Zero;
        /// <summary>
        /// Typed as Object; NativeDocumentPane casts it to HwndSource and to IKeyboardInputSink.
        /// </summary>
        public Object hwndSource = null;

        public MdiWindowsInfo(IntPtr fhw, Object hs)
        {
            frameHwnd = fhw;
            hwndSource = hs;
        }
    }
