using System;
using System.Windows;

/// <summary>
/// Used for modules with no GUI.
/// We still need this class to create a valid WPF window though.
/// </summary>
partial class GuiModuleNonVisibile : System.Windows.FrameworkElement, ILegacyGuiModule, IDisposable
{
    unsafe ParentProxieNonVisible * emulatedParent = null;
	
	unsafe NativeGuiModule * m_cug = null;
    CugViewModel cugViewModel_ = null;

	unsafe public GuiModuleNonVisibile (CugViewModel cugViewModel, NativeGuiModule * cug)
	{
		m_cug = cug;
        cugViewModel_ = cugViewModel;
        // This subscription keeps this object reachable from the view model for as long as the
        // view model lives.
        cugViewModel_.DoCloseEvent += OnModuleDeleted;
	}

    public virtual bool IsVisable()
    {
		return false;
    }

    public virtual bool CanResizeHorizontal()
    {
        return false;
    }

    public virtual bool CanResizeVertical()
    {
        return false;
    }

    public virtual void CalcResizeability( ref bool retCanResizeX, ref bool retCanResizeY)
    {
        // A module with no GUI can be resized in neither direction.
        retCanResizeY = false;
        retCanResizeX = false;
    }

    public virtual System.Windows.Size  GetDefaultSize(double dpiX, double dpiY)
    {
        // A zero size makes the element take no layout space at any DPI.
        Size ret = new Size(0.0, 0.0);
        return ret;
    }

    public virtual void OnLegacyChildResized()
    {}

    unsafe public NativeGuiModule * GetCug() 
    {
		return m_cug;
    }

    protected virtual void Dispose(bool disposing)
    {
       // A false argument does nothing, so ReleaseResources runs only through an explicit
       // Dispose().
       if (disposing == true)
       {
            ReleaseResources();
       }
    }

    public void Dispose()
    {
       Dispose(true);
       GC.SuppressFinalize(this);    // tell that garbage collector that an explicit (user) call to Dispose has been made
    }
}
