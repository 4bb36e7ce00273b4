/*
 * Builds the view-model tree of a container. It resolves the handle to its engine object, wraps
 * each child by kind (recursing for nested containers), and indexes every wrapper by its native
 * pointer.
 */
using System;

public partial class ContainerViewModel
{
   unsafe public ContainerViewModel(int handle) : base(CDocOb.HandleToObject_Fn(handle))
   {
      container_ = (CContainer *)docObject_;

      for (int i = 0; i < container_->getChildCount(); ++i)
      {
         CDocOb * child = container_->getChild(i);
         DocObViewModel vm;
         switch (child->kind_)
         {
            case DocObKind.Container:
               vm = new ContainerViewModel(child->handle_);
               break;
            case DocObKind.Line:
               vm = new LineViewModel(child);
               break;
            // Any other kind, which in the engine is a module, gets a CugViewModel.
            default:
               vm = new CugViewModel(child);
               break;
         }
         vm.parent_ = this;
         children_.Add(vm);
         docobLookup_.Add((IntPtr)child, vm);
      }
   }

   // The shell's main window.
   public IMainWindow MainWindow()
   {
      return (IMainWindow)System.Windows.Application.Current.MainWindow;
   }
}
