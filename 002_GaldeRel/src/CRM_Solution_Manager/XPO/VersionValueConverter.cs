/*
 * Stores a Version as its string form and parses it back, passing null through both ways. A stored
 * string that Version cannot parse throws from the Version constructor.
 */
namespace CRM_Solution_Manager.XPO
{
    using System;
    using DevExpress.Xpo.Metadata;

    public class VersionValueConverter : ValueConverter
    {

        public override object ConvertFromStorageType(object value)
        {
            if (value != null)
                return new Version((string)value);
            else
                return null;
        }

        public override object ConvertToStorageType(object value)
        {
            if (value != null)
                return ((Version)value).ToString();
            else
                return null;
        }

        public override Type StorageType
        {
            get { return typeof(string); }
        }
    }
}
