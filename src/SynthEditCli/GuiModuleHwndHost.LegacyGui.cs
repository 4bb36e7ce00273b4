using System;
using System.Windows;
using System.Windows.Media;
using System.Runtime.InteropServices;

public partial class GuiModuleHwndHost
{
	unsafe ITopView * topView_ = null;

	// Creates the proxie window that the module's legacy GUI lives in, under WPF's window.
	protected override unsafe HandleRef BuildWindowCore(HandleRef hwndParent)
	{
		// A window rebuilt under a new parent replaces the old proxie.
		OnDelete();

		emulatedParent = ParentProxie.Create(this, topView_, (void *)hwndParent.Handle);
		// isOpen marks that emulatedParent must be destroyed; OnDelete clears it first, so a
		// second call does nothing.
		isOpen = true;
		return new HandleRef(this, (IntPtr)emulatedParent->WindowID);
	}

	unsafe void OnDelete()
	{
		if (isOpen)
		{
			isOpen = false;
			ParentProxie.Destroy(emulatedParent);
			emulatedParent = null;
		}
	}

	// Keeps the module's view for the proxie, and follows the module and the element until they go.
	unsafe public bool BuildWidget(ITopView * topView, NativeObjectList * new_objects)
	{
		// BuildWindowCore hands topView_ to the proxie, so this must run before the host builds
		// its window.
		topView_ = topView;
		cugViewModel_.DoCloseEvent += model_DoCloseEvent;
		Unloaded += OnUnloaded;
		// Subscriptions are made whether or not m_cug is set; the result only reports that.
		return m_cug != null;
	}

	// The size the legacy GUI gave its window, in device-independent units.
	unsafe public Size GetDefaultSize(double dpiX, double dpiY)
	{
		// Zero until the proxie window exists.
		if (emulatedParent == null)
			return new Size(0.0, 0.0);

		int * rect = stackalloc int[4];
		MainWnd.GetWindowRect_Fn(emulatedParent->WindowID, rect);
		// e.g. 150 pixels wide at 144 dpi gives 150 * 96 / 144 = 100 units.
		return new Size((rect[2] - rect[0]) * 96.0 / dpiX, (rect[3] - rect[1]) * 96.0 / dpiY);
	}

	// A legacy GUI fixes the size it draws at; a side it leaves empty is the user's to size.
	unsafe public void CalcResizeability(ref bool retCanResizeX, ref bool retCanResizeY)
	{
		retCanResizeX = false;
		retCanResizeY = false;
		if (emulatedParent == null)
			return;

		int * rect = stackalloc int[4];
		MainWnd.GetWindowRect_Fn(emulatedParent->WindowID, rect);
		// A zero extent means that side is free: a rect of 10, 20, 10, 80 gives width resizable,
		// height fixed.
		retCanResizeX = rect[2] == rect[0];
		retCanResizeY = rect[3] == rect[1];
	}

	// The legacy GUI resized its window: the element takes the new size on each side the GUI fixes.
	public void OnLegacyChildResized()
	{
		DpiScale dpi = VisualTreeHelper.GetDpi(this);
		Size size = GetDefaultSize(dpi.PixelsPerInchX, dpi.PixelsPerInchY);

		bool canResizeX = false;
		bool canResizeY = false;
		CalcResizeability(ref canResizeX, ref canResizeY);
		if (!canResizeX)
			Width = size.Width;
		if (!canResizeY)
			Height = size.Height;
	}

	// The legacy GUI's context menu also offers the module's own commands.
	unsafe public void AddMenuItems2(IContextMenuBuilder * menu_builder, CPoint p_point)
	{
		MainWnd.AppendMenuW_Fn(menu_builder, CommandMgr.ID_EDIT_CLEAR, "Delete");
	}
}
