/*
 * Holds one CRM organization's connection settings, current solution, preferences and projects as
 * an XML-backed object. Each property reads or writes a named child element through the
 * BaseXMLObject accessors, and the three URL setters pass their value through FileHelper.FormatURL
 * before storing it. Projects live in a ProjectCollection created in the constructor. The file
 * lookups flatten every project's Files into one list and then filter it. AfterConstruction
 * supplies a solution reference and a preferences object when the getters return null for them.
 */
namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    using GaldeRel.Crm.Common2011;
    using GaldeRel.CRM_Solution_Manager.Helpers;
    using GaldeRel.Xml;

    public class CRMOrganization : BaseXMLObject
    {
        /// <summary>
        /// Created once per instance in the constructor and exposed only through the read-only
        /// Projects property, so callers cannot replace the collection.
        /// </summary>
        private ProjectCollection mProjects;

        /// <summary>
        /// Starts a detached organization with no parent and a fresh, empty Organization element.
        /// </summary>
        public CRMOrganization()
            : this(null, new XElement("Organization"))
        {
        }

        public CRMOrganization(BaseXMLObject Collection, XElement Element)
            : base(Collection, Element)
        {
            // The collection is bound to this organization under the name Projects.
            this.mProjects = new ProjectCollection(this, "Projects");
        }

        /// <summary>
        /// Base work runs first, and then missing children are filled in, so later code reading
        /// CurrentSolution or OrganizationPreferences gets a default object instead of null when
        /// the stored XML lacks them.
        /// </summary>
        protected override void AfterConstruction()
        {
            base.AfterConstruction();
            if (this.CurrentSolution == null)
            {
                // The default reference sets only LogicalName to solution, and its Id stays at the
                // fallback that EntityReference.Id returns when unset.
                this.CurrentSolution = new EntityReference { LogicalName = "solution" };
            }
            if (this.OrganizationPreferences == null)
            {
                this.OrganizationPreferences = new OrganizationPreferences(this, new XElement("OrganizationPreferences"));
            }
        }

        public string DiscoveryURL
        {
            get { return this.GetElementValue("DiscoveryURL"); }
            // The value is formatted by FileHelper.FormatURL before it is stored, so the getter
            // can return text that differs from what was assigned.
            set { this.SetElementValue("DiscoveryURL", FileHelper.FormatURL(value)); }
        }

        public string OrganizationURL
        {
            get { return this.GetElementValue("OrganizationURL"); }
            set { this.SetElementValue("OrganizationURL", FileHelper.FormatURL(value)); }
        }

        public string HomeRealmUri
        {
            get { return this.GetElementValue("HomeRealmUri"); }
            set { this.SetElementValue("HomeRealmUri", FileHelper.FormatURL(value)); }
        }

        public string OrganizationName
        {
            get { return this.GetElementValue("OrganizationName"); }
            set { this.SetElementValue("OrganizationName", value); }
        }

        public string OrganizationDisplayName
        {
            get { return this.GetElementValue("OrganizationDisplayName"); }
            set { this.SetElementValue("OrganizationDisplayName", value); }
        }

        public EntityReference CurrentSolution
        {
            get { return this.GetChildObject<EntityReference>("CurrentSolution"); }
            set { this.SetChildObject("CurrentSolution", value); }
        }

        public bool AutoBackupFilesOnPublish
        {
            // Reads as false when nothing is stored, so automatic backup on publish is off by
            // default.
            get { return this.GetElementValue<Boolean>("AutoBackupFilesOnPublish", false); }
            set { this.SetElementValue<Boolean>("AutoBackupFilesOnPublish", value); }
        }

        public Version AutoBackupSolutionVersion
        {
            // Version 1.0 is passed as the fallback, and OrganizationVersion below uses the same
            // fallback.
            get { return this.GetElementValue<System.Version>("AutoBackupSolutionVersion", new System.Version(1, 0)); }
            set { this.SetElementValue<System.Version>("AutoBackupSolutionVersion", value); }
        }

        public Version OrganizationVersion
        {
            get { return this.GetElementValue<System.Version>("OrganizationVersion", new System.Version(1, 0)); }
            set { this.SetElementValue<System.Version>("OrganizationVersion", value); }
        }

        public ProjectCollection Projects
        {
            get { return this.mProjects; }
        }

        /// <summary>
        /// Builds a new list on every call by appending each project's Files in project order. An
        /// organization with no projects gives an empty list, and each search below pays for this
        /// flattening again.
        /// </summary>
        public List<FileLinkBase> GetAllFiles()
        {
            List<FileLinkBase> lstReturn;

            lstReturn = new List<FileLinkBase>();

            foreach (ProjectBase projTemp in this.Projects)
            {
                lstReturn.AddRange(projTemp.Files);
            }

            return lstReturn;
        }

        public FileLinkBase FindFile(Guid Id, eResourceType Type)
        {
            // Requires both the CRM id and the resource type to match, and returns the first hit
            // in project order, or null when none match.
            return this.GetAllFiles().Where((FileTemp) => FileTemp.CRMId == Id && FileTemp.FileType == Type).FirstOrDefault();
        }

        public T FindFile<T>(Guid Id) where T : FileLinkBase
        {
            // Compares the exact runtime type, so subclasses of T are not found:
            // FindFile<ImageFile> can never match, because ImageFile is abstract and every image
            // is a GIFFile, JPGFile, PNGFile or ICOFile. Returns null when nothing matches.
            return this.GetAllFiles().Where((FileTemp) => FileTemp.CRMId == Id && FileTemp.GetType() == typeof(T)).Select((FileTemp) => FileTemp as T).FirstOrDefault();
        }

        public List<FileLinkBase> FindFiles(Guid Id)
        {
            // Returns every file with this CRM id whatever its type, possibly from several
            // projects, or an empty list when none match.
            return this.GetAllFiles().Where((FileTemp) => FileTemp.CRMId == Id).ToList();
        }

        public OrganizationPreferences OrganizationPreferences
        {
            get { return this.GetChildObject<OrganizationPreferences>("OrganizationPreferences"); }
            set { this.SetChildObject("OrganizationPreferences", value); }
        }
    }
}
