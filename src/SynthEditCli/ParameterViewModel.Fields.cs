/*
 * Wraps one engine host parameter for the shell. It reads and writes the parameter's fields as
 * typed values, always at voice 0, and turns its enum-list fields into EnumValue lists. The
 * constructor registers a native helper so the host's changes reach this view model, and
 * ReleaseResources must unregister and free it before the parameter goes.
 */
using System;
using System.Collections.Generic;

namespace SynthEditCli
{
   public partial class ParameterViewModel
   {
      public unsafe ParameterViewModel(IGuiHostParameter * parameter)
      {
          parameter_ = parameter;
          // The helper holds a GCHandle to this object, which keeps it reachable until
          // ReleaseResources frees it.
          ParameterNotificationHelper = IPluginGuiHelper.Create(this);
          parameter_->RegisterHelper(ParameterNotificationHelper);
      }

      public unsafe void ReleaseResources()
      {
          if (ParameterNotificationHelper != null)
          {
              // Unregistering first stops the host from handing changes to a helper that is about
              // to be freed.
              parameter_->UnRegisterHelper(ParameterNotificationHelper);
              IPluginGuiHelper.Destroy(ParameterNotificationHelper);
              ParameterNotificationHelper = null;
          }
      }

      public unsafe int Datatype()
      {
          return parameter_->getDatatype();
      }

      public unsafe double GetFieldDouble(ParameterFieldType field)
      {
          double value = 0.0;
          // The value is copied as raw bytes; a field that was never set leaves the 0 default.
          parameter_->getValue(field, 0, &value, sizeof(double));
          return value;
      }

      public unsafe void SetFieldDouble(ParameterFieldType field, double value)
      {
          parameter_->setValue(field, 0, &value, sizeof(double));
      }

      public unsafe int GetFieldInt(ParameterFieldType field)
      {
          int value = 0;
          parameter_->getValue(field, 0, &value, sizeof(int));
          return value;
      }

      public unsafe void SetFieldInt(ParameterFieldType field, int value)
      {
          parameter_->setValue(field, 0, &value, sizeof(int));
      }

      public unsafe bool GetFieldBool(ParameterFieldType field)
      {
          bool value = false;
          parameter_->getValue(field, 0, &value, sizeof(bool));
          return value;
      }

      public unsafe void SetFieldBool(ParameterFieldType field, bool value)
      {
          parameter_->setValue(field, 0, &value, sizeof(bool));
      }

      public unsafe String GetFieldString(ParameterFieldType field)
      {
          int size = parameter_->getSize(field);
          // The size is in bytes: 10 bytes are 5 UTF-16 chars, so 6 are allocated and only 5
          // become the string; an unset field gives an empty string.
          char* text = stackalloc char[size / sizeof(char) + 1];
          parameter_->getValue(field, 0, text, size);
          return new String(text, 0, size / sizeof(char));
      }

      public unsafe void SetFieldString(ParameterFieldType field, String value)
      {
          // The length is passed in bytes with no terminator, which is how GetFieldString reads it
          // back.
          fixed (char* text = value)
              parameter_->setValue(field, 0, text, value.Length * sizeof(char));
      }

      public String Name
      {
          get { return GetFieldString(ParameterFieldType.pF_Name); }
      }

      public bool Private
      {
          get { return GetFieldBool(ParameterFieldType.pF_Private); }
      }

      public unsafe int GroupOrder
      {
          get { return parameter_->getGroupOrder(); }
      }

      public unsafe int GroupId
      {
          get { return parameter_->getGroupId(); }
      }

      public List<EnumValue> EnumList
      {
          get { return EnumValues(ParameterFieldType.pF_AssociatedEnumList, null); }
      }

      public List<EnumValue> HostCommands
      {
          // Host-command items carry this view model as their menu owner, while EnumList items
          // carry null.
          get { return EnumValues(ParameterFieldType.pF_HostCommands, this); }
      }

      List<EnumValue> EnumValues(ParameterFieldType field, object menuOwner)
      {
          List<EnumValue> values = new List<EnumValue>();
          // For "A, B=3, C" the walker yields ids 0, 3 and 4 with the trimmed names A, B and C.
          it_enum_list it = new it_enum_list(GetFieldString(field));
          for (it.First(); !it.IsDone(); it.Next())
          {
              EnumValue v = new EnumValue();
              v.Id = it.CurrentId();
              v.Name = it.CurrentText();
              v.MenuOwner = menuOwner;
              values.Add(v);
          }
          return values;
      }
   }
}
