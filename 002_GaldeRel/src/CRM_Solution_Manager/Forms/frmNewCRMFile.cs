/*
 * Runs a wizard that either prepares a new CRM record for a project file or links the file to an
 * existing CRM record, and builds the Entity to publish. On load it fetches publishers and the
 * solutions visible outside the platform, picks the project's current solution, computes suggested
 * names and shows or hides rows according to the file type. SelectedPageChanging routes from the
 * type page to the properties page for a new item or to the existing-file page, where it lazily
 * queries candidate records for the chosen solution and, after a pick, copies that record's values
 * into the properties page. SelectedPageChanged preselects the closest match in that list, and
 * FinishClick reads the property getters to build mEntity. mAvaialableCRMFiles caches the
 * candidate list until the solution lookup changes.
 */
using BitFactory.Logging;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraWizard;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CRM_Solution_Manager_Common.ProxyClasses;

namespace CRM_Solution_Manager.Forms
{
    public partial class frmNewCRMFile : XtraForm
    {
        IOrganizationService mService;
        Microsoft.Xrm.Sdk.Discovery.IDiscoveryService mDiscoveryService;
        bool mIsLoading = true;
        /// <summary>
        /// The project file being linked. Its CRMId is set to Guid.Empty on the new-item path and
        /// to the chosen record's Id on the existing path, and FinishClick tells the two cases
        /// apart by that value.
        /// </summary>
        FileLinkBase mFile;
        string mFileNameForSuggestedNames;
        string mSuggestedName;
        string mSuggestedDisplayName;
        /// <summary>
        /// Only solutions visible outside the platform. This list is also the lookup's data source,
        /// so LookUpEditSolution_GetNotInListValue can index it by record index.
        /// </summary>
        List<Solution> mSolutionContainers;
        List<Publisher> mPublishers;
        /// <summary>
        /// The solution recorded for the project, or else the first visible solution whose name
        /// starts with "Default". It is the target when an existing item is added to the project's
        /// solution.
        /// </summary>
        Solution mCurrentSolution;
        /// <summary>
        /// Candidate records for the existing-file page, built once per selected solution. Null
        /// means the radio list has to be rebuilt on the next forward move from the type page.
        /// </summary>
        List<Entity> mAvaialableCRMFiles;
        /// <summary>
        /// Built in FinishClick and handed out through the Entity property.
        /// </summary>
        Entity mEntity;

        /// <summary>
        /// Punctuation that TextEditName_KeyDown accepts in addition to letters and digits.
        /// </summary>
        List<char> ValidChars = new List<char> { '-', '/', '\\', '.', '_' };
        public frmNewCRMFile()
        {
            InitializeComponent();
        }

        public static Logger Logger { get { return CRM_Solution_ManagerPackage.Logger; } }

        /// <summary>
        /// No service calls are made here; everything is fetched in the Load handler, which uses
        /// Service and File, so both have to be supplied through this constructor.
        /// </summary>
        public frmNewCRMFile(Microsoft.Xrm.Sdk.Discovery.IDiscoveryService DiscoveryService, IOrganizationService Service, FileLinkBase File, string FileNameForSuggestedNames)
            : this()
        {
            mFile = File;
            mService = Service;
            mDiscoveryService = DiscoveryService;
            mFileNameForSuggestedNames = FileNameForSuggestedNames;
        }

