/*
 * Exposes a native host parameter to WPF data binding. Typed properties read and write parameter
 * fields through the GetField and SetField helpers. When the native side reports a field change,
 * OnParamUpdateFromHost turns the field into the name of the matching property. For value and
 * range fields it also uses the parameter's datatype. It then raises PropertyChanged so bound
 * controls re-read the value. Dispose releases resources only on the explicit disposal path.
 */
using System;
using System.ComponentModel;

namespace SynthEditCli
{
   public partial class ParameterViewModel : System.ComponentModel.INotifyPropertyChanged, IDisposable
   {
      #region PropertyChanged
      /// <summary>
      /// Raised by OnParamUpdateFromHost and NotifyPropertyChanged with the name of a property of
      /// this class.
      /// </summary>
      public virtual event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
      #endregion

      /// <summary>
      /// Native parameter behind this view model, handed out by NativeParameter.
      /// </summary>
      unsafe IGuiHostParameter * parameter_ = null;
      unsafe IPluginGuiHelper * ParameterNotificationHelper = null;

      #region Callback from ParameterProxie....

      /// <summary>
      /// The raised name depends only on field and, for value and range fields, on Datatype(); the
      /// method returns 0 in every case.
      /// </summary>
      public unsafe virtual int OnParamUpdateFromHost(int handle, ParameterFieldType field, int voice, void * data, int size)
      {
          String prop = null;

          // Example: a pF_Name update raises Name, and a pF_RangeHi update on a double parameter
          // raises RangeHiDouble.
          switch (field)
          {
              case ParameterFieldType.pF_Value:
                  {
                      // Chooses which typed value property changed; a datatype not listed here
                      // leaves prop null, so nothing is raised.
                      switch ((ParameterDatatypes)Datatype())
                      {
                          case ParameterDatatypes.pT_double: prop = "ValueDouble"; break;
                          case ParameterDatatypes.pT_int: prop = "ValueInt"; break;
                          case ParameterDatatypes.pT_string: prop = "ValueString"; break;
                          case ParameterDatatypes.pT_bool: prop = "ValueBool"; break;
                          // Enum parameters are bound through the int property, so pT_enum raises
                          // ValueInt just like pT_int.
                          case ParameterDatatypes.pT_enum: prop = "ValueInt"; break;
                      }
                  }
                  break;

              case ParameterFieldType.pF_Name:
                  prop = "Name";
                  break;

              case ParameterFieldType.pF_HostCommands:
                  prop = "HostCommands";
                  break;

              // The write-only HostCommand property sets this same field.
              case ParameterFieldType.pF_ExecuteHostCommand:
                  prop = "HostCommand";
                  break;

              case ParameterFieldType.pF_RangeLo:
                  // Ranges have double and int properties only; for any other datatype prop stays
                  // null.
                  switch ((ParameterDatatypes)Datatype())
                  {
                      case ParameterDatatypes.pT_double: prop = "RangeLoDouble"; break;
                      case ParameterDatatypes.pT_int: prop = "RangeLoInt"; break;
                  }
                  break;

              case ParameterFieldType.pF_RangeHi:
                  switch ((ParameterDatatypes)Datatype())
                  {
                      case ParameterDatatypes.pT_double: prop = "RangeHiDouble"; break;
                      case ParameterDatatypes.pT_int: prop = "RangeHiInt"; break;
                  }
                  break;

              case ParameterFieldType.pF_AssociatedEnumList:
                  prop = "EnumList";
                  break;

              // Fields whose case only breaks, and fields with no case at all, leave prop null and
              // raise nothing.
              case ParameterFieldType.pF_Index:
                  break;

              case ParameterFieldType.pF_IgnoreProgramChange:
                  prop = "IgnoreProgramChange";
                  break;

              case ParameterFieldType.pF_Private:
                  prop = "Private";
                  break;

              case ParameterFieldType.pF_HostCommandsHeader:
                  prop = "HostCommandsHeader";
                  break;

              case ParameterFieldType.pF_IsConnected:
                  break;

              case ParameterFieldType.pF_Hwnd:
                  break;

              case ParameterFieldType.pF_HwndHeight:
                  break;

              case ParameterFieldType.pF_HwndWidth:
                  break;

              case ParameterFieldType.pF_PleaseResubClock:
                  break;

              case ParameterFieldType.pF_ReadOnly:
                  break;

              case ParameterFieldType.pF_PropertiesDisplayLang:
                  break;

              case ParameterFieldType.pF_ChildTop:
                  break;

              case ParameterFieldType.pF_ChildLeft:
                  break;

              case ParameterFieldType.pF_ChildWidth:
                  break;

              case ParameterFieldType.pF_ChildHeight:
                  break;

              case ParameterFieldType.pF_TopLevelOb:
                  break;

              case ParameterFieldType.pF_ASPBits:
                  break;

              case ParameterFieldType.pF_VoiceCount:
                  break;

              case ParameterFieldType.pF_VoiceStat:
                  break;

              case ParameterFieldType.pF_VoiceSlowReleaseTime:
                  break;

              case ParameterFieldType.pF_Metric:
                  break;

              case ParameterFieldType.pF_VoiceData:
                  break;

              case ParameterFieldType.pF_PlugDescription:
                  break;

              case ParameterFieldType.pF_Breakpoint:
                  break;

              case ParameterFieldType.pF_MediaDuration:
                  break;

              case ParameterFieldType.pF_MediaPlayHead:
                  break;

              case ParameterFieldType.pF_MediaPlayHeadTime:
                  break;

              case ParameterFieldType.pF_MediaReset:
                  break;

              case ParameterFieldType.pF_Zone:
                  break;
              case ParameterFieldType.pF_ConnectionMode:
                  break;

              case ParameterFieldType.pF_AudioCodecStatus:
                  break;

              case ParameterFieldType.pF_IsHostControl:
                  // The name matches the lower-case property name exactly.
                  prop = "isHostControl";
                  break;

              case ParameterFieldType.pF_VstParameterIndex:
                  prop = "VstParameterIndex";
                  break;

              case ParameterFieldType.pF_VstDisplayType:
                  prop = "VstDisplayType";
                  break;

              case ParameterFieldType.pF_VstDisplayMin:
                  prop = "VstDisplayMin";
                  break;

              case ParameterFieldType.pF_VstDisplayMax:
                  prop = "VstDisplayMax";
                  break;

          }

          // Skips raising when the field maps to no property or when nobody is subscribed.
          if (prop != null && PropertyChanged != null)
              PropertyChanged(this, new PropertyChangedEventArgs(prop));

          return 0;
       }

