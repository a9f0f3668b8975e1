/*
 * Edits a CRM sitemap in a DevExpress WinForms control, with areas shown as nav bar groups whose
 * tree lists hold the child nodes. The constructor fills the language, SKU, client and privilege
 * pickers and parses the embedded label and title XML. SetupEditor must then be called with a
 * connection. It applies the skin, opens the organization and discovery services, and binds entity
 * lookups. It loads icons from entity metadata, image web resources and the local _imgs folder,
 * and loads dashboards on 6.0 and later. Icons are shared through the ImageInfos dictionary keyed
 * by image path and the ImageCollectionIcons collection, whose positions become the nav bar and
 * tree list image indexes.
 */
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CRM_Solution_Manager_Common.Properties;
using CRM_Solution_Manager_Common.XMLObjects;
using CustomControls;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Discovery;
using Microsoft.Xrm.Sdk.Query;
using System.Reflection;
namespace CRM_Solution_Manager_Common
{
    public partial class SitemapEditor : XtraUserControl
    {
        const int GetOleInterfaceCommandId = 1084;
        /// <summary>
        /// Created in SetupEditor from the connection's URL and credentials, and used for the web
        /// resource, dashboard and version queries.
        /// </summary>
        IOrganizationService mService;
        IDiscoveryService mDiscoService;
        /// <summary>
        /// Stays null until SetupEditor gets a non-null connection; ReloadWebResources does nothing
        /// while it is null.
        /// </summary>
        ConnectionInfo mConnectionInfo;
        /// <summary>
        /// Read from the server in SetupEditor; dashboards are only loaded when it is 6.0 or later.
        /// </summary>
        Version mOrganizationVersion;
        /// <summary>
        /// Only entities with a non-empty display name, sorted by display name; it is the data
        /// source of both entity lookups and the source of entity icons.
        /// </summary>
        List<EntityMetadata> mEntityInfos;
        XDocument mCustomizationLabels;
        /// <summary>
        /// The default (unprefixed) namespace declared on the label document's root, or null when
        /// the root declares none.
        /// </summary>
        XNamespace mCustomizationLabelsNameSpace;
        XDocument mNavigationTitles;

        /// <summary>
        /// Keyed by image path, such as a "$webresource:" name or a path relative to the assembly
        /// directory.
        /// </summary>
        Dictionary<string, ImageInfo> mImageInfos;
        /// <summary>
        /// Static cache behind AssemblyDirectory, so the path is computed once and shared by every
        /// instance.
        /// </summary>
        static string mAssemblydirectory;

        SiteMap mSiteMap;
        XDocument mDocument;
        NavBarGroup mFocusedGroup;
        TreeListNode mFocusedNode;
        BaseSiteMapControl mCurrentObject;
        TreeList mCurrentTreeList;

        private NavBarHitInfo downHitInfo;

