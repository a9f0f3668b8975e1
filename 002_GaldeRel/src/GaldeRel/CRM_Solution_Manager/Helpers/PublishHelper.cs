using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using BitFactory.Logging;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using Microsoft.Xrm.Sdk;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    /// <summary>
    /// What came of sending a file to CRM: the file, the record sent for it, and whether it got
    /// there.
    /// </summary>
    internal class UpdateResult
    {
        #region Member Variables

        private FileLinkBase mFile;
        private Entity mEntity;
        private bool mSuccessfull;
        private string mError;

        #endregion

        #region Constructor(s)

        public UpdateResult(FileLinkBase File, Entity Entity, bool Successfull, string Error = null)
        {
            mFile = File;
            mEntity = Entity;
            mSuccessfull = Successfull;
            mError = Error;
        }

        #endregion

        #region Properties

        public FileLinkBase File
        {
            get { return mFile; }
        }

        public Entity Entity
        {
            get { return mEntity; }
        }

        public bool Successfull
        {
            get { return mSuccessfull; }
        }

        public string Error
        {
            get { return mError; }
        }

        #endregion
    }

    /// <summary>
    /// Sends linked files to CRM: builds the record of each kind of file from its content on
    /// disk, creates it (adding it to the solution) or updates it, and publishes it, keeping a
    /// backup of what was published when the organization keeps backups.
    /// </summary>
    internal class PublishHelper
    {
        #region Member Variables

        private Logger mLogger;

        #endregion

        #region Constructor(s)

        public PublishHelper(Logger Logger)
        {
            mLogger = Logger;
        }

        #endregion

        #region Update

        /// <summary>
        /// Sends the file's current content in CRMEntity (or, when that is null, in a record built
        /// from the file). A record without an id is created and added to the solution, and the
        /// file is linked to it; otherwise it is updated. Errors are logged and reported in the
        /// result.
        /// </summary>
        public UpdateResult Update(IOrganizationService Service, FileLinkBase File, Entity CRMEntity, string SolutionUniqueName, bool Publish)
        {
            Entity Entity = CRMEntity ?? PopulateEntity(File);
            try
            {
                SetFileContent(Entity, File);
                if (Entity.Id == Guid.Empty)
                {
                    Entity.Id = File.CRMId;
                }

                if (Entity.Id == Guid.Empty)
                {
                    mLogger.LogInfo("Creating the " + Entity.LogicalName + " for the file: " + File.Name);
                    Entity.Id = Service.Create(Entity);
                    eSolutionComponentType ComponentType = ObjectHelper.GetSolutionComponentType(GetCRMResourceType(File.FileType));
                    if (!string.IsNullOrEmpty(SolutionUniqueName) && ComponentType != eSolutionComponentType.NotValid)
                    {
                        mLogger.LogInfo("Adding the " + Entity.LogicalName + " to the solution: " + SolutionUniqueName);
                        ObjectHelper.AddToSolution(Service, SolutionUniqueName, ComponentType, Entity.Id);
                    }
                }
                else
                {
                    mLogger.LogInfo("Updating the " + Entity.LogicalName + " of the file: " + File.Name);
                    Service.Update(Entity);
                }
                File.CRMId = Entity.Id;

                if (Publish)
                {
                    PublishEntity(Service, Entity);
                    CRM_Solution_ManagerPackage.CreateHistoryItem(Service, File, Entity);
                }
                return new UpdateResult(File, Entity, true);
            }
            catch (Exception ex)
            {
                mLogger.LogError("There was an error updating the file in CRM: " + File.Name);
                mLogger.LogException(ex);
                return new UpdateResult(File, Entity, false, ex.Message);
            }
        }

        public Task<UpdateResult> UpdateAsync(IOrganizationService Service, FileLinkBase File, Entity CRMEntity, string SolutionUniqueName, bool Publish)
        {
            return Task.Run(() => Update(Service, File, CRMEntity, SolutionUniqueName, Publish));
        }

        /// <summary>
        /// Web resources and site maps are published by id, and a system chart with its entity;
        /// reports, user charts and assemblies take effect when saved.
        /// </summary>
        private void PublishEntity(IOrganizationService Service, Entity Entity)
        {
            mLogger.LogInfo("Publishing the " + Entity.LogicalName + ": " + Entity.Id);
            switch (Entity.LogicalName)
            {
                case "webresource":
                    ObjectHelper.PublishWebResource(Service, Entity.Id);
                    break;
                case "sitemap":
                    ObjectHelper.PublishSitemap(Service, Entity.Id);
                    break;
                case "savedqueryvisualization":
                    if (Entity.Contains("primaryentitytypecode"))
                    {
                        ObjectHelper.PublishEntity(Service, Entity.Attribute<string>("primaryentitytypecode"));
                    }
                    break;
            }
        }

        #endregion

        #region Populate Entities

        /// <summary>
        /// The record of a linked file as its content on disk makes it: its id, content and, for a
        /// web resource, its type.
        /// </summary>
        public static Entity PopulateEntity(FileLinkBase File)
        {
            Entity Entity;
            if (File.FileCategory == eFileCategory.Charts)
            {
                Entity = PopulateChartXMLEntity(File);
            }
            else
            {
                Entity = new Entity(ObjectHelper.GetEntityName(GetCRMResourceType(File.FileType)));
                SetFileContent(Entity, File);
                if (Entity.LogicalName == "webresource")
                {
                    Entity["webresourcetype"] = new OptionSetValue((int)GetCRMResourceType(File.FileType));
                }
            }
            Entity.Id = File.CRMId;
            return Entity;
        }

        /// <summary>
        /// A user or system chart from the chart file, a visualization element holding the
        /// chart's name, description, entity, data and presentation descriptions and default flag.
        /// </summary>
        public static Entity PopulateChartXMLEntity(FileLinkBase File)
        {
            Entity Entity = new Entity(ObjectHelper.GetEntityName(File.FileType)) { Id = File.CRMId };
            SetFileContent(Entity, File);
            return Entity;
        }

        /// <summary>
        /// A Reporting Services report from the .rdl file.
        /// </summary>
        public static Entity PoplulateReportEntity(IOrganizationService Service, FileLinkBase File, string Name, string Description, bool IsCustomizable, bool IsPersonal)
        {
            Entity Entity = new Entity("report") { Id = File.CRMId };
            Entity["name"] = Name;
            Entity["description"] = Description;
            Entity["filename"] = Path.GetFileName(File.FilePath);
            Entity["reporttypecode"] = new OptionSetValue(1);
            Entity["ispersonal"] = IsPersonal;
            Entity["iscustomizable"] = new BooleanManagedProperty(IsCustomizable);
            SetFileContent(Entity, File);
            return Entity;
        }

        /// <summary>
        /// The organization's site map from the site map file.
        /// </summary>
        public static Entity PopulateSitemapEntity(FileLinkBase File)
        {
            Entity Entity = new Entity("sitemap") { Id = File.CRMId };
            SetFileContent(Entity, File);
            return Entity;
        }

        public static Entity PopulateWebResourceEntity(FileLinkBase File, string Name, string DisplayName, string Description, bool IsCustomizable)
        {
            Entity Entity = new Entity("webresource") { Id = File.CRMId };
            Entity["name"] = Name;
            Entity["displayname"] = DisplayName;
            Entity["description"] = Description;
            Entity["iscustomizable"] = new BooleanManagedProperty(IsCustomizable);
            Entity["webresourcetype"] = new OptionSetValue((int)GetCRMResourceType(File.FileType));
            SetFileContent(Entity, File);
            return Entity;
        }

        /// <summary>
        /// Puts the file's content where its kind of record keeps it. Scripts and style sheets
        /// set to be minified are sent minified.
        /// </summary>
        private static void SetFileContent(Entity Entity, FileLinkBase File)
        {
            switch (Entity.LogicalName)
            {
                case "report":
                    Entity["bodytext"] = File.GetFileContent();
                    break;
                case "sitemap":
                    Entity["sitemapxml"] = File.GetFileContent();
                    break;
                case "userqueryvisualization":
                case "savedqueryvisualization":
                    XElement Chart = XElement.Parse(File.GetFileContent());
                    Entity["name"] = (string)Chart.Element("name");
                    Entity["description"] = (string)Chart.Element("description");
                    Entity["primaryentitytypecode"] = (string)Chart.Element("primaryentitytypecode");
                    Entity["datadescription"] = Chart.Element("datadescription").Elements().First().ToString();
                    Entity["presentationdescription"] = Chart.Element("presentationdescription").Elements().First().ToString();
                    Entity["isdefault"] = (bool?)Chart.Element("isdefault") ?? false;
                    break;
                default:
                    IMinifiable Minifiable = File as IMinifiable;
                    Entity["content"] = Minifiable != null && IsMinified(Minifiable.MinifyMode) ? Minifiable.GetMinifiedFileContent() : File.GetFileContent();
                    break;
            }
        }

        /// <summary>
        /// ReleaseOnly minifies while the solution's active configuration is a release one.
        /// </summary>
        private static bool IsMinified(eMinifyMode Mode)
        {
            if (Mode == eMinifyMode.ReleaseOnly)
            {
                EnvDTE80.DTE2 Application = CRM_Solution_ManagerPackage.Application;
                return Application != null && Application.Solution.SolutionBuild.ActiveConfiguration.Name.IndexOf("Release", StringComparison.OrdinalIgnoreCase) >= 0;
            }
            return Mode == eMinifyMode.Always;
        }

        /// <summary>
        /// The kind of record CRM keeps for a kind of file: an HTML file is an HTML web resource,
        /// and a TypeScript file is published as the script it compiles to.
        /// </summary>
        private static eResourceType GetCRMResourceType(eResourceType FileType)
        {
            switch (FileType)
            {
                case eResourceType.WebPage:
                    return eResourceType.HTML;
                case eResourceType.TypeScript:
                    return eResourceType.Javascript;
                default:
                    return FileType;
            }
        }

        #endregion
    }
}