        /// <summary>
        /// Queries the organisation once for publishers and solutions, then configures the pages
        /// for the kind of file. The suggested names computed here are reused by both wizard paths.
        /// </summary>
        private void frmNewCRMFile_Load(object sender, EventArgs e)
        {
            mPublishers = mService.RetrieveProxies<Publisher>();
            mSolutionContainers = mService.RetrieveProxies<Solution>();
            // Solutions hidden outside the platform are dropped here, so they never appear in the
            // lookup.
            mSolutionContainers = mSolutionContainers.Where(SolutionTemp => SolutionTemp.IsVisibleOutsidePlatform == true).ToList();

            mCurrentSolution = mSolutionContainers.Where(SolutionTemp => SolutionTemp.Id == mFile.Project.Organization.CurrentSolution.Id).FirstOrDefault();
            // Fallback used when the project's solution is not among the visible ones.
            if (mCurrentSolution == null)
                mCurrentSolution = mSolutionContainers.Where(SolutionTemp => SolutionTemp.Name.StartsWith("Default")).FirstOrDefault();

            // The suggested resource name uses the prefix of the current solution's publisher, not
            // the publisher of whatever solution is picked later in the lookup.
            Publisher CurrentPublisher = mPublishers.Where(PublisherTemp => PublisherTemp.Id == mCurrentSolution.Publisher.Id).FirstOrDefault();

            mSuggestedName = FileHelper.GetSuggestedResourceName(mFile, mFile.Project.Organization.OrganizationPreferences, mFileNameForSuggestedNames, CurrentPublisher.Prefix);
            mSuggestedDisplayName = FileHelper.GetSuggestedDisplayName(mFile.FileType, mFileNameForSuggestedNames);

            LookUpEditSolution.Properties.DataSource = mSolutionContainers;
            // Preselects the current solution, so the lookup starts filled and its change handler
            // has already reset the candidate cache.
            LookUpEditSolution.EditValue = mCurrentSolution ?? mSolutionContainers.Where(SolutionTemp => SolutionTemp.Name == "Default Solution").FirstOrDefault();
            layoutControlItemAutoBackup.Visibility = mFile.Project.Organization.AutoBackupFilesOnPublish ? LayoutVisibility.Always : LayoutVisibility.Never;
            // Reports and charts have no separate name field. With the name row hidden, ItemName
            // falls back to the display name, and the name's not-blank rule is skipped because
            // hidden controls are not validated.
            if (mFile.FileType == eResourceType.Report || mFile.FileCategory == eFileCategory.Chart)
            {
                SimpleLabelItemName.Visibility = LayoutVisibility.Never;
                LayoutControlItemName.Visibility = LayoutVisibility.Never;
                ValidationProvider.ValidateHiddenControls = false;
            }

            if (mFile.FileType == eResourceType.Report)
                LayoutControlItemIsPersonal.Visibility = LayoutVisibility.Always;

            CRM_Solution_ManagerPackage.CloseSplashScreen();

            // Sitemaps can only be linked, so the "New" option is disabled and "Existing" is
            // forced, which also updates the solution label through
            // RadioGroupFileType_EditValueChanged.
            if (mFile.FileType == eResourceType.Sitemap)
            {
                RadioGroupFileType.Properties.Items[0].Enabled = false;
                RadioGroupFileType.EditValue = "Existing";
            }

            CheckEditAutoBackup.Checked = mFile.Project.Organization.OrganizationPreferences.GetBackupSettings(mFile.FileType);

            // The minify row is shown only for files that implement IMinifiable. FinishClick
            // writes the chosen mode back to the file only in that case.
            if (mFile is IMinifiable)
            {
                EnumLookupEditMinify.Properties.SetEnumValues(new List<eMinifyMode>() { eMinifyMode.Never, eMinifyMode.Always, eMinifyMode.ReleaseOnly });
                layoutControlItemMinify.Visibility = LayoutVisibility.Always;
                EnumLookupEditMinify.EditValue = mFile.Project.Organization.OrganizationPreferences.GetMinificationSettings(mFile.FileType);
            }
        }

        /// <summary>
        /// Redirects navigation because the designer orders the pages Type, ExistingFile,
        /// FileProperties. Several blocks can run for a single move: a forward move from the type
        /// page first picks the target page, and the second block then sees that choice in e.Page.
        /// </summary>
        private void wizardControl1_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            var SolutionTemp = LookUpEditSolution.EditValue as Solution;