      #endregion

      /// <summary>
      /// ValueDouble, ValueInt, ValueString and ValueBool all read pF_Value; only the one matching
      /// Datatype() is raised on change.
      /// </summary>
      public double ValueDouble
      {
          get { return this.GetFieldDouble(ParameterFieldType.pF_Value); }
          set { this.SetFieldDouble(ParameterFieldType.pF_Value, value); }
      }

      public int ValueInt
      {
          get { return this.GetFieldInt(ParameterFieldType.pF_Value); }
          set { this.SetFieldInt(ParameterFieldType.pF_Value, value); }
      }

      public String ValueString
      {
            get { return this.GetFieldString(ParameterFieldType.pF_Value); }
            set { this.SetFieldString(ParameterFieldType.pF_Value, value); }
      }

      public bool ValueBool
      {
          get { return this.GetFieldBool(ParameterFieldType.pF_Value); }
          set { this.SetFieldBool(ParameterFieldType.pF_Value, value); }
      }

      /// <summary>
      /// Range limits for double parameters; RangeLoInt and RangeHiInt cover int parameters on the
      /// same fields.
      /// </summary>
      public double RangeHiDouble
      {
          get { return this.GetFieldDouble(ParameterFieldType.pF_RangeHi); }
          set { this.SetFieldDouble(ParameterFieldType.pF_RangeHi, value); }
      }
      
      public double RangeLoDouble
      {
          get	{ return this.GetFieldDouble(ParameterFieldType.pF_RangeLo); }
          set	{ this.SetFieldDouble(ParameterFieldType.pF_RangeLo, value); }
      }

      public int RangeLoInt
      {
          get	{ return this.GetFieldInt(ParameterFieldType.pF_RangeLo); }
          set	{ this.SetFieldInt(ParameterFieldType.pF_RangeLo, value);	}
      }

      public int RangeHiInt
      {
          get { return this.GetFieldInt(ParameterFieldType.pF_RangeHi); }
          set {	this.SetFieldInt(ParameterFieldType.pF_RangeHi, value); }
      }


      public bool isHostControl
      {
          get { return GetFieldBool(ParameterFieldType.pF_IsHostControl); }
      }

      public bool isVisibleInPropertiesPane
      {
          get {
              // Hidden only when both flags are set: a host control that is also private gives ret
              // true and the property false, and any other combination stays visible.
              bool ret = GetFieldBool(ParameterFieldType.pF_IsHostControl) && GetFieldBool(ParameterFieldType.pF_Private);
              return !ret;
          }
      }

      /// <summary>
      /// VST export settings, each read and written straight through its own field.
      /// </summary>
      public int VstParameterIndex
      {
          get { return GetFieldInt(ParameterFieldType.pF_VstParameterIndex); }
          set { SetFieldInt(ParameterFieldType.pF_VstParameterIndex, value); }
      }

      public int VstDisplayType
      {
          get { return GetFieldInt(ParameterFieldType.pF_VstDisplayType); }
          set { SetFieldInt(ParameterFieldType.pF_VstDisplayType, value); }
      }

      public double VstDisplayMin
      {
          get { return GetFieldDouble(ParameterFieldType.pF_VstDisplayMin); }
          set { SetFieldDouble(ParameterFieldType.pF_VstDisplayMin, value); }
      }

      public double VstDisplayMax
      {
          get { return GetFieldDouble(ParameterFieldType.pF_VstDisplayMax); }
          set { SetFieldDouble(ParameterFieldType.pF_VstDisplayMax, value); }
      }

      /// <summary>
      /// Write-only: assigning a command number writes pF_ExecuteHostCommand, and there is no
      /// getter to read it back.
      /// </summary>
      public int HostCommand
      {
          set { SetFieldInt(ParameterFieldType.pF_ExecuteHostCommand, value); }
      }

      unsafe public IGuiHostParameter * NativeParameter()
      {
         return parameter_;
      }

      /// <summary>
      /// Lets other code raise a change for any property name, for example after a field change
      /// that the host callback does not map.
      /// </summary>
      public void NotifyPropertyChanged( String info )
      {
          if (PropertyChanged != null)
              PropertyChanged(this, new PropertyChangedEventArgs(info));
      }

      protected virtual void Dispose(bool disposing)
      {
          // Resources are released only on the explicit Dispose path; with disposing false nothing
          // is done here.
          if (disposing)
          {
              ReleaseResources();
          }
      }

      public void Dispose()
      {
          Dispose(true);
          // Finalization is suppressed because cleanup has already run.
          GC.SuppressFinalize(this);
      }
   }

}
