/*
 * Keeps an option set as an XML-backed object with a name, a metadata id and an Options collection
 * of child option objects. PopulateFromMetadata rebuilds that collection from a CRM SDK option
 * set. For each SDK option, AddOption picks by class name the local option class that matches it,
 * so subclasses keep their extra values. The boolean set overrides the fill to add its two fixed
 * options.
 */
using System;
using System.Xml.Linq;
using GaldeRel.Xml;
using Xrmsdk = Microsoft.Xrm.Sdk;

namespace GaldeRel.Crm.Common2011.Metadata
{
    /// <summary>
    /// An option set held once per organisation; enum attributes refer to it by id.
    /// </summary>
    public class OptionSetMetadata : BaseMetadataObject
    {
        private BaseXMLCollectionObject<OptionMetadata> mOptions;

        public OptionSetMetadata()
            : this(null, new XElement("OptionSetMetadata"))
        {
        }

        public OptionSetMetadata(BaseXMLObject Collection, XElement Element)
            : base(Collection, Element)
        {
        }

        protected override void AfterConstruction()
        {
            base.AfterConstruction();
            // The collection is created here rather than in the constructor, so Options is null
            // until AfterConstruction has run.
            mOptions = new BaseXMLCollectionObject<OptionMetadata>(this, "Options");
        }

        public BaseXMLCollectionObject<OptionMetadata> Options
        {
            get { return mOptions; }
        }

        public string Name
        {
            get { return GetAttributeValue("Name"); }
            set { SetAttributeValue("Name", value); }
        }

        /// <summary>
        /// Replaces the options with CRM's; each option is made as the class of this namespace
        /// named like CRM's option class (status and state options keep their extra values).
        /// </summary>
        public virtual void PopulateFromMetadata(Xrmsdk.Metadata.OptionSetMetadataBase Metadata)
        {
            MetadataId = Metadata.MetadataId;
            Name = Metadata.Name;
            // Clearing first means that populating again from CRM replaces the options instead of
            // adding duplicates.
            Options.Clear();
            // Only the SDK's list-style option set carries an Options list. For other kinds, such
            // as the boolean set, the loop is skipped and the set stays empty until a subclass
            // adds options.
            Xrmsdk.Metadata.OptionSetMetadata OptionSetMeta = Metadata as Xrmsdk.Metadata.OptionSetMetadata;
            if (OptionSetMeta != null)
            {
                foreach (Xrmsdk.Metadata.OptionMetadata Option in OptionSetMeta.Options)
                {
                    AddOption(Option);
                }
            }
        }

        protected void AddOption(Xrmsdk.Metadata.OptionMetadata Metadata)
        {
            // Type.GetType, given a name with no assembly, looks only in the calling assembly and
            // the core library. So an SDK StatusOptionMetadata maps to this namespace's
            // StatusOptionMetadata if that class exists, otherwise to plain OptionMetadata. The
            // chosen class needs a public parameterless constructor for Activator.
            Type OptionType = Type.GetType("GaldeRel.Crm.Common2011.Metadata." + Metadata.GetType().Name) ?? typeof(OptionMetadata);
            OptionMetadata Option = (OptionMetadata)Activator.CreateInstance(OptionType);
            Options.Add(Option);
            Option.PopulateFromCRMMetadata(Metadata);
        }
    }

    /// <summary>
    /// A two-option set: false first, then true.
    /// </summary>
    public class BooleanOptionSetMetadata : OptionSetMetadata
    {
        public BooleanOptionSetMetadata()
            : this(null, new XElement("BooleanOptionSetMetadata"))
        {
        }

        public BooleanOptionSetMetadata(OptionSetMetadataCollection Collection, XElement Element)
            : base(Collection, Element)
        {
        }

        public override void PopulateFromMetadata(Xrmsdk.Metadata.OptionSetMetadataBase Metadata)
        {
            base.PopulateFromMetadata(Metadata);
            // The base call has already cleared the options and set the name and id. The false
            // option is added first, so it sits at index 0 and the true option at index 1.
            Xrmsdk.Metadata.BooleanOptionSetMetadata BooleanMeta = Metadata as Xrmsdk.Metadata.BooleanOptionSetMetadata;
            if (BooleanMeta != null)
            {
                AddOption(BooleanMeta.FalseOption);
                AddOption(BooleanMeta.TrueOption);
            }
        }
    }
}