            if ((e.PrevPage == WizardPageType) && (e.Direction == DevExpress.XtraWizard.Direction.Forward))
            {
                var PublisherTemp = mPublishers.Where(PublisherTemp2 => PublisherTemp2.Id == SolutionTemp.Publisher.Id).FirstOrDefault();
                // The prefix label follows the publisher of the solution selected in the lookup.
                // For example, a publisher prefix "abc" gives the label "abc_".
                LayoutControlItemName.Text = PublisherTemp.Prefix + "_";
                if (IsNewItem)
                {
                    e.Page = WizardPageFileProperties;
                    // Marks the file as new. FinishClick then skips linking to an existing record.
                    mFile.CRMId = Guid.Empty;
                    TextEditName.Text = mSuggestedName;
                    TextEditDisplayName.Text = mSuggestedDisplayName;
                }
                else
                    e.Page = WizardPageExistingFile;

            }
            // Runs when the first block chose the existing-file page. The add-to-solution option
            // appears only when the chosen solution differs from the project's and the file type
            // maps to a solution component type, that is, when the mapping is not -1.
            if ((e.PrevPage == WizardPageType) && (e.Page == WizardPageExistingFile))
            {
                var SelectedSolution = LookUpEditSolution.EditValue as Solution;
                if (SelectedSolution.Id != mCurrentSolution.Id && (int)mFile.FileType.GetSolutionComponentType() != -1)
                {
                    layoutControlItemAddItemToDefaultSolution.Visibility = LayoutVisibility.Always;
                    CheckEditAddToDefaultSolution.Text = "Add the item to the selected CRM solution for this project:  '" + mCurrentSolution.Name + "'";
                }
                else
                    layoutControlItemAddItemToDefaultSolution.Visibility = LayoutVisibility.Never;

                // Rebuilds the radio list only when it is not cached;
                // LookUpEditSolution_EditValueChanged clears the cache and the items together.
                if (mAvaialableCRMFiles == null)
                {
                    EntityCollection ec;
                    // Charts and reports are read from all records of their entity, regardless of
                    // the chosen solution. Sitemaps come from solution items. Web resources are
                    // filtered by the selected solution, and HTML pages are listed as text-file
                    // resources.
                    if (mFile.FileCategory == eFileCategory.Chart)
                        ec = mService.GetAllEntities(mFile.FileType.GetEntityName(), new ColumnSet("name", "description", "modifiedon"), true);
                    else if (mFile.FileCategory == eFileCategory.Reports)
                        ec = mService.GetAllEntities(mFile.FileType.GetEntityName(), new ColumnSet("name", "description", "iscustomizable", "ispersonal", "modifiedon"), true);
                    else if (mFile.FileType == eResourceType.Sitemap)
                        ec = mService.GetSolutionItems("sitemap", new ColumnSet(true));
                    else if (mFile.FileType == eResourceType.HtmlWebpage)
                        ec = mService.GetWebResources(eResourceType.TextFile, true, new ColumnSet("name", "displayname", "description", "iscustomizable", "modifiedon"), SolutionTemp.Id);
                    else if (mFile is WebResourceFile)
                        ec = mService.GetWebResources(mFile.FileType, true, new ColumnSet("name", "displayname", "description", "iscustomizable", "modifiedon"), SolutionTemp.Id);
                    else
                        ec = mService.GetWebResources(mFile.FileType, true, new ColumnSet("name", "description", "iscustomizable", "modifiedon"), SolutionTemp.Id);

                    // Items are sorted by name. Records that another project file already links to
                    // are added disabled, so they cannot be chosen twice.
                    mAvaialableCRMFiles = ec.Entities.OrderBy(EntityTemp => EntityTemp.Attribute<string>("name")).ToList();
                    foreach (var Entity in mAvaialableCRMFiles)
                    {
                        var File = mFile.Project.FindFile(Entity.Id, mFile.FileType);
                        bool IsEnabled = File == null;
                        string Name = Entity.Attribute<string>("name");
                        // Sitemap records can have an empty name, so they get a fixed caption
                        // instead of a blank radio item.
                        if (String.IsNullOrEmpty(Name) && Entity.LogicalName == "sitemap")
                            Name = "Sitemap";
                        RadioGroupWebResources.Properties.Items.Add(new RadioGroupItem(Entity, Name, IsEnabled));
                    }
                    // Sizes the radio group to its contents so the scrollable container can
                    // scroll; for example, 8 records give a height of 200 pixels.
                    RadioGroupWebResources.Height = 25 * mAvaialableCRMFiles.Count;
                }
            }
            if ((e.PrevPage == WizardPageFileProperties) && (e.Direction == DevExpress.XtraWizard.Direction.Forward))
            {
                // The move is blocked while any visible validated field fails, for example while
                // the name is blank.
                e.Cancel = !ValidationProvider.Validate();
            }
            // Reads the entity's metadata, blocking on the task's Result, to decide which property
            // fields can be edited. A field whose attribute has IsValidForUpdate null or false
            // stays disabled, and a field whose attribute is absent is hidden.
            if ((e.PrevPage == WizardPageExistingFile) && (e.Direction == DevExpress.XtraWizard.Direction.Forward))
            {
                string EntityName = mFile.FileType.GetEntityName();
                EntityMetadata emd = CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.GetEntityMetadata(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService, EntityName).Result;

                if (emd.Attributes.Contains("name"))
                {
                    var AttributeMetaData = emd.Attributes["name"];
                    TextEditName.Enabled = AttributeMetaData.IsValidForUpdate == null ? false : (bool)AttributeMetaData.IsValidForUpdate;
                }
                else
                    LayoutControlItemName.Visibility = LayoutVisibility.Never;

                if (emd.Attributes.Contains("displayname"))
                {
                    var AttributeMetaData = emd.Attributes["displayname"];
                    TextEditDisplayName.Enabled = AttributeMetaData.IsValidForUpdate == null ? false : (bool)AttributeMetaData.IsValidForUpdate;
                }
                else if (emd.Attributes.Contains("filename"))
                {
                    var AttributeMetaData = emd.Attributes["filename"];
                    TextEditDisplayName.Enabled = AttributeMetaData.IsValidForUpdate == null ? false : (bool)AttributeMetaData.IsValidForUpdate;
                }
                else
                    LayoutControlItemDisplayName.Visibility = LayoutVisibility.Never;

                if (emd.Attributes.Contains("iscustomizable"))
                {
                    var AttributeMetaData = emd.Attributes["iscustomizable"];
                    CheckEditIsCustomizable.Enabled = AttributeMetaData.IsValidForUpdate == null ? false : (bool)AttributeMetaData.IsValidForUpdate;
                }
                else
                    LayoutControlItemIsCustomizable.Visibility = LayoutVisibility.Never;

                if (emd.Attributes.Contains("ispersonal"))
                {
                    var AttributeMetaData = emd.Attributes["ispersonal"];
                    CheckEditIsPersonal.Enabled = AttributeMetaData.IsValidForUpdate == null ? false : (bool)AttributeMetaData.IsValidForUpdate;
                }
                else
                    LayoutControlItemIsCustomizable.Visibility = LayoutVisibility.Never;

                // Without a selected record the move is cancelled and the wizard stays on the
                // list.
                Entity SelectedItem = RadioGroupWebResources.EditValue as Entity;
                if (SelectedItem != null)
                {
                    e.Page = WizardPageFileProperties;
                    // The name of an existing record is shown but cannot be typed over.
                    TextEditName.Properties.ReadOnly = true;

                    //handle prefix....  
                    string Prefix = CRMEntityHelper.GetPrefix(SelectedItem);
                    // The record's prefix is kept only if it belongs to a known publisher. With a
                    // match, the label shows "prefix_" and the box shows the name without the
                    // prefix; otherwise the label is hidden and the full name is shown.
                    bool PrefixFound = mPublishers.Where(PublisherTemp => PublisherTemp.Prefix == Prefix).FirstOrDefault() != null;
                    Prefix = PrefixFound ? Prefix : "";

                    LayoutControlItemName.Text = Prefix + "_";
                    LayoutControlItemName.TextVisible = !string.IsNullOrEmpty(Prefix);
                    TextEditName.Text = PrefixFound ? CRMEntityHelper.GetNameWithoutPrefix(SelectedItem) : SelectedItem.Attribute<string>("name");
                    TextEditDisplayName.Text = CRMEntityHelper.GetDisplayName(SelectedItem);
                    MemoEditDescription.Text = CRMEntityHelper.GetDescription(SelectedItem);

                    if (SelectedItem.Attributes.Contains("iscustomizable"))
                    {
                        LayoutControlItemIsCustomizable.Visibility = LayoutVisibility.Always;
                        // The record's iscustomizable value is a managed property, so its inner
                        // Value sets the check box.
                        CheckEditIsCustomizable.Checked = SelectedItem.Attribute<BooleanManagedProperty>("iscustomizable").Value;
                    }
                    else
                        LayoutControlItemIsCustomizable.Visibility = LayoutVisibility.Never;

                    if (SelectedItem.Attributes.Contains("ispersonal"))
                        CheckEditIsPersonal.Checked = SelectedItem.Attribute<bool>("ispersonal");

                    // A non-empty CRMId is what FinishClick takes as the signal to link to this
                    // record.
                    mFile.CRMId = SelectedItem.Id;
                }
                else
                    e.Cancel = true;
            }

