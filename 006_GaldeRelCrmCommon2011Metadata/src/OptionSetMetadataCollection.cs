/*
 * Holds an organization's option sets, rebuilds them from the document by element name, and merges
 * SDK option sets in by metadata id. EnumAttributeMetadata calls AddOrUpdateOptionSetMetadata, so
 * each option set is stored once however many attributes use it; removal also works by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Metadata;
using Sxml = GaldeRel.Xml;
using Xlinq = System.Xml.Linq;

namespace GaldeRel.Crm.Common2011.Metadata
{
    public class OptionSetMetadataCollection : Sxml.BaseXMLCollectionObject<OptionSetMetadata>
    {
        public OptionSetMetadataCollection(Sxml.BaseXMLObject Parent, string CollectionName)
            : base(Parent, CollectionName)
        { }

        /// <summary>
        /// Each child element's name picks a class in this namespace, which is built through its
        /// (OptionSetMetadataCollection, XElement) constructor. Elements with no matching type are
        /// skipped.
        /// </summary>
        protected override void LoadObjects()
        {
            foreach (Xlinq.XElement XElementTemp in Element.Elements())
            {
                var TypeTemp = Type.GetType(string.Format("{0}.{1}", "GaldeRel.Crm.Common2011.Metadata", XElementTemp.Name));
                if (TypeTemp != null)
                {
                    var Constructor = TypeTemp.GetConstructor(new Type[] { typeof(OptionSetMetadataCollection), typeof(Xlinq.XElement) });
                    Add((OptionSetMetadata)Constructor.Invoke(new object[] { this, XElementTemp }));
                }
            }
        }

        public void AddOrUpdateOptionSetMetadata(Microsoft.Xrm.Sdk.Metadata.OptionSetMetadataBase Metadata)
        {
            // Matching is by MetadataId alone.
            var ExistingMetadata = this.Where(ChildMetadata => ChildMetadata.MetadataId == Metadata.MetadataId).FirstOrDefault();
            if (ExistingMetadata == null)
            {
                // The class is chosen only when the entry is new: boolean SDK sets become
                // BooleanOptionSetMetadata and every other kind OptionSetMetadata. An existing
                // entry keeps its class.
                if (Metadata is Microsoft.Xrm.Sdk.Metadata.BooleanOptionSetMetadata)
                {
                    ExistingMetadata = new BooleanOptionSetMetadata();
                }
                else
                {
                    ExistingMetadata = new OptionSetMetadata();
                }
                // Added first, then filled by the same populate call that updates existing
                // entries.
                Add(ExistingMetadata);
            }
            ExistingMetadata.PopulateFromMetadata(Metadata);
        }

        public void Remove(Guid OptionSetMetadataId)
        {
            // Removes the first match only; an unknown id does nothing.
            var ExistingMetadata = this.Where(ChildMetadata => ChildMetadata.MetadataId == OptionSetMetadataId).FirstOrDefault();
            if (ExistingMetadata != null)
            {
                Remove(ExistingMetadata);
            }
        }

        public void Remove(Microsoft.Xrm.Sdk.Metadata.OptionSetMetadata Metadata)
        {
            // Passes the id as a Guid, which selects the Guid overload here that removes the
            // entry with a matching metadata id.
            Guid MetadataId = Metadata.MetadataId.GetValueOrDefault();
            Remove(MetadataId);
        }
    }
}
