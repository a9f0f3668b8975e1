/*
 * Keeps a document of organization metadata sets, possibly compressed, and forwards the change
 * event of each one as a single event on the cache. AfterConstruction builds the collection from
 * the document and wires every organization, both those loaded and those added later, to a private
 * handler that re-raises OrganizationMetadataChanged with the cache as sender. A static logger,
 * settable by callers, backs the internal logging helpers; leaving it null turns logging off.
 */
using System;

using Microsoft.Crm.Sdk;

using Sxml = GaldeRel.Xml;
using Xlinq = System.Xml.Linq;
using Xrmsdk = Microsoft.Xrm.Sdk;
using Logger = BitFactory.Logging;

namespace GaldeRel.Crm.Common2011.Metadata
{
    public class MetadataCache : Sxml.BaseXMLDocument<MetadataCache>
    {
        #region Events

        public event EventHandler<EntityMetadataChangedEventArgs> OrganizationMetadataChanged;

        public static Logger.Logger Logger;

        #endregion Events

        #region Member Variables

        private Sxml.BaseXMLCollectionObject<OrganizationMetadata> mOrganizationMetadatas;

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Starts from an empty document bound to the given file name.
        /// </summary>
        public MetadataCache(string FileName, bool IsCompressed)
            : this(FileName, new Xlinq.XDocument(), IsCompressed)
        {
        }

        public MetadataCache(Xlinq.XDocument Document, bool IsCompressed)
            : this(null, Document, IsCompressed)
        {
        }

        protected MetadataCache(string FileName, Xlinq.XDocument Document, bool IsCompressed)
            : base(FileName, Document, "CRMSolutionManagerMetadataCache", IsCompressed)
        {
        }

        /// <summary>
        /// Runs the setup that needs the document in place. It stamps FileVersion as 1.0 on every
        /// construction, replacing any version read from the document.
        /// </summary>
        protected override void AfterConstruction()
        {
            mOrganizationMetadatas = new Sxml.BaseXMLCollectionObject<OrganizationMetadata>(this, "OrganizationMetadatas");
            FileVersion = new Version(1, 0);

            // Covers the organizations already loaded from the document, which were added before
            // the ItemAdded handler below existed.
            foreach (OrganizationMetadata OrgMeta in mOrganizationMetadatas)
            {
                OrgMeta.OrganizationMetadataChanged += new EventHandler<EntityMetadataChangedEventArgs>(OrgMeta_OrganizationMetadataChanged);
            }
            mOrganizationMetadatas.ItemAdded += (sender, e) => { e.Item.OrganizationMetadataChanged += new EventHandler<EntityMetadataChangedEventArgs>(OrgMeta_OrganizationMetadataChanged); };
            // A new delegate over the same method and target equals the one added, so -= detaches
            // it.
            mOrganizationMetadatas.ItemRemoved += (sender, e) => { e.Item.OrganizationMetadataChanged -= new EventHandler<EntityMetadataChangedEventArgs>(OrgMeta_OrganizationMetadataChanged); };
        }

        #endregion Constructors

        #region Local Methods

        private void OrgMeta_OrganizationMetadataChanged(object sender, EntityMetadataChangedEventArgs e)
        {
            // Raises only when something is subscribed; the organization's event args pass through
            // unchanged, but the sender becomes the cache.
            if (OrganizationMetadataChanged != null)
            {
                OrganizationMetadataChanged(this, e);
            }
        }

        #endregion Local Methods

        #region Properties

        public Sxml.BaseXMLCollectionObject<OrganizationMetadata> OrganizationMetadatas
        {
            get { return mOrganizationMetadatas; }
        }

        public Version FileVersion
        {
            get
            {
                return GetAttributeValue<Version>("FileVersion", new Version(1, 0));
            }
            private set
            {
                SetAttributeValue<Version>("FileVersion", value);
            }
        }

        #endregion Properties

        #region Logging Methods

        /// <summary>
        /// Info is a composite format string; for example LogInfo("Loaded {0} entities", 12) logs
        /// "Loaded 12 entities". Nothing happens while Logger is null.
        /// </summary>
        internal static void LogInfo(string Info, params object[] parameters)
        {
            if (Logger != null)
            {
                Logger.LogInfo(string.Format(Info, parameters));
            }
        }

        internal static void LogException(Exception ex)
        {
            if (Logger != null)
            {
                Logger.LogException(ex);
            }
        }

        #endregion Logging Methods
    }
}