        private IContainer components;
        private SplitterControl splitterControl1;
        private LayoutControl layoutControl1;
        private TextEdit TextEditID;
        private LayoutControlGroup layoutControlGroup1;
        private TextEdit TextEditURL;
        private PanelControl panelControl1;
        private StandaloneBarDockControl standaloneBarDockControl1;
        private BarManager barManager1;
        private Bar bar1;
        private BarButtonItem BarButtonItemAddItem;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem BarButtonItemRemove;
        private BarButtonItem BarButtonItemMoveUp;
        private BarButtonItem BarButtonItemMoveDown;
        private StandaloneBarDockControl standaloneBarDockControl3;
        private StandaloneBarDockControl standaloneBarDockControl2;
        private Bar bar2;
        private Bar bar3;
        private BarButtonItem BarButtonItemNewDescription;
        private BarButtonItem BarButtonItemRemoveDescription;
        private BarButtonItem BarButtonItemNewTitle;
        private BarButtonItem BarButtonItemRemoveTitle;
        private GridControl GridControlTitles;
        private GridView GridViewTitles;
        private GridColumn GridColumnTitle;
        private GridColumn GridColumnLanguage;
        private RepositoryItemLookUpEdit RepositoryItemLookUpEditTitleLanguage;
        private GridControl GridControlDescriptions;
        private GridView GridViewDescriptions;
        private GridColumn GridColumnDescriptions;
        private GridColumn GridColumnLanguageDescriptions;
        private RepositoryItemLookUpEdit RepositoryItemLookUpEditDescriptionLanguage;
        private CheckedComboBoxEdit CheckedComboBoxEditSKU;
        private TextEdit TextEditTitle;
        private TextEdit TextEditDescription;
        private CheckEdit CheckEditAvailableOffline;
        private TextEdit TextEditCheckExtensionProperty;
        private CheckedComboBoxEdit CheckedComboBoxEditClient;
        private TextEdit TextEditDescriptionResourceID;
        private LookUpEdit LookUpEditEntity;
        private TextEdit TextEditGetStartedPanePath;
        private TextEdit TextEditGetStartedPanePathOutlookAdmin;
        private TextEdit TextEditGetStartedPanePathOutlook;
        private TextEdit TextEditGetStartedPanePathAdmin;
        private ImageComboBoxEdit ImageComboBoxEditIcon;
        private TextEdit TextEditLicense;
        private ImageComboBoxEdit ImageComboBoxEditOutlookShortcutIcon;
        private CheckEdit CheckEditPassParams;
        private TextEdit TextEditResourceID;
        private SharedImageCollection ImageCollectionIcons;
        private RepositoryItemTextEdit RepositoryItemTextEditTitle;
        private LookUpEdit LookUpEditDefaultDashboard;
        private BarAndDockingController barAndDockingController1;
        private StandaloneBarDockControl standaloneBarDockControl4;
        private GridControl gridControlPrivileges;
        private GridView gridViewPrivileges;
        private Bar bar4;
        private BarButtonItem barButtonItemNewPrivilege;
        private BarButtonItem barButtonItemRemovePrivilege;
        private NavBarControl NavBarControlSitemap;
        private GridColumn gridColumnPrivilegeEntity;
        private GridColumn gridColumnPrivilege;
        private RepositoryItemCheckedComboBoxEdit repositoryItemCheckedComboBoxEditPrivileges;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditEntity;
        private LayoutControlItem LayoutControlItemIsProfile;
        private LayoutControlItem layoutControlItem10;
        private CheckEdit CheckEditShowGroups;
        private CheckEdit CheckEditIsProfile;
        private LayoutControlItem LayoutControlItemPassParams;
        private LayoutControlItem layoutControlItem7;
        private LayoutControlItem layoutControlItem12;
        private LayoutControlItem layoutControlItem14;
        private LayoutControlItem layoutControlItem22;
        private LayoutControlItem layoutControlItem11;
        private LayoutControlItem LayoutControlItemShowGroups;
        private LayoutControlItem LayoutControlItemAvailableOffline;
        private LayoutControlGroup LayoutControlGroupMain;
        private TabbedControlGroup tabbedControlGroup2;
        private LayoutControlGroup layoutControlGroup4;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlGroup LayoutControlGroupGetStartedPanePath;
        private LayoutControlItem layoutControlItem15;
        private LayoutControlItem layoutControlItem17;
        private LayoutControlItem layoutControlItem16;
        private LayoutControlItem layoutControlItem18;
        private LayoutControlItem layoutControlItem19;
        private TabbedControlGroup tabbedControlGroup1;
        private LayoutControlGroup layoutControlGroup2;
        private LayoutControlItem layoutControlItem5;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlGroup layoutControlGroup3;
        private LayoutControlItem layoutControlItem6;
        private LayoutControlItem layoutControlItem4;
        private LayoutControlGroup layoutControlGroup5;
        private LayoutControlGroup layoutControlGroup6;
        private LayoutControlItem layoutControlItem8;
        private LayoutControlItem layoutControlItem9;
        private LayoutControlItem layoutControlItem21;
        private LayoutControlGroup layoutControlGroup7;
        private LayoutControlItem layoutControlItem13;
        private LayoutControlItem layoutControlItem24;
        private LayoutControlItem layoutControlItem23;