            Cursor = Cursors.Default;
        }

        public string ItemName
        {
            get
            {
                // When the name row is visible, the result is the prefix (the selected publisher's
                // for a new item, the shown label for an existing one), then the text, for example "new" + "_" + "script.js" gives
                // "new_script.js". For reports and charts the name row is hidden and the display
                // name is used instead.
                if (LayoutControlItemName.Visibility == LayoutVisibility.Always)
                    return (IsNewItem ? this.SelectedPublisher.Prefix + "_" : (LayoutControlItemName.TextVisible ? LayoutControlItemName.Text : "")) + TextEditName.Text;
                else
                    return TextEditDisplayName.Text;
            }
        }

        public string ItemDisplayName
        {
            get
            {
                return TextEditDisplayName.Text;
            }
        }

        public string ItemDescription
        {
            get
            {
                return MemoEditDescription.Text;
            }
        }

        public bool ItemIsCustomizable
        {
            get
            {
                return CheckEditIsCustomizable.Checked;
            }
        }

        public bool ItemIsPersonal
        {
            get
            {
                return CheckEditIsPersonal.Checked;
            }
        }

        /// <summary>
        /// For a new item this is the solution chosen in the lookup. For an existing item it is the
        /// project's solution only when the add check box is ticked, and otherwise null, meaning no
        /// solution change is wanted.
        /// </summary>
        Solution SelectedSolution
        {
            get
            {
                if (!IsNewItem && CheckEditAddToDefaultSolution.Checked)
                    return mCurrentSolution;
                else if (IsNewItem)
                    return LookUpEditSolution.EditValue as Solution;
                else
                    return null;
            }
        }

