// Stand-in for DevExpress XPO's mapping attributes (DevExpress.Xpo.AssociationAttribute, AggregatedAttribute,
// SizeAttribute, PersistentAttribute, PersistentAliasAttribute, NonPersistentAttribute, KeyAttribute,
// ValueConverterAttribute): read by the stand-in's class metadata (Metadata/XPClassInfo.cs).
using System;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    /// <summary>
    /// Pairs a reference property with the collection property of the same association name on the other class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class AssociationAttribute : Attribute
    {
        public AssociationAttribute(string Name)
        {
            this.Name = Name;
        }

        public string Name { get; private set; }
    }

    /// <summary>
    /// The collection's objects are parts of their owner.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class AggregatedAttribute : Attribute
    {
    }

    /// <summary>
    /// The column size of a string member (100 when not given).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SizeAttribute : Attribute
    {
        public const int Unlimited = -1;

        public SizeAttribute(int Size)
        {
            this.Size = Size;
        }

        public int Size { get; private set; }
    }

    /// <summary>
    /// Stores the member, a non-public field too, under the given column name or its own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class PersistentAttribute : Attribute
    {
        public PersistentAttribute()
        {
        }

        public PersistentAttribute(string MapTo)
        {
            this.MapTo = MapTo;
        }

        public string MapTo { get; private set; }
    }

    /// <summary>
    /// A read-only property that criteria may name, standing for the persistent member in the expression.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PersistentAliasAttribute : Attribute
    {
        public PersistentAliasAttribute(string AliasExpression)
        {
            this.AliasExpression = AliasExpression;
        }

        public string AliasExpression { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class NonPersistentAttribute : Attribute
    {
    }

    /// <summary>
    /// The key member; with AutoGenerate a new object gets a new Guid.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class KeyAttribute : Attribute
    {
        public bool AutoGenerate { get; set; }
    }

    /// <summary>
    /// Stores the member as its converter's storage value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ValueConverterAttribute : Attribute
    {
        public ValueConverterAttribute(Type ConverterType)
        {
            Converter = (ValueConverter)Activator.CreateInstance(ConverterType);
        }

        public ValueConverter Converter { get; private set; }
    }
}
