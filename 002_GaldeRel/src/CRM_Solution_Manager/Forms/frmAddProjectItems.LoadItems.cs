/*
 * Builds the tree of CRM items a user can pick to add to the current project, filling a new
 * DataNodeBase root and then binding it to TreeListResources. Website projects get web resources,
 * user and system charts, JavaScript and TypeScript intellisense entries for each system form, and
 * a single sitemap. Report projects get their reports. Any project that is not a ReportProject,
 * website projects included, also gets proxy class nodes built from entity metadata. Each item
 * node carries the file link found for that item in the project or organization, and
 * AreChildNodesChecked uses the built tree to set check state. Charts, system forms and sitemaps
 * are cached in fields and fetched only while still null, while the splash screen opens at the
 * start and closes at the end even after an error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Security;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;

using DevExpress.XtraEditors;

using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.Helpers;
using CRM_Solution_Manager_Common.ProxyClasses;


using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList.Nodes;
using System.Web;
using System.Data.SqlClient;

namespace CRM_Solution_Manager.Forms
{
    public partial class frmAddProjectItems : XtraForm
    {
        #region Async startup methods

        /// <summary>
        /// Returns true on every path, because any exception is caught and logged, so the result
        /// does not signal success.
        /// </summary>
        private async Task<bool> LoadItemsFromCRM()
        {
            try
            {
                // The matching CloseSplashScreen call sits after the outer catch, so the splash
                // closes whether loading succeeds or throws.
                CRM_Solution_ManagerPackage.ShowSplashScreen("Loading Resources...", "");

                // A fresh root on each call keeps nodes from an earlier load out of the new tree.
                mDataSource = new DataNodeBase("DataSource");

                // Guid.Empty stays in place unless a solution other than the default one is
                // selected; the name test ignores case, so "DEFAULT" also leaves it empty.
                Guid lSolutionID = Guid.Empty;
                Solution lSolution = this.LookUpEditSolution.EditValue as Solution;

                if (lSolution != null && lSolution.Name.ToLower() != "default")
                {
                    lSolutionID = lSolution.Id;
                }
                Logger.LogInfo("SolutionID: " + lSolutionID.ToString());
                
                if (this.mCRMProject is WebsiteProject)
                {
                    // Keyed by file category so each category node is created once and reused by
                    // every item in it.
                    Dictionary<eFileCategory, DataNodeBase> lCategories = new Dictionary<eFileCategory, DataNodeBase>();

                    // The same list is sent to the web resource query and checked again for each
                    // returned record.
                    List<eResourceType> lResourceTypes = new List<eResourceType>();
                    lResourceTypes.Add(eResourceType.HTML);
                    lResourceTypes.Add(eResourceType.ScriptJavaScript);
                    lResourceTypes.Add(eResourceType.StyleSheetCSS);
                    lResourceTypes.Add(eResourceType.ScriptJSON);
                    lResourceTypes.Add(eResourceType.ImageJPG);
                    lResourceTypes.Add(eResourceType.ImageGIF);
                    lResourceTypes.Add(eResourceType.ImagePNG);
                    lResourceTypes.Add(eResourceType.ImageICO);
                    lResourceTypes.Add(eResourceType.SilverLightXAP);

                    Logger.LogInfo("Retrieving Web Resources.");
                    CRM_Solution_ManagerPackage.UpdateSplashScreenDescription("Web resources");

                    try
                    {
                        EntityCollection lWebResources = ObjectHelper.GetWebResources(this.mService, lResourceTypes, true, new ColumnSet("description", "displayname", "name", "webresourcetype"), lSolutionID);
                        Logger.LogInfo(lWebResources.Entities.Count + " web resources found");
                        Logger.LogInfo("Parsing each web resource.");

                        foreach (Entity WebResourceTemp in lWebResources.Entities)
                        {
                            // The option set value is cast straight to eResourceType, and the
                            // category is derived from that type.
                            eResourceType lResourceType = (eResourceType)WebResourceTemp.Attribute<OptionSetValue>("webresourcetype").Value;
                            eFileCategory lFileCategory = ObjectHelper.GetFileCategory(lResourceType);

                            // Records whose type is not in the list are skipped even if the query
                            // returned them.
                            if (lResourceTypes.Contains(lResourceType))
                            {
                                string lDisplayName = WebResourceTemp.Attribute<string>("displayname");
                                // Falls back to the unique name when the display name is null or
                                // empty.
                                if (string.IsNullOrEmpty(lDisplayName))
                                {
                                    lDisplayName = WebResourceTemp.Attribute<string>("name");
                                }

                                // Web resource categories are created only when the first item of
                                // that category appears, so categories with no resources are left
                                // out of the tree.
                                if (!lCategories.ContainsKey(lFileCategory))
                                {
                                    lCategories.Add(lFileCategory, new CategoryDataNode(lFileCategory));
                                }

                                // Web resources are looked up in the project itself, while charts,
                                // forms, sitemaps and reports below are looked up through the
                                // project's Organization.
                                FileLinkBase lLinkedFile = this.mCRMProject.FindFile(WebResourceTemp.Id, lResourceType);

                                lCategories[lFileCategory].AddNode(new EntityDataNode(lDisplayName, WebResourceTemp, lLinkedFile, lResourceType));
                            }
                        }
                    }
                    catch (Exception eX)
                    {
                        // A failure here is logged and loading goes on; categories already filled
                        // keep their nodes.
                        this.Logger.LogException(eX);
                    }



                    // Fetched only on the first load; later calls on the same form reuse the
                    // cached collection.
                    if (this.mUserCharts == null)
                    {
                        Logger.LogInfo("Retrieving user charts.");
                        CRM_Solution_ManagerPackage.UpdateSplashScreenDescription("User charts");


                        this.mUserCharts = ObjectHelper.GetAllEntities(this.mService, "userqueryvisualization", new ColumnSet("name", "description"), true);
                        Logger.LogInfo(this.mUserCharts.Entities.Count + " charts found");
                    }

                    // Unlike the web resource categories, the chart category is always added, even
                    // when no charts exist.
                    lCategories.Add(eFileCategory.Chart, new CategoryDataNode(eFileCategory.Chart));

                    Logger.LogInfo("Parse through each chart.");
                    foreach (Entity ChartTemp in this.mUserCharts.Entities)
                    {
                        string lDisplayName = ChartTemp.Attribute<string>("name");
                        FileLinkBase lFileLink = this.mCRMProject.Organization.FindFile(ChartTemp.Id, eResourceType.Chart);

                        lCategories[eFileCategory.Chart].AddNode(new EntityDataNode(lDisplayName, ChartTemp, lFileLink, eResourceType.Chart));
                    }

                    if (this.mSystemCharts == null)
                    {
                        Logger.LogInfo("Retrieving system charts");
                        CRM_Solution_ManagerPackage.UpdateSplashScreenDescription("System charts");

                        this.mSystemCharts = ObjectHelper.GetAllEntities(this.mService, "savedqueryvisualization", new ColumnSet("name", "description"), true);
                        Logger.LogInfo(this.mSystemCharts.Entities.Count + " charts found.");
                    }
                    Logger.LogInfo("Parse through each chart.");
                    // System charts go into the same Chart category as user charts, told apart
                    // only by the SystemChart resource type.
                    foreach (Entity SystemChartTemp in this.mSystemCharts.Entities)
                    {
                        string lDisplayName = SystemChartTemp.Attribute<string>("name");

                        FileLinkBase lFileLink = this.mCRMProject.Organization.FindFile(SystemChartTemp.Id, eResourceType.SystemChart);

                        lCategories[eFileCategory.Chart].AddNode(new EntityDataNode(lDisplayName, SystemChartTemp, lFileLink, eResourceType.SystemChart));
                    }

                    //Create the JavaScript Node
                    lCategories.Add(eFileCategory.JavaScriptIntellisense, new CategoryDataNode(eFileCategory.JavaScriptIntellisense));

                    //Create the TypeScript Node
                    lCategories.Add(eFileCategory.TypeScriptIntellisense, new CategoryDataNode(eFileCategory.TypeScriptIntellisense));


                    // Only systemform records whose type attribute equals 2 are fetched, and the
                    // result is cached like the charts.
                    if (this.mSystemForms == null)
                    {
                        Logger.LogInfo("Retrieving Entity Info's for Javascript Intellisense Files.");
                        CRM_Solution_ManagerPackage.UpdateSplashScreenDescription("JavaScript intellisense files");

                        ConditionExpression lConditionExpression = new ConditionExpression("type", ConditionOperator.Equal, 2);

                        this.mSystemForms = ObjectHelper.FindEntities(this.mService, "systemform", new ColumnSet("objecttypecode", "name"), false, lConditionExpression);
                    }


                    Logger.LogInfo("Waiting for entity metadata to load");
                    CRM_Solution_ManagerPackage.UpdateSplashScreenDescription("Entity Metadata (this may take a while)");

                    // Metadata is awaited and stored in the EntityMetaDatas field before the forms
                    // are walked.
                    this.EntityMetaDatas = await CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.GetEntityMetadatas(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService);

                    Logger.LogInfo("Iterate through each form to generate intellisense files");
                    foreach (Entity SystemFormTemp in this.mSystemForms.Entities)
                    {
                        try
                        {
                            EntityMetadata lEntityInfo = this.EntityMetaDatas.Where(EntityInfoTemp => EntityInfoTemp.LogicalName == SystemFormTemp.Attribute<string>("objecttypecode")).FirstOrDefault();

                            string lDisplayName = CRMEntityHelper.GetDisplayName(SystemFormTemp);
                            // Slashes become hyphens, so a form name such as "Account/Main" is
                            // shown as "Account-Main".
                            lDisplayName = lDisplayName.Replace("\\", "-").Replace("/", "-");

                            //JavaScript Intellisense node
                            JavaScriptIntellisenseFile lJavaScriptIntellisenseFile = this.mCRMProject.Organization.FindFile<JavaScriptIntellisenseFile>(SystemFormTemp.Id);
                            // Each form yields one node in the JavaScript category and one in the
                            // TypeScript category, each with its own file lookup.
                            lCategories[eFileCategory.JavaScriptIntellisense].AddNode(new EntityDataNode(lDisplayName, SystemFormTemp, lJavaScriptIntellisenseFile, eResourceType.CRMJavascriptIntellisense));

                            //TypeScript Intellisense node
                            TypeScriptIntellisenseFile lTypeScriptIntellisenseFile = this.mCRMProject.Organization.FindFile<TypeScriptIntellisenseFile>(SystemFormTemp.Id);
                            lCategories[eFileCategory.TypeScriptIntellisense].AddNode(new EntityDataNode(lDisplayName, SystemFormTemp, lTypeScriptIntellisenseFile, eResourceType.TypeScriptIntellisense));
                        }
                        catch (Exception eX)
                        {
                            // An error on one form skips only that form; the remaining forms are
                            // still added.
                            this.Logger.LogError(string.Format("There was an error adding the intellisense node for '{0}'", SystemFormTemp.Attribute<string>("name")));
                            this.Logger.LogException(eX);
                        }
                    }

                    // The categories are attached to the root only after all of them are filled.
                    mDataSource.AddNodes(lCategories.Values);

                    //Sitemap
                    if (this.mSitemaps == null)
                    {
                        Logger.LogInfo("Retrieving Sitemap");
                        CRM_Solution_ManagerPackage.UpdateSplashScreenDescription("Sitemap");

                        // All sitemap columns are fetched without a solution filter, and the
                        // result is cached.
                        this.mSitemaps = ObjectHelper.GetSolutionItems(this.mService, "sitemap", new ColumnSet(true));
                    }

                    Entity lSitemap = null;
                    // A node is made only when exactly one sitemap exists; zero or several
                    // sitemaps add nothing.
                    if (this.mSitemaps.Entities.Count == 1)
                    {
                        lSitemap = this.mSitemaps.Entities[0];
                    }

                    if (lSitemap != null)
                    {
                        FileLinkBase lSitemapFile = this.mCRMProject.Organization.FindFile(lSitemap.Id, eResourceType.Sitemap);
                        Logger.LogInfo("Sitemap file exists in CRM Solution Manager: " + (lSitemapFile != null));

                        // The sitemap is added directly under the root rather than inside a
                        // category.
                        mDataSource.AddNode(new EntityDataNode("Sitemap", lSitemap, lSitemapFile, eResourceType.Sitemap));
                    }
                }

                if (this.mCRMProject is ReportProject)
                {
                    Logger.LogInfo("Retriving Reports");
                    CRM_Solution_ManagerPackage.UpdateSplashScreenDescription("Reports");

                    // Unlike sitemaps, reports are filtered by the selected solution ID.
                    EntityCollection lReports = ObjectHelper.GetSolutionItems(this.mService, "report", new ColumnSet("name", "description", "filename", "mimetype"), lSolutionID);
                    Logger.LogInfo(lReports.Entities.Count + " reports found.");

                    DataNodeBase lDataNode = new CategoryDataNode(eFileCategory.Document);

                    // Sorted by name with reports of mimetype "application/octet-stream" dropped,
                    // so only the rest become Rdl nodes.
                    List<Entity> lTempList = lReports.Entities.OrderBy(ReportTemp => ReportTemp.Attribute<string>("name")).Where(ReportTemp => ReportTemp.Attribute<string>("mimetype") != "application/octet-stream").ToList();

                    foreach (Entity ReportTempTemp in lTempList)
                    {
                        string lDisplayName = ReportTempTemp.Attribute<string>("name");

                        FileLinkBase lFileLink = this.mCRMProject.Organization.FindFile(ReportTempTemp.Id, eResourceType.Rdl);

                        lDataNode.AddNode(new EntityDataNode(lDisplayName, ReportTempTemp, lFileLink, eResourceType.Rdl));
                    }

                    // The Document category is added only when at least one report survived the
                    // filter.
                    if (lDataNode.Nodes.Count > 0)
                    {
                        mDataSource.AddNode(lDataNode);
                    }
                }
                else
                {
                    Logger.LogInfo("Loading the proxy classes");
                    // This metadata goes into a local variable, not the EntityMetaDatas field set
                    // in the website branch.
                    IList<EntityMetadata> lEntityMetaDatas = await CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.GetEntityMetadatas(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService);

                    // Entities with no ControlDisplayName are dropped, and the rest are ordered by
                    // DisplayName.
                    IEnumerable<EntityMetadata> lFilteredEntityMetaDatas = lEntityMetaDatas.Where(EntityMetaTemp => !string.IsNullOrEmpty(EntityMetaTemp.ControlDisplayName));
                    lFilteredEntityMetaDatas = lFilteredEntityMetaDatas.OrderBy(EntityMetaTemp => (string)EntityMetaTemp.DisplayName);


                    List<EntityMetadata> lSortedEntities = lFilteredEntityMetaDatas.ToList();


                    CategoryDataNode lCategory = new CategoryDataNode(eFileCategory.ProxyClass);

                    GroupDataNode lMainGroup = new GroupDataNode("Main Proxy Classes");
                    GroupDataNode lIntersectGroup = new GroupDataNode("Intersect Entity Proxy Classes");

                    lCategory.AddNode(lMainGroup);
                    lCategory.AddNode(lIntersectGroup);

                    foreach (EntityMetadata EntityTemp in lSortedEntities)
                    {
                        string lDisplayName = EntityTemp.ControlDisplayName;

                        // A missing MetadataId becomes Guid.Empty before the file lookup.
                        FileLinkBase lFileLink = this.mCRMProject.FindFile(EntityTemp.MetadataId.GetValueOrDefault(), eResourceType.ProxyClass);

                        EntityMetadataNode lMetadataEntityNode = new EntityMetadataNode(lDisplayName, EntityTemp, lFileLink);

                        // A null IsIntersect counts as false, so such entities land in the main
                        // group.
                        if (EntityTemp.IsIntersect.GetValueOrDefault())
                        {
                            lIntersectGroup.AddNode(lMetadataEntityNode);
                        }
                        else
                        {
                            lMainGroup.AddNode(lMetadataEntityNode);

                            // Children are picked from lSortedEntities, so only entities that
                            // passed the display name filter can appear; each gets its own node,
                            // which lets one entity show both at top level and under several
                            // parents.
                            IList<string> ChildEntityNames = EntityTemp.GetChildAndSiblingRelationshipTypes();
                            // Children are ordered by ControlDisplayName, separately from the
                            // DisplayName order used for the top level.
                            var lListOfRel = lSortedEntities.Where(EntityMetaTemp => ChildEntityNames.Contains(EntityMetaTemp.LogicalName)).OrderBy(EntityMetaTemp => EntityMetaTemp.ControlDisplayName).ToList();
                            foreach (EntityMetadata lChildEntityTemp in lListOfRel)
                            {
                                // Each child node gets its own file link, looked up by the child's
                                // MetadataId.
                                lFileLink = this.mCRMProject.FindFile(lChildEntityTemp.MetadataId.GetValueOrDefault(), eResourceType.ProxyClass);
                                lMetadataEntityNode.AddNode(new EntityMetadataNode(lChildEntityTemp.ControlDisplayName, lChildEntityTemp, lFileLink));
                            }
                        }
                    }


                    // The proxy category is added only when the main group has nodes; intersect
                    // entities alone do not make it appear.
                    if (lMainGroup.Nodes.Count > 0)
                    {
                        mDataSource.AddNode(lCategory);
                    }
                }
                Logger.LogInfo("Setting the treelist datasource.");
                // Binds AllNodes of the root, and ForceInitialize builds the tree nodes before the
                // check pass walks them.
                this.TreeListResources.DataSource = this.mDataSource.AllNodes;
                this.TreeListResources.ForceInitialize();

                // IsCheckingNodes stays true for the whole check pass and is reset before
                // EndUpdate.
                this.IsCheckingNodes = true;
                this.TreeListResources.BeginUpdate();

                Logger.LogInfo("Parsing through each tree node to determine if they should be checked.");
                // Called once for each top-level tree node.
                foreach (TreeListNode NodeTemp in this.TreeListResources.Nodes)
                {
                    this.AreChildNodesChecked(NodeTemp);
                }

                // When the root holds a single node, such as only the proxy category for a
                // non-website project, the first visible node is expanded.
                if (this.mDataSource.Nodes.Count() == 1)
                {
                    this.TreeListResources.GetNodeByVisibleIndex(0).Expanded = true;
                }
                this.IsCheckingNodes = false;
                this.TreeListResources.EndUpdate();
            }
            catch (Exception eX)
            {
                // Any error in the load is logged, and control falls through to close the splash
                // and re-enable the form.
                this.Logger.LogException(eX);
            }

            CRM_Solution_ManagerPackage.CloseSplashScreen();
            // The form is enabled again on every path, success or failure.
            this.Enabled = true;

            return true;
        }

        #endregion
    }
}