        /// <summary>
        /// Returns the solution's Name, or null when SelectedSolution is null.
        /// </summary>
        public string SelectedSolutionUniqueName
        {
            get
            {
                if (SelectedSolution == null)
                    return null;
                else
                    return SelectedSolution.Name;
            }
        }

        /// <summary>
        /// Publisher of the solution currently chosen in the lookup, or null when nothing is
        /// selected.
        /// </summary>
        public Publisher SelectedPublisher
        {
            get
            {
                var Solution = LookUpEditSolution.EditValue as Solution;
                if (Solution != null)
                    return mPublishers.Where(PublisherTemp => PublisherTemp.Id == Solution.Publisher.Id).FirstOrDefault();

                return null;
            }
        }

        public bool AutoBackupOnPublish
        {
            get
            {
                return CheckEditAutoBackup.Checked;
            }
        }

        /// <summary>
        /// Runs once the last page is confirmed. It stores the minify and backup choices on the
        /// file and builds mEntity with the helper that matches the file category or type.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            var MinifiableTemp = mFile as IMinifiable;
            if (MinifiableTemp != null)
                MinifiableTemp.MinifyMode = (eMinifyMode)EnumLookupEditMinify.EditValue;

            Logger.LogInfo("Global SolutionFile.Name: " + ItemName);
            Logger.LogInfo("Global SolutionFile.DisplayName: " + ItemDisplayName);
            Logger.LogInfo("Global SolutionFile.Description: " + ItemDescription);