        public SitemapEditor()
        {
            // The layout control gets its own binding context, so the editors bound inside it keep
            // their positions apart from the form's context.
            InitializeComponent(); layoutControl1.UseLocalBindingContext = true;


            // One (code, display name) pair per entry of the language display-name dictionary; the
            // same list instance backs both the title and description language lookups.
            var LanguageList = new List<Tuple<eLanguageCode, string>>();

            var LanguageTemp = EnumDisplayValue.GetDisplayNamesDictionary<eLanguageCode>();
            foreach (var Key in LanguageTemp.Keys)
            {
                LanguageList.Add(new Tuple<eLanguageCode, string>(Key, LanguageTemp[Key]));
            }

            RepositoryItemLookUpEditTitleLanguage.DataSource = LanguageList;
            RepositoryItemLookUpEditDescriptionLanguage.DataSource = LanguageList;

            // SetFlags fills each checked combo with the enum's values so several flags can be
            // checked together.
            CheckedComboBoxEditSKU.Properties.SetFlags(typeof(eSku));

            CheckedComboBoxEditClient.Properties.SetFlags(typeof(eClient));

            repositoryItemCheckedComboBoxEditPrivileges.SetFlags(typeof(ePrivilege));

            // The privilege enum's All member is taken out of the grid editor's choices, so only
            // single privileges can be checked; if no item has that value, the list is left as it
            // is.
            var AllItem = repositoryItemCheckedComboBoxEditPrivileges.Items.Cast<CheckedListBoxItem>().Where(ItemTemp => (ePrivilege)ItemTemp.Value == ePrivilege.All).FirstOrDefault();
            if (AllItem != null)
            {
                repositoryItemCheckedComboBoxEditPrivileges.Items.Remove(AllItem);
            }

            mNavigationTitles = XDocument.Parse(Resources.NavigationTitles);

            mCustomizationLabels = XDocument.Parse(Resources.CrmLabels);
            // Only a plain xmlns attribute has no namespace on its own name, so this picks the
            // default namespace; prefixed declarations are skipped.
            mCustomizationLabelsNameSpace = mCustomizationLabels.Root.Attributes().Where(AttributeTemp => AttributeTemp.IsNamespaceDeclaration && AttributeTemp.Name.Namespace == XNamespace.None).Select(AttributeTemp => (XNamespace)AttributeTemp.Value).FirstOrDefault();
        }
        private void SitemapEditor_Load(object sender, EventArgs e)
        {
            // Attached on Load, not in the constructor, so value changes made before the control
            // loads do not raise the handler.
            LookUpEditEntity.EditValueChanged += new EventHandler(LookUpEditEntity_EditValueChanged);
        }
        public void SetupEditor(ConnectionInfo ConnectionInfo, OrganizationMetadata OrganizationMeta, string SkinName)
        {
            // Without a connection the whole control is disabled and none of the services, lookups
            // or images are set up.
            if (ConnectionInfo == null)
            {
                this.Enabled = false;
                return;
            }

            mConnectionInfo = ConnectionInfo;

            ((UserLookAndFeel)this.LookAndFeel).SetSkinStyle(SkinName);
            ((UserLookAndFeel)this.LookAndFeel).SkinName = SkinName;
            // Setting the default look and feel changes the skin of every control in the process
            // that follows the default, not only this editor.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = SkinName;
            NavBarControlSitemap.LookAndFeel.SkinName = SkinName;
            NavBarControlSitemap.LookAndFeel.SetSkinStyle(SkinName);
            // The nav bar is taken off the default look and feel and given an explicit "SkinNav:"
            // paint style, so it uses the chosen skin's navigation painter.
            NavBarControlSitemap.LookAndFeel.UseDefaultLookAndFeel = false;
            NavBarControlSitemap.PaintStyleName = "SkinNav:" + SkinName;


            mService = CrmServiceHelper.GetOrganizationService(mConnectionInfo.OrganizationURL, mConnectionInfo.UserName, mConnectionInfo.PassWord, null);
            mDiscoService = CrmServiceHelper.GetDiscoveryService(mConnectionInfo.DiscoveryURL, mConnectionInfo.UserName, mConnectionInfo.PassWord, null);

            // Entities without a display name are dropped because the lookups show that name; the
            // sort makes the dropdown alphabetical.
            mEntityInfos = OrganizationMeta.Entities.Where(EntityMetaTemp => !string.IsNullOrEmpty(EntityMetaTemp.DisplayName)).OrderBy(EntityMetaTemp => EntityMetaTemp.DisplayName).ToList();


            // The lookup shows DisplayName but stores the entity's LogicalName as its edit value;
            // the grid's repository lookup below is bound the same way.
            LookUpEditEntity.Properties.DataSource = mEntityInfos;
            LookUpEditEntity.Properties.DisplayMember = "DisplayName";
            LookUpEditEntity.Properties.ValueMember = "LogicalName";

            repositoryItemLookUpEditEntity.DataSource = mEntityInfos;
            repositoryItemLookUpEditEntity.DisplayMember = "DisplayName";
            repositoryItemLookUpEditEntity.ValueMember = "LogicalName";

            // These must run after mEntityInfos and mService are set, since the first loops over
            // the entities and the second queries the server.
            LoadImagesFromEntities();
            LoadImagesFromWebResources();
            LoadImagesFromLocalFileSystem();

            mOrganizationVersion = ObjectHelper.GetOrganizationVersion(mService);

            // Below 6.0 the default dashboard lookup is given no data source.
            if (mOrganizationVersion >= new Version(6, 0))
            {
                LoadDashboards();
            }


        }

