/*
 * Holds the fields shared by both relationship kinds, the schema name and metadata id. The
 * subclasses copy these in by calling PopulateFromCRM here before their own fields.
 */
using Xlinq = System.Xml.Linq;
using Xrmsdk = Microsoft.Xrm.Sdk;
using Sxml = GaldeRel.Xml;

namespace GaldeRel.Crm.Common2011.Metadata
{
    public class RelationshipMetadataBase : BaseMetadataObject
    {
        #region Constructors

        public RelationshipMetadataBase()
            : this(null, new Xlinq.XElement("RelationshipMetadataBase"))
        {
        }

        public RelationshipMetadataBase(Sxml.BaseXMLObject Parent, Xlinq.XElement Element)
            : base(Parent, Element)
        {
        }

        #endregion Constructors

        #region Xrmsdk Overrides

        /// <summary>
        /// Overwrites both fields on each call. SchemaName reads back null when absent, since null
        /// is the default passed.
        /// </summary>
        public virtual void PopulateFromCRM(Xrmsdk.Metadata.RelationshipMetadataBase CRMMeta)
        {
            SchemaName = CRMMeta.SchemaName;
            MetadataId = CRMMeta.MetadataId;
        }

        #endregion Xrmsdk Overrides

        #region Properties

        public string SchemaName
        {
            get
            {
                return GetAttributeValue<string>("SchemaName", null);
            }
            set
            {
                SetAttributeValue("SchemaName", value);
            }
        }

        #endregion Properties
    }
}
