using System;
using System.Windows;
using System.Runtime.InteropServices;

public partial class GuiModuleHwndHost
{
	protected override HandleRef BuildWindowCore(HandleRef hwndParent)
	{
		throw new NotImplementedException();
	}

	void OnDelete()
	{
		throw new NotImplementedException();
	}

	unsafe public bool BuildWidget(ITopView * topView, NativeObjectList * new_objects)
	{
		throw new NotImplementedException();
	}

	public Size GetDefaultSize(double dpiX, double dpiY)
	{
		throw new NotImplementedException();
	}

	public void CalcResizeability(ref bool retCanResizeX, ref bool retCanResizeY)
	{
		throw new NotImplementedException();
	}

	public void OnLegacyChildResized()
	{
		throw new NotImplementedException();
	}

	unsafe public void AddMenuItems2(IContextMenuBuilder * menu_builder, CPoint p_point)
	{
		throw new NotImplementedException();
	}
}
