using System;
using System.Linq;
using System.Xml.Linq;
using GaldeRel.Xml;
using Xrmsdk = Microsoft.Xrm.Sdk;

namespace GaldeRel.Crm.Common2011.Metadata
{
    /// <summary>
    /// An attribute of a cached entity; the typed subclasses add what their kind carries.
    /// </summary>
    public class AttributeMetadata : BaseVisibleMetadataObject
    {
        public AttributeMetadata()
            : this(null, new XElement("AttributeMetadata"))
        {
        }

        public AttributeMetadata(BaseXMLObject Collection, XElement Element)
            : base(Collection, Element)
        {
        }

        /// <summary>
        /// The entity whose Attributes collection holds this attribute; null when detached.
        /// </summary>
        public EntityMetadata Entity
        {
            get { return Parent == null ? null : Parent.Parent as EntityMetadata; }
        }

        /// <summary>
        /// Labels are replaced only when CRM supplies at least one localized label.
        /// </summary>
        public virtual void PopulateFromCRMMetadata(Xrmsdk.Metadata.AttributeMetadata CRMAttributeMeta)
        {
            LogicalName = CRMAttributeMeta.LogicalName;
            MetadataId = CRMAttributeMeta.MetadataId;
            if (CRMAttributeMeta.DisplayName != null && CRMAttributeMeta.DisplayName.LocalizedLabels != null && CRMAttributeMeta.DisplayName.LocalizedLabels.Count > 0)
            {
                DisplayName = new Label(CRMAttributeMeta.DisplayName);
            }
            if (CRMAttributeMeta.Description != null && CRMAttributeMeta.Description.LocalizedLabels != null && CRMAttributeMeta.Description.LocalizedLabels.Count > 0)
            {
                Description = new Label(CRMAttributeMeta.Description);
            }
            IsValidForRead = CRMAttributeMeta.IsValidForRead.GetValueOrDefault();
            IsValidForUpdate = CRMAttributeMeta.IsValidForUpdate.GetValueOrDefault();
            IsValidForCreate = CRMAttributeMeta.IsValidForCreate.GetValueOrDefault();
            if (CRMAttributeMeta.AttributeType.HasValue)
            {
                AttributeType = (eAttributeTypeCode)(int)CRMAttributeMeta.AttributeType.Value;
            }
        }

        /// <summary>
        /// Null when no type is stored.
        /// </summary>
        public eAttributeTypeCode? AttributeType
        {
            get { return GetAttributeValue<eAttributeTypeCode?>("AttributeType"); }
            set { SetAttributeValue("AttributeType", value); }
        }

        /// <summary>
        /// Whether the attribute can be read, updated and set on create; the JavaScript
        /// intellisense files give them as the attribute's user privileges.
        /// </summary>
        public bool IsValidForRead
        {
            get { return GetAttributeValue<bool>("IsValidForRead"); }
            set { SetAttributeValue("IsValidForRead", value); }
        }

        public bool IsValidForUpdate
        {
            get { return GetAttributeValue<bool>("IsValidForUpdate"); }
            set { SetAttributeValue("IsValidForUpdate", value); }
        }

        public bool IsValidForCreate
        {
            get { return GetAttributeValue<bool>("IsValidForCreate"); }
            set { SetAttributeValue("IsValidForCreate", value); }
        }
    }

    public class AttributeMetadataCollection : BaseXMLCollectionObject<AttributeMetadata>
    {
        public AttributeMetadataCollection(EntityMetadata Parent, string CollectionName)
            : base(Parent, CollectionName)
        {
        }

        /// <summary>
        /// Matches on logical name. A new attribute is made as the class of this namespace named
        /// like the CRM metadata class (plain AttributeMetadata when there is none), added first so
        /// that it reaches its entity, then filled in.
        /// </summary>
        public void AddOrUpdateAttributeMetadata(Xrmsdk.Metadata.AttributeMetadata Metadata)
        {
            AttributeMetadata ExistingMetadata = this.Where(ChildMetadata => ChildMetadata.LogicalName == Metadata.LogicalName).FirstOrDefault();
            if (ExistingMetadata == null)
            {
                Type MetadataType = Type.GetType("GaldeRel.Crm.Common2011.Metadata." + Metadata.GetType().Name) ?? typeof(AttributeMetadata);
                ExistingMetadata = (AttributeMetadata)Activator.CreateInstance(MetadataType);
                Add(ExistingMetadata);
            }
            ExistingMetadata.PopulateFromCRMMetadata(Metadata);
        }

        /// <summary>
        /// The attribute of that logical name; null when there is none.
        /// </summary>
        public AttributeMetadata this[string LogicalName]
        {
            get { return this.Where(ChildMetadata => ChildMetadata.LogicalName == LogicalName).FirstOrDefault(); }
        }

        public bool Contains(string LogicalName)
        {
            return this[LogicalName] != null;
        }
    }
}
