/*
 * Holds a name and integer id for one enumerated choice, plus a reference to the menu object that
 * owns it.
 */
using System.Security.Permissions;

namespace SynthEditCli
{
    public class EnumValue
    {
        public object MenuOwner;

        public string Name
        {
            get { return Name_; }
            set { Name_ = value; }
        }

        public int Id
        {
            get { return Id_; }
            set { Id_ = value; }
        }

        private int Id_;
        private string Name_;
    }
}
