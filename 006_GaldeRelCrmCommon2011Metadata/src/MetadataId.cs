/*
 * Wraps a single Guid as an XML element. MetadataIdCollection keeps a list of them, rebuilds
 * itself from the document by element name, and adds or removes ids without creating duplicates.
 */
using System;
using System.Linq;

using Sxml = GaldeRel.Xml;
using Xlinq = System.Xml.Linq;

namespace GaldeRel.Crm.Common2011.Metadata
{
    public class MetadataId : Sxml.BaseXMLObject
    {
        #region Constructors

        public MetadataId()
            : this(null, new Xlinq.XElement("MetadataId"))
        {
        }

        public MetadataId(Sxml.BaseXMLObject Collection, Xlinq.XElement Element)
            : base(Collection, Element)
        {
        }

        #endregion Constructors

        #region Properties

        public Guid Id
        {
            get
            {
                return GetAttributeValue<Guid>("Id", Guid.Empty);
            }
            set
            {
                SetAttributeValue<Guid>("Id", value);
            }
        }

        #endregion Properties
    }

    public class MetadataIdCollection : Sxml.BaseXMLCollectionObject<MetadataId>
    {
        public MetadataIdCollection(Sxml.BaseXMLObject Parent, string CollectionName)
            : base(Parent, CollectionName)
        {
        }

        /// <summary>
        /// Each child element's name is turned into a type name in this namespace. The type is then
        /// built through its (BaseXMLObject, XElement) constructor with this collection as parent.
        /// Elements whose name Type.GetType cannot resolve are skipped.
        /// </summary>
        protected override void LoadObjects()
        {
            foreach (Xlinq.XElement XElementTemp in Element.Elements())
            {
                var TypeTemp = Type.GetType(string.Format("{0}.{1}", "GaldeRel.Crm.Common2011.Metadata", XElementTemp.Name));
                if (TypeTemp != null)
                {
                    var Constructor = TypeTemp.GetConstructor(new Type[] { typeof(Sxml.BaseXMLObject), typeof(Xlinq.XElement) });
                    Add((MetadataId)Constructor.Invoke(new object[] { this, XElementTemp }));
                }
            }
        }

        /// <summary>
        /// Adds a new MetadataId only when no entry has this Id. An existing entry is left as it
        /// is, since Id is its only field.
        /// </summary>
        public void AddOrUpdateMetadataId(Guid Id)
        {
            var ExistingMetadata = this.Where(ChildMetadata => ChildMetadata.Id == Id).FirstOrDefault();
            if (ExistingMetadata == null)
            {
                ExistingMetadata = new MetadataId()
                {
                    Id = Id
                };
                Add(ExistingMetadata);
            }
        }

        public void Remove(Guid Id)
        {
            // Removes the first entry with this Id and does nothing when none matches.
            var ExistingMetadata = this.Where(ChildMetadata => ChildMetadata.Id == Id).FirstOrDefault();
            if (ExistingMetadata != null)
            {
                // Passing the MetadataId object selects the base collection's item overload rather
                // than this Guid one.
                Remove(ExistingMetadata);
            }
        }
    }
}