            // Charts and sitemaps are built from the file alone. Reports and web resources also
            // take the values typed into the properties page.
            if (mFile.FileCategory == eFileCategory.Chart)
                mEntity = PublishHelper.PopulateChartXMLEntity(mFile);
            else if (mFile.FileCategory == eFileCategory.Reports)
                mEntity = PublishHelper.PoplulateReportEntity(mService, mFile, ItemName, ItemDescription, ItemIsCustomizable, ItemIsPersonal);
            else if (mFile.FileType == eResourceType.Sitemap)
                mEntity = PublishHelper.PopulateSitemapEntity(mFile);
            else
                mEntity = PublishHelper.PopulateWebResourceEntity(mFile, ItemName, ItemDisplayName, ItemDescription, ItemIsCustomizable);

            // When an existing record was chosen, a history item is created from it before the
            // built entity takes over its Id.
            if (mFile.CRMId != Guid.Empty)
            {
                Logger.LogInfo("Linking to an existing file.");
                Entity SelectedItem = RadioGroupWebResources.EditValue as Entity;

                // The list entry holds only the columns queried for the list, so for assemblies
                // the full record is retrieved before the history item is created.
                if(mFile.FileType == eResourceType.Assembly)
                {
                    Logger.LogInfo("Custom Assembly... retrieving the entire entity.");
                    SelectedItem = mService.GetEntityById(SelectedItem.LogicalName, SelectedItem.Id);
                }

                CRM_Solution_ManagerPackage.CreateHistoryItem(mFile, SelectedItem);
                mEntity.Id = SelectedItem.Id;
            }

