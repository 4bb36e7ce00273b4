/*
 * Declares the main window contract that view models use to build WPF elements for containers,
 * modules, junctions and plugs, and to manage views and undo menus. It also declares the interface
 * that legacy GUI module hosts implement for visibility, sizing and widget building.
 */
using System;
using System.Windows;
using System.Windows.Controls;


public delegate void MessageBoxEventHandler(object sender, MessageBoxEventArgs args);



public interface IMainWindow
{
   void AddView(IntPtr frameWindow, int t, int l, int b, int r);

   bool ViewToFront(int objectHandle, int view_flag);
   
	void CloseAllViews();

	int closeExcessWindows();

	/// <summary>
	/// Implementations must set source, because ContainerViewModel.OnViewOpen reads source.Handle
	/// afterwards.
	/// </summary>
	Canvas CreateDragCanvas(ContainerViewModel svm, IntPtr viewHandle, IntPtr frameHandle, ref System.Windows.Interop.HwndSource source);
   StackPanel CreateModule( CugViewModel datacontext );
   UserControl CreateStructureGroup( CugViewModel datacontext );
   UserControl CreateJunction( CugViewModel datacontext );
	 FrameworkElement CreatePlug(SynthEditCli.PlugViewModel pvm, int docObHandle, int plugIdx);
	 
   void UpdateUndoMenus(bool p_CanUndo, bool p_CanRedo, string undo_description, string redo_description);
   void ActivateFrame(FrameworkElement WpfObject_);
   void ShowProperties(CugViewModel datacontext);
   int GetApproximateModuleFillColor();
	IntPtr MainWindowHandle();
}



	public interface ILegacyGuiModule
	{
		bool IsVisable();
        unsafe bool BuildWidget(ITopView * topView, NativeObjectList * new_objects);

		Size GetDefaultSize(double dpiX, double dpiY); // Asks the module how big it should be.
        /// <summary>
        /// Results come back through the ref flags; GuiModuleNonVisibile clears both.
        /// </summary>
        void CalcResizeability(ref bool retCanResizeX, ref bool retCanResizeY);
        void OnLegacyChildResized();
	}