        /// <summary>
        /// Swaps every web resource image for a fresh copy from the server, while entity and
        /// local-file images stay in place.
        /// </summary>
        public void ReloadWebResources()
        {
            if (mConnectionInfo != null)
            {
                // Copied to a list first because RemoveImageInfo changes the dictionary, and
                // enumerating its values while removing would throw.
                var WebResourceImageInfos = ImageInfos.Values.Where(ImageInfoTemp => ImageInfoTemp.ImagePath.StartsWith("$webresource:")).ToList();

                foreach (var ImageInfoTemp in WebResourceImageInfos)
                {
                    RemoveImageInfo(ImageInfoTemp);
                }

                LoadImagesFromWebResources();
                // The combos and navigation images are refreshed after reloading, because the
                // removals shift the positions of the images left in the collection.
                RefreshImageComboboxes();
                RefreshNavigationImages();
            }
        }

        /// <summary>
        /// Removes the image from the path dictionary and from the shared collection; each step is
        /// guarded so an entry missing from either place is skipped.
        /// </summary>
        private void RemoveImageInfo(ImageInfo ImageInfoTemp)
        {
            if (ImageInfos.ContainsKey(ImageInfoTemp.ImagePath))
            {
                ImageInfos.Remove(ImageInfoTemp.ImagePath);
            }
            if (ImageCollectionIcons.ImageSource.Images.Contains(ImageInfoTemp.Image))
            {
                ImageCollectionIcons.ImageSource.Images.Remove(ImageInfoTemp.Image);

            }
        }
        /// <summary>
        /// Passes each entity's small, medium and large icon names to LoadImage.
        /// </summary>
        private void LoadImagesFromEntities()
        {
            foreach (var EntityTemp in mEntityInfos)
            {
                LoadImage(EntityTemp.IconSmallName);
                LoadImage(EntityTemp.IconMediumName);
                LoadImage(EntityTemp.IconLargeName);
            }
        }


