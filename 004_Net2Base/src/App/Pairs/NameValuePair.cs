/*
 * Holds a mutable name and value string, copies both from another pair, prints only the value, and
 * compares names with nulls never matching.
 */
using System;

namespace App.Pairs
{
    public class NameValuePair
    {
        private string name;
        private string value;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                // Without this., the setter's implicit value parameter would be assigned to itself
                // and the field would never change.
                this.value = value;
            }
        }
        public NameValuePair()
        {
        }
        public NameValuePair(string aa,string ab)
        {
            Name = aa;
            Value = ab;
        }
        public NameValuePair(NameValuePair aa)
        {
            Name = aa.Name;
            Value = aa.Value;
        }
        public override string ToString()
        {
            return Value;
        }
        public bool HasSameName(NameValuePair aa)
        {
            // An ordinal, case-sensitive match, so two null names give false, and a null argument
            // throws.
            return Name != null && aa.Name != null && Name.Equals(aa.Name);
        }
    }
}
