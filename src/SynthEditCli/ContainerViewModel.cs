/*
 * Mirrors a native container for WPF. It owns its children's view models, keeps the native host
 * windows that display it, and maps native doc-object addresses to view models. Opening a view
 * builds a drag canvas through the main window and hands the new HwndSource handle back to the
 * native host. Registered views are notified of events such as a child being removed.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Interop;
using SynthEdit.Win32;

public partial class ContainerViewModel : CugViewModel
{
   public event EventHandler DoScreenshotEvent;
   public event EventHandler DoDeleteContainerEvent;
   /// <summary>
   /// Owned children; Dispose closes and then disposes each one.
   /// </summary>
   public readonly System.Collections.Generic.List<DocObViewModel> children_ = new System.Collections.Generic.List<DocObViewModel>();

   unsafe CContainer * container_ = null;
   System.Collections.Generic.List<IntPtr> views_ = new System.Collections.Generic.List<IntPtr>();
   /// <summary>
   /// Keyed by the native doc object's address; DeleteChild drops the child's entry.
   /// </summary>
   Dictionary<IntPtr, DocObViewModel> docobLookup_ = new Dictionary<IntPtr,DocObViewModel>();

   #region CLOSING_AND_CLEANUP

   private void DeleteContainerChildren()
   {
      foreach (DocObViewModel ob in children_)
      {
          // Close comes before Dispose for each child, the same order DeleteChild uses.
          ob.Close();
          ob.Dispose();
      }
   }

   #endregion

   // Interactions
   unsafe public Canvas OnViewOpen(WpfHostWindow * w)
   {
      CVisualObWpfView * pview = WpfHostWindow.GetVisualObWpfView_Fn(WpfHostWindow.VisualObWpfView_GetFrameWnd_Fn(&w->view_));

      IntPtr hwnd = (IntPtr)pview->WindowID;
      IntPtr frame = (IntPtr)MainWnd.GetFrame_Fn(MainWnd.GetParent_Fn(pview->WindowID))->WindowID;

      HwndSource source = null;

      // CreateDragCanvas must assign source through the ref, because its Handle is read right
      // after.
      Canvas canvas = MainWindow().CreateDragCanvas(this, hwnd, frame, ref source);

      w->WindowID = (void *)source.Handle;
      return canvas;
   }

   public override void Close()
   {
      base.Close();
   }

   protected override void Dispose(bool disposing)
   {
      try
      {
         if (disposing)
         {
            // Free any other managed objects here.
            DeleteContainerChildren();
         }
      }
      finally
      {
         // Let the base class free it's resources.
         base.Dispose(disposing);      
      }
   }

   unsafe public void DragSelection(double cx, double cy)
   {
      // Coordinates are truncated to whole pixels, so 12.7 becomes 12.
      CContainer.DragSelection_Fn(container_, (uint)DragSelectionCommand.SelectAllModules,
         (int)cx, (int)cy);
   }

   unsafe public void ActivateFrameWindow(IntPtr hwnd)
   {
      // A zero insert-after handle with SWP_NOMOVE and SWP_NOSIZE changes only the Z order,
      // bringing the window to the top.
      MainWnd.SetWindowPos_Fn(((void *)hwnd), (void *)0, 0, 0, 0, 0,
          WindowMessages.SWP_NOMOVE | WindowMessages.SWP_NOSIZE);
   }

   unsafe public void DeleteChild(DocObViewModel child)
   {
      // Views are told before the child is closed, while it is still fully alive.
      NotifyViews(new DocObEventArgs(DocObEventType.DOE_REMOVING_SUB_CONT, child, IntPtr.Zero));
      child.Close();
      children_.Remove(child);

      DocObViewModel temp = null;
      if (docobLookup_.TryGetValue((IntPtr)(child.docObject_), out temp))
      {
         docobLookup_.Remove((IntPtr)child.docObject_);
      }

      child.Dispose();
   }

   unsafe public DocObViewModel ChildFromDocOb(CDocOb * d)
   {
      DocObViewModel docvm = null;

      IntPtr p = (IntPtr)d;
      // Depth-first: the local map, then this container, then each nested container; null if none
      // holds it.
      if (docobLookup_.TryGetValue(p, out docvm))
         return docvm;

      if (container_ == d)
         return this; // Main Cont.

      foreach (DocObViewModel i in children_)
      {
         ContainerViewModel cvm = (i as ContainerViewModel);
         if (cvm != null)
         {
            DocObViewModel child = cvm.ChildFromDocOb(d);

            if (child != null)
               return child;
         }
      }

      return null;
   }

   
   unsafe public CContainer * nativeContainer()
   {
      return container_;
   }

   unsafe public void RegisterView(WpfHostWindow * view)
   {
      views_.Add((IntPtr)view); 
   }

   unsafe public void UnRegisterView(WpfHostWindow * view)
   {
      views_.Remove((IntPtr)view);
   }

   unsafe public void NotifyViews(EventArgs e)
   {
      foreach (IntPtr v in views_)
      {
         SafeNativeMethods.WpfHostWindow_OnNotfy((WpfHostWindow*)v, this, e);
      }
   }

}