            mFile.AutoBackupFileOnPublish = CheckEditAutoBackup.Checked;
            Logger.LogInfo("Closing the 'NewCRMFile' wizard.");
        }

        /// <summary>
        /// True while the "New" option is selected on the type page; most branches in this form
        /// hinge on it.
        /// </summary>
        bool IsNewItem { get { return (string)RadioGroupFileType.EditValue == "New"; } }

        public Entity Entity
        {
            get { return mEntity; }
        }

        private void TextEditName_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// The existing-file page starts with Next disabled, and Next becomes available only once a
        /// record is chosen.
        /// </summary>
        private void RadioGroupWebResources_SelectedIndexChanged(object sender, EventArgs e)
        {
            WizardPageExistingFile.AllowNext = RadioGroupWebResources.EditValue != null;
        }

        /// <summary>
        /// Suppresses keys that would put unsupported characters into the name. Letters, digits,
        /// the characters in ValidChars and the editing and navigation keys pass, so a space is
        /// blocked while '-' is allowed. Ctrl+C and Ctrl+V pass unchecked, so pasted text is not
        /// filtered here.
        /// </summary>
        private void TextEditName_KeyDown(object sender, KeyEventArgs e)
        {
            char c = e.KeyCode.ToKeyChar();

            if ((e.Control && (e.KeyCode == Keys.C)) || (e.Control && (e.KeyCode == Keys.V)))
                return;

            if (!Char.IsLetterOrDigit(c) && !ValidChars.Contains(c) && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Home && e.KeyCode != Keys.End && e.KeyCode != Keys.Back && e.KeyCode != Keys.Delete)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Relabels the solution lookup to match the choice: adding to a solution for a new file,
        /// picking from one for an existing file.
        /// </summary>
        private void RadioGroupFileType_EditValueChanged(object sender, EventArgs e)
        {
            if ((string)RadioGroupFileType.EditValue == "New")
                layoutControlItemSolution.Text = "Add to solution:";
            else
                layoutControlItemSolution.Text = "Choose from Solution:";

        }

        /// <summary>
        /// A different solution means a different candidate list, so the cache and the radio items
        /// are cleared together.
        /// </summary>
        private void LookUpEditSolution_EditValueChanged(object sender, EventArgs e)
        {
            mAvaialableCRMFiles = null;
            RadioGroupWebResources.Properties.Items.Clear();
        }

        /// <summary>
        /// After a forward move onto the existing-file page, preselects the enabled record that
        /// best matches the suggested name. For example, "new_/scripts/account.js" is first cut to
        /// "account.js" and matched by name suffix, then retried as "account", and otherwise the
        /// first enabled item is taken.
        /// </summary>
        private void wizardControl1_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            if ((e.Page == WizardPageExistingFile) && (e.Direction == DevExpress.XtraWizard.Direction.Forward))
            {
                string SuggestedNameWithoutPath = mSuggestedName;
                if (SuggestedNameWithoutPath.Contains("/"))
                    SuggestedNameWithoutPath = SuggestedNameWithoutPath.Substring(SuggestedNameWithoutPath.LastIndexOf("/") + 1);

                var DefaultItem = (from RadioGroupItem in RadioGroupWebResources.Properties.Items.Cast<RadioGroupItem>()
                                   where RadioGroupItem.Enabled &&
                                   ((Entity)RadioGroupItem.Value).Attributes.Contains("name") &&
                                   ((Entity)RadioGroupItem.Value).Attribute<string>("name").EndsWith(SuggestedNameWithoutPath)
                                   select RadioGroupItem.Value).FirstOrDefault();
                if (DefaultItem == null)
                {
                    SuggestedNameWithoutPath = Path.GetFileNameWithoutExtension(SuggestedNameWithoutPath);
                    DefaultItem = (from RadioGroupItem in RadioGroupWebResources.Properties.Items.Cast<RadioGroupItem>()
                                   where RadioGroupItem.Enabled &&
                                   ((Entity)RadioGroupItem.Value).Attributes.Contains("name") &&
                                   ((Entity)RadioGroupItem.Value).Attribute<string>("name").EndsWith(SuggestedNameWithoutPath)
                                   select RadioGroupItem.Value).FirstOrDefault();
                }

                if (DefaultItem == null)
                    DefaultItem = (from RadioGroupItem in RadioGroupWebResources.Properties.Items.Cast<RadioGroupItem>()
                                   where RadioGroupItem.Enabled
                                   select RadioGroupItem.Value).FirstOrDefault();


                RadioGroupWebResources.EditValue = DefaultItem;
                RadioGroupWebResources.SelectedIndex = RadioGroupWebResources.SelectedIndex; //NEED TO FORCE REPAINT TO WORK?!
                RadioGroupWebResources.Select();
                // Scrolls by about 24 pixels per row above the selection; for example, index 5
                // scrolls to 120.
                int MovePosition = RadioGroupWebResources.SelectedIndex * 24;
                xtraScrollableControl1.AutoScrollPosition = new Point(0, MovePosition);
            }
        }
        /// <summary>
        /// The lookup's Publisher and Prefix columns are filled in here from the publisher of the
        /// row's solution, which is found in mSolutionContainers through e.RecordIndex.
        /// </summary>
        private void LookUpEditSolution_GetNotInListValue(object sender, DevExpress.XtraEditors.Controls.GetNotInListValueEventArgs e)
        {
            var Solution = mSolutionContainers[e.RecordIndex];
            var Publisher = mPublishers.Where(PublisherTemp => Solution.Publisher.Id == PublisherTemp.Id).FirstOrDefault();
            if (e.FieldName == "PublisherName")
                e.Value = Publisher.DisplayName;
            else if (e.FieldName == "PublisherPrefix")
                e.Value = Publisher.Prefix;
        }
    }
}