        /// <summary>
        /// Runs four queries, for GIF, ICO, JPG and PNG web resources, each asking only for name,
        /// content and display name, and merges the results before decoding.
        /// </summary>
        private void LoadImagesFromWebResources()
        {
            List<Entity> WebResourceEntities = new List<Entity>();
            var WebResources = ObjectHelper.GetWebResources(mService, eResourceType.GIF, false, new ColumnSet("name", "content", "displayname"));
            WebResourceEntities.AddRange(WebResources.Entities);

            WebResources = ObjectHelper.GetWebResources(mService, eResourceType.ICO, false, new ColumnSet("name", "content", "displayname"));
            WebResourceEntities.AddRange(WebResources.Entities);

            WebResources = ObjectHelper.GetWebResources(mService, eResourceType.JPG, false, new ColumnSet("name", "content", "displayname"));
            WebResourceEntities.AddRange(WebResources.Entities);

            WebResources = ObjectHelper.GetWebResources(mService, eResourceType.PNG, false, new ColumnSet("name", "content", "displayname"));
            WebResourceEntities.AddRange(WebResources.Entities);

            foreach (var WebResource in WebResourceEntities)
            {
                // The key is the "$webresource:" prefix plus the resource name, e.g. a resource
                // "new_/icons/a.png" becomes "$webresource:new_/icons/a.png", the prefix
                // ReloadWebResources filters on.
                var WebResourcePath = "$webresource:" + WebResource.Attribute<string>("name");
                var ImageContent = Convert.FromBase64String(WebResource.Attribute<string>("content"));

                using (var MemoryStreamTemp = new MemoryStream(ImageContent))
                {
                    MemoryStreamTemp.Position = 0;
                    try
                    {
                        using (var StreamImage = System.Drawing.Image.FromStream(MemoryStreamTemp))
                        {
                            // An image read with FromStream needs its stream for as long as it
                            // lives, so it is copied into a new Bitmap before the using blocks
                            // dispose both.
                            var ImageTemp = new Bitmap(StreamImage);
                            AddImageToCollection(new ImageInfo(WebResourcePath, ImageTemp));
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Collects the distinct non-empty Icon attribute values from every element of the document
        /// and passes each one to LoadImage once.
        /// </summary>
        private void LoadImagesFromSitemap()
        {
            var ImagePaths = Document.Descendants().Where(ElementTemp => ElementTemp.Attribute("Icon") != null && !string.IsNullOrEmpty(ElementTemp.Attribute("Icon").Value)).Select(ElementTemp => ElementTemp.Attribute("Icon").Value).Distinct().ToList();
            foreach (var ImagePath in ImagePaths)
            {
                LoadImage(ImagePath);
            }

        }
        private void LoadImagesFromLocalFileSystem()
        {
            var ImageRootPath = Path.Combine(AssemblyDirectory, "_imgs");

            if (Directory.Exists(ImageRootPath))
            {
                // Contains uses exact string comparison, so only lower-case extensions match and a
                // file ending in ".PNG" is not loaded.
                var ImageExtensions = new List<string> { ".png", ".gif", ".bmp" };
                DirectoryInfo diTop = new DirectoryInfo(ImageRootPath);

                // Searches _imgs and all of its subfolders.
                var FileList = diTop.GetFiles("*.*", SearchOption.AllDirectories).Where(FileTemp => ImageExtensions.Contains(FileTemp.Extension)).ToList();

                foreach (var FileTemp in FileList)
                {
                    // The key is the full path with the assembly directory removed and backslashes
                    // turned into slashes, e.g. "C:\App\_imgs\ico\a.png" with directory "C:\App"
                    // becomes "/_imgs/ico/a.png".
                    var ImagePath = FileTemp.FullName.Replace(AssemblyDirectory, "").Replace(@"\", "/");
                    ImageInfo ImageInfoTemp = new ImageInfo(ImagePath, Image.FromFile(FileTemp.FullName));
                    AddImageToCollection(ImageInfoTemp);
                }

            }

        }

        /// <summary>
        /// Fills the default dashboard lookup with systemform records of type 0, ordered by name
        /// and wrapped as Dashboard objects.
        /// </summary>
        private void LoadDashboards()
        {
            var UserQueries = ObjectHelper.FindEntitiesByAttributeValue(mService, "systemform", "type", 0, new ColumnSet("name", "type"), false);
            // The results are filtered on type 0 again on the client before being wrapped, and
            // ordered by name for the dropdown.
            LookUpEditDefaultDashboard.Properties.DataSource = UserQueries.Entities.OrderBy(EntityTemp => EntityTemp.Attribute<string>("name")).Where(EntityTemp => EntityTemp.Attribute<OptionSetValue>("type").Value == 0).Select(EntityTemp => new Dashboard(EntityTemp)).ToList();

        }


        /// <summary>
        /// Recomputes the image indexes of every group and every tree node from the current
        /// collection, which is needed after images are removed.
        /// </summary>
        private void RefreshNavigationImages()
        {
            foreach (NavBarGroup GroupTemp in NavBarControlSitemap.Groups)
            {
                UpdateNavBarGroupImage(GroupTemp);
                // The first control in each group's container is taken as its tree list; if it is
                // not one, the cast gives null and UpdateTreelistImages returns early.
                var TreeListTemp = ((NavBarGroup)GroupTemp).ControlContainer.Controls[0] as TreeList;
                UpdateTreelistImages(TreeListTemp);
            }
        }

        private void UpdateNavBarGroupImage(NavBarGroup Group)
        {
            // A group's Tag holds its Area; the group image is the position of that area's icon in
            // the shared collection, e.g. index 5 if it is the sixth image.
            var AreaTemp = Group.Tag as Area;

            // If the tag is not an Area, the icon is empty or no image has that path, the group
            // keeps its current image index.
            if (AreaTemp != null && !string.IsNullOrEmpty(AreaTemp.Icon) && ImageInfos.ContainsKey(AreaTemp.Icon))
            {
                var ImageTemp = ImageInfos[AreaTemp.Icon].Image;
                Group.SmallImageIndex = ImageCollectionIcons.ImageSource.Images.IndexOf(ImageTemp);
            }

        }


        /// <summary>
        /// CodeBase is a file URI; UriBuilder.Path gives its path still escaped, UnescapeDataString
        /// turns sequences such as %20 back into spaces, and GetDirectoryName drops the file name.
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                if (string.IsNullOrEmpty(mAssemblydirectory))
                {
                    Assembly AssemblyTemp = Assembly.GetExecutingAssembly();
                    string CodeBase = AssemblyTemp.CodeBase;
                    UriBuilder UriBuilderTemp = new UriBuilder(CodeBase);
                    string path = Uri.UnescapeDataString(UriBuilderTemp.Path);
                    mAssemblydirectory = Path.GetDirectoryName(path);
                }

                return mAssemblydirectory;
            }
        }

        /// <summary>
        /// Returns early if there is no tree list or no image dictionary; otherwise each node from
        /// AllNodes gets its image updated.
        /// </summary>
        private void UpdateTreelistImages(TreeList TreeListTemp)
        {
            if (TreeListTemp == null)
            {
                return;
            }

            if (ImageInfos == null)
            {
                return;
            }

            if (TreeListTemp != null)
            {
                var Nodes = TreeListTemp.AllNodes();
                foreach (var NodeTemp in Nodes)
                {
                    UpdateTreelistNodeImage(NodeTemp);
                }
            }
        }
    }
}
