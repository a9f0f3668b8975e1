// Stand-in for DevExpress.Xpo.Metadata.UtcDateTimeConverter: a date is stored in UTC and read back in local time.
using System;

namespace DevExpress.Xpo.Metadata
{
    public class UtcDateTimeConverter : ValueConverter
    {
        public override Type StorageType
        {
            get { return typeof(DateTime); }
        }

        public override object ConvertToStorageType(object value)
        {
            return value == null ? null : (object)((DateTime)value).ToUniversalTime();
        }

        public override object ConvertFromStorageType(object value)
        {
            return value == null ? null : (object)DateTime.SpecifyKind((DateTime)value, DateTimeKind.Utc).ToLocalTime();
        }
    }
}
