// Stand-in for DevExpress XPO's value converter base class (DevExpress.Xpo.Metadata.ValueConverter):
// a persistent property marked with a converter is stored as ConvertToStorageType's result and read
// back through ConvertFromStorageType.
using System;

namespace DevExpress.Xpo.Metadata
{
    public abstract class ValueConverter
    {
        public abstract Type StorageType { get; }

        public abstract object ConvertToStorageType(object value);

        public abstract object ConvertFromStorageType(object value);
    }
}
