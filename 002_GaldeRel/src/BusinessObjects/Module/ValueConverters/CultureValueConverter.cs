/*
 * Stores a CultureInfo property as a string column for XPO. Saving writes the culture's Name, and
 * loading builds a new CultureInfo from that name.
 */
using System;
using DevExpress.Xpo.Metadata;

namespace BusinessObjects.Module.ValueConverters
{
    public class CultureValueConverter : ValueConverter
    {
		public override object ConvertFromStorageType(object value) 
        {
            // A null or empty stored value reads back as null, not as the invariant culture that
            // an empty name would produce.
            if (value != null && !string.IsNullOrEmpty(value.ToString()))
            {
                return new System.Globalization.CultureInfo((string)value);
            }
            else
            {
                return null;
            }
        }
        public override object ConvertToStorageType(object value)
        {
            if (value != null)
            {
                return ((System.Globalization.CultureInfo)value).Name;
            }
            return null;
        }

        public override Type StorageType
        {
            get { return typeof(string); }
        }
    }
}
