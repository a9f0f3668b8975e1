using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using CRM_Solution_Manager_Common;
using CRM_Solution_Manager_Common.XMLObjects;
using CustomControls;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using Microsoft.Xrm.Sdk;
using Xunit;

namespace CRMSolutionManager.Tests
{
    /// <summary>
    /// The sitemap editor on a form as its document pane drives it (SetupEditor with a connection to the CRM
    /// stand-in and the organization's metadata, then Document), used through its own controls.
    /// </summary>
    public class SitemapEditorTests
    {
        /// <summary>
        /// There are two areas. Sales has ShowGroups set, a group with a single dashboards
        /// sub-area, and a group with a description and two entity sub-areas; Settings has a web
        /// resource as its icon. The tests rely on these Ids and this order, for example
        /// nav_dashboards being the only sub-area of MyWork and nav_conts the last one in
        /// Customers.
        /// </summary>
        private const string Sitemap =
            "<SiteMap>" +
            "<Area Id='SFA' ResourceId='Area_Sales' ShowGroups='true'>" +
            "<Group Id='MyWork' ResourceId='Group_MyWork'>" +
            "<SubArea Id='nav_dashboards' ResourceId='Homepage_Dashboards' Url='/workplace/home_dashboards.aspx' />" +
            "</Group>" +
            "<Group Id='Customers' ResourceId='Group_Customers'>" +
            "<Descriptions><Description LCID='1033' Description='Accounts and contacts' /></Descriptions>" +
            "<SubArea Id='nav_accts' Entity='account' />" +
            "<SubArea Id='nav_conts' Entity='contact' />" +
            "</Group>" +
            "</Area>" +
            "<Area Id='Settings' ResourceId='Area_Settings' Icon='$webresource:new_/images/logo.png'>" +
            "<Group Id='System_Setting'><SubArea Id='nav_administration' Url='/tools/Admin/admin.aspx' /></Group>" +
            "</Area>" +
            "</SiteMap>";

        /// <summary>
        /// An editor shown on a form, set up against the stand-in and showing the sitemap.
        /// </summary>
        private sealed class OpenEditor : IDisposable
        {
            public OpenEditor(StandInServer Server)
            {
                // The test thread runs no message loop: a forms' synchronization context on it would hold the
                // completions of Mono's web requests that the editor's CRM calls wait for.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                ConnectionInfo Connection = Server.Connection();
                Metadata = new OrganizationMetadata { OrganizationURL = Connection.OrganizationURL };
                MetadataCache Cache = new MetadataCache(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cache"), true);
                Cache.OrganizationMetadatas.Add(Metadata);
                Metadata.RefreshFromCRM(Server.Discovery(Connection), Connection.GetOrganizationService()).Wait();
                File.Delete(Cache.FileName);

                // The editor gets its connection, metadata and skin name before the sitemap.
                // Showing the form and pumping messages lets its layout and focus events run
                // before any test reads the controls.
                Editor = new SitemapEditor { Dock = DockStyle.Fill };
                Form = new Form { ClientSize = new System.Drawing.Size(900, 640) };
                Form.Controls.Add(Editor);
                Editor.SetupEditor(Connection, Metadata, "Office 2013");
                Editor.Document = XDocument.Parse(Sitemap);
                Form.Show();
                Application.DoEvents();
            }

            public SitemapEditor Editor { get; private set; }

            public Form Form { get; private set; }

            public OrganizationMetadata Metadata { get; private set; }

            public T Field<T>(string Name)
            {
                // A wrong name makes GetField return null, so the call fails with a
                // NullReferenceException; a wrong T fails with an InvalidCastException.
                return (T)typeof(SitemapEditor).GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Editor);
            }

            public NavBarControl NavBar
            {
                get { return Field<NavBarControl>("NavBarControlSitemap"); }
            }

            public TreeList Tree(int Area)
            {
                // Each nav bar group stands for one area, and the first control in its container
                // is that area's tree list. The tree's top nodes are groups, and their children
                // are sub-areas.
                return (TreeList)NavBar.Groups[Area].ControlContainer.Controls[0];
            }

            /// <summary>
            /// Focuses the node of the first area's tree list that stands for the element with that Id, as a click
            /// on it does.
            /// </summary>
            public void Focus(string Id)
            {
                // Only the first area's tree is searched, and Single throws when no node, or more
                // than one, has that Id. DoEvents lets the editor's focus handlers update the
                // property panel.
                TreeList Tree = this.Tree(0);
                Tree.FocusedNode = Tree.AllNodes().Single(NodeTemp => ((BaseSiteMapControl)Tree.GetDataRecordByNode(NodeTemp)).Id == Id);
                Application.DoEvents();
            }

            public void Click(string Button)
            {
                // PerformClick raises the item's click event, so the editor's handler runs as it
                // would for a user's click.
                Field<BarButtonItem>(Button).PerformClick();
                Application.DoEvents();
            }

            /// <summary>
            /// Types a value into a cell of a grid, as a user does.
            /// </summary>
            public void TypeInCell(string Grid, int Row, int Column, string Text)
            {
                // BeginEdit(true) selects the cell's text so the new text replaces it, and EndEdit
                // commits it to the cell; the tests then find the value in the document.
                DataGridView Cells = Select(Grid, Row, Column);
                Cells.BeginEdit(true);
                Cells.EditingControl.Text = Text;
                Cells.EndEdit();
                Application.DoEvents();
            }

            public DataGridView Select(string Grid, int Row, int Column)
            {
                // The GridControl holds a single DataGridView. Its indexer takes the column first,
                // so Cells[Column, Row] is the cell at the Row and Column passed in.
                DataGridView Cells = Field<GridControl>(Grid).Controls.OfType<DataGridView>().Single();
                Cells.CurrentCell = Cells[Column, Row];
                return Cells;
            }

            public string Caption
            {
                // The main layout group's text gives the focused element's kind and title, as in
                // "Area: Sales".
                get { return Field<LayoutControlGroup>("LayoutControlGroupMain").Text; }
            }

            /// <summary>
            /// Shows a tab page of the property panel, as a click on its tab does.
            /// </summary>
            public void ShowPage(string Tabs, string Page)
            {
                // Items on a tab page that is not selected report IsVisible false, so a test
                // selects the page before asking Shows about them.
                Field<TabbedControlGroup>(Tabs).SelectedTabPage = Field<LayoutControlGroup>(Page);
                Application.DoEvents();
            }

            public bool Shows(string LayoutItem)
            {
                // IsVisible is false both when the editor hides an item for the focused element's
                // kind and when the item's tab page is not selected.
                return Field<BaseLayoutItem>(LayoutItem).IsVisible;
            }

            public XElement Element(string Id)
            {
                // Searches the editor's current Document, so it sees edits. Casting a missing
                // attribute to string gives null, so elements without an Id never match, and
                // Single throws unless exactly one element has the Id.
                return Editor.Document.Descendants().Single(ElementTemp => (string)ElementTemp.Attribute("Id") == Id);
            }

            public void Dispose()
            {
                // Disposing the form also disposes the editor on it; only after that is
                // AutoInstall set back for later tests.
                Form.Dispose();
                WindowsFormsSynchronizationContext.AutoInstall = true;
            }
        }

        [Fact]
        public void SitemapShowsItsAreasGroupsAndSubAreasWithTheEditorsOfEachType()
        {
            using (StandInServer Server = new StandInServer())
            using (OpenEditor Open = new OpenEditor(Server))
            {
                // Each area's nav bar group is captioned with the text for its ResourceId;
                // Area_Sales, for example, gives "Sales".
                Assert.Equal(new[] { "Sales", "Settings" }, Open.NavBar.Groups.Select(GroupTemp => GroupTemp.Caption).ToArray());
                TreeList Tree = Open.Tree(0);
                // The first tree's top nodes are the Sales groups in document order, and the
                // second group's children are its two entity sub-areas.
                Assert.Equal(new[] { "MyWork", "Customers" }, Tree.Nodes.Cast<TreeListNode>().Select(NodeTemp => ((Group)Tree.GetDataRecordByNode(NodeTemp)).Id).ToArray());
                Assert.Equal(new[] { "nav_accts", "nav_conts" }, Tree.Nodes[1].Nodes.Cast<TreeListNode>().Select(NodeTemp => ((SubArea)Tree.GetDataRecordByNode(NodeTemp)).Id).ToArray());

                // Before any focus change the first area is shown. Its ShowGroups item is visible
                // and checked from ShowGroups='true', while the IsProfile item and the tab page
                // layoutControlGroup5 are hidden.
                Assert.Equal("Area: Sales", Open.Caption);
                Assert.True(Open.Shows("LayoutControlItemShowGroups"));
                Assert.True(Open.Field<CheckEdit>("CheckEditShowGroups").Checked);
                Assert.False(Open.Shows("LayoutControlItemIsProfile"));
                Assert.False(Open.Shows("layoutControlGroup5"));

                // Focusing a group swaps the area's items for the group's: IsProfile appears and
                // ShowGroups is hidden.
                Open.Focus("Customers");
                Assert.Equal("Group: Customers", Open.Caption);
                Assert.True(Open.Shows("LayoutControlItemIsProfile"));
                Assert.False(Open.Shows("LayoutControlItemShowGroups"));

                Open.Focus("nav_conts");
                // An entity sub-area with no title is captioned with its entity's display name,
                // here "Contacts" for contact, and its entity lookup holds the logical name.
                Assert.Equal("Sub Area: Contacts", Open.Caption);
                Assert.Equal("contact", Open.Field<LookUpEdit>("LookUpEditEntity").EditValue);
                Assert.False(Open.Shows("LayoutControlItemIsProfile"));
                Open.ShowPage("tabbedControlGroup2", "layoutControlGroup5");
                Assert.True(Open.Shows("LayoutControlItemAvailableOffline"));
                // layoutControlItem14 stays hidden for nav_conts.
                Assert.False(Open.Shows("layoutControlItem14"));

                // The dashboards sub-area of an organization at 6.0 or later also offers its default dashboard.
                Open.Focus("nav_dashboards");
                Assert.True(Open.Shows("layoutControlItem14"));
                // Move up is disabled for nav_dashboards, the first and only sub-area of MyWork.
                Assert.False(Open.Field<BarButtonItem>("BarButtonItemMoveUp").Enabled);

                // With the Settings area expanded too, a sub-area focused in the Sales area's tree is still shown.
                typeof(SitemapEditor).GetMethod("GroupFocused", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Open.Editor, new object[] { Open.NavBar.Groups[1] });
                Assert.Equal("Area: Settings", Open.Caption);
                Open.Focus("nav_accts");
                Assert.Equal("Sub Area: Accounts", Open.Caption);

                // Showing and moving around edits nothing.
                Assert.True(XNode.DeepEquals(XDocument.Parse(Sitemap), Open.Editor.Document));
            }
        }

        [Fact]
        public void AddingMovingAndRemovingASubAreaChangesTheDocument()
        {
            using (StandInServer Server = new StandInServer())
            using (OpenEditor Open = new OpenEditor(Server))
            {
                Open.Focus("nav_accts");
                // The new sub-area, with Id NewSubArea, is appended after nav_conts, the last
                // sub-area in the focused sub-area's group, and becomes the focused node. Because
                // it is last, move down is disabled.
                Open.Click("BarButtonItemAddItem");
                XElement Customers = Open.Element("Customers");
                Assert.Equal(new[] { "nav_accts", "nav_conts", "NewSubArea" }, Customers.Elements("SubArea").Select(ElementTemp => (string)ElementTemp.Attribute("Id")).ToArray());
                Assert.Equal("NewSubArea", ((SubArea)Open.Tree(0).GetDataRecordByNode(Open.Tree(0).FocusedNode)).Id);
                Assert.False(Open.Field<BarButtonItem>("BarButtonItemMoveDown").Enabled);

                // Moving up swaps it with nav_conts in both the document and the tree, and the
                // group's Descriptions element stays where it was, ahead of the sub-areas.
                Open.Click("BarButtonItemMoveUp");
                Assert.Equal(new[] { "nav_accts", "NewSubArea", "nav_conts" }, Customers.Elements("SubArea").Select(ElementTemp => (string)ElementTemp.Attribute("Id")).ToArray());
                Assert.Equal("Accounts and contacts", (string)Customers.Element("Descriptions").Element("Description").Attribute("Description"));
                Assert.Equal(new[] { "nav_accts", "NewSubArea", "nav_conts" }, Open.Tree(0).Nodes[1].Nodes.Cast<TreeListNode>().Select(NodeTemp => ((SubArea)Open.Tree(0).GetDataRecordByNode(NodeTemp)).Id).ToArray());

                // Setting the text editor's value writes the Url attribute at once, with no
                // separate commit.
                Open.Field<TextEdit>("TextEditURL").EditValue = "/main.aspx?pagetype=new";
                Assert.Equal("/main.aspx?pagetype=new", (string)Open.Element("NewSubArea").Attribute("Url"));

                // Remove acts on the focused node, which is still NewSubArea, and takes it out of
                // both the document and the tree.
                Open.Click("BarButtonItemRemove");
                Assert.Equal(new[] { "nav_accts", "nav_conts" }, Customers.Elements("SubArea").Select(ElementTemp => (string)ElementTemp.Attribute("Id")).ToArray());
                Assert.Equal(2, Open.Tree(0).Nodes[1].Nodes.Count);
            }
        }

        [Fact]
        public void EditingASubAreasTitleAndPrivilegesChangesTheDocument()
        {
            using (StandInServer Server = new StandInServer())
            using (OpenEditor Open = new OpenEditor(Server))
            {
                Open.Focus("nav_accts");
                // The new title row is filled in two cells: the title text, then the language by
                // display name, which is stored as LCID 1031. The caption switches from the
                // entity's name to the new title.
                Open.Click("BarButtonItemNewTitle");
                Open.TypeInCell("GridControlTitles", 0, 0, "Customers A-Z");
                Open.TypeInCell("GridControlTitles", 0, 1, "German - Germany");
                XElement Title = Open.Element("nav_accts").Element("Titles").Element("Title");
                Assert.Equal("Customers A-Z", (string)Title.Attribute("Title"));
                Assert.Equal("1031", (string)Title.Attribute("LCID"));
                Assert.Equal("Sub Area: Customers A-Z", Open.Caption);

                Open.ShowPage("tabbedControlGroup2", "layoutControlGroup5");
                // AvailableOffline is written as the string "true", and the client flags as their
                // names joined by commas with no spaces.
                Open.Field<CheckEdit>("CheckEditAvailableOffline").Checked = true;
                Open.Field<CheckedComboBoxEdit>("CheckedComboBoxEditClient").EditValue = eClient.Outlook | eClient.Web;
                Assert.Equal("true", (string)Open.Element("nav_accts").Attribute("AvailableOffline"));
                Assert.Equal("Outlook,Web", (string)Open.Element("nav_accts").Attribute("Client"));

                // The first privilege row is given only its privileges; it takes the sub-area's
                // entity, account, and "Read, Write" is stored without the space. The second row
                // is given only the entity by display name and is stored as contact with Read.
                Open.Click("barButtonItemNewPrivilege");
                Open.TypeInCell("gridControlPrivileges", 0, 1, "Read, Write");
                Open.Click("barButtonItemNewPrivilege");
                Open.TypeInCell("gridControlPrivileges", 1, 0, "Contact");
                Assert.Equal(new[] { "account:Read,Write", "contact:Read" }, Open.Element("nav_accts").Elements("Privilege").Select(ElementTemp => ElementTemp.Attribute("Entity").Value + ":" + ElementTemp.Attribute("Privilege").Value).ToArray());

                // Selecting row 0 before clicking remove decides which privilege is removed.
                Open.Select("gridControlPrivileges", 0, 0);
                Open.Click("barButtonItemRemovePrivilege");
                Assert.Equal(new[] { "contact" }, Open.Element("nav_accts").Elements("Privilege").Select(ElementTemp => ElementTemp.Attribute("Entity").Value).ToArray());

                // Removing the only title removes the Titles element too, and the caption goes
                // back to the entity's name.
                Open.Click("BarButtonItemRemoveTitle");
                Assert.Null(Open.Element("nav_accts").Element("Titles"));
                Assert.Equal("Sub Area: Accounts", Open.Caption);

                Open.Click("BarButtonItemNewDescription");
                // After a description is added and then removed, the Descriptions element is gone
                // as well.
                Open.TypeInCell("GridControlDescriptions", 0, 0, "Every customer account");
                Assert.Equal("Every customer account", (string)Open.Element("nav_accts").Element("Descriptions").Element("Description").Attribute("Description"));
                Open.Select("GridControlDescriptions", 0, 0);
                Open.Click("BarButtonItemRemoveDescription");
                Open.Click("BarButtonItemRemoveDescription");
                Assert.Null(Open.Element("nav_accts").Element("Descriptions"));
            }
        }

        [Fact]
        public void EntitiesWebResourceImagesAndDashboardsComeFromTheOrganization()
        {
            using (StandInServer Server = new StandInServer())
            using (OpenEditor Open = new OpenEditor(Server))
            {
                // The entity lookup lists the metadata loaded in OpenEditor, by logical name.
                var Entities = ((IEnumerable)Open.Field<LookUpEdit>("LookUpEditEntity").Properties.DataSource).Cast<EntityMetadata>().Select(EntityTemp => EntityTemp.LogicalName).ToList();
                Assert.Contains("account", Entities);
                Assert.Contains("contact", Entities);

                ImageComboBoxEdit Icon = Open.Field<ImageComboBoxEdit>("ImageComboBoxEditIcon");
                // The icon choices include the web resource already named in the Settings area's
                // Icon attribute, in its $webresource: form.
                Assert.Contains("$webresource:new_/images/logo.png", Icon.Properties.Items.Cast<DevExpress.XtraEditors.Controls.ImageComboBoxItem>().Select(ItemTemp => ItemTemp.Value));

                // A PNG web resource created after setup appears among the icon choices once
                // ReloadWebResources has run.
                Entity Image = new Entity("webresource");
                Image["name"] = "new_/images/star.png";
                Image["displayname"] = "Star";
                Image["webresourcetype"] = new OptionSetValue((int)eResourceType.PNG);
                Image["content"] = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==";
                ObjectHelper.Create(Server.Connection().GetOrganizationService(), Image);
                Open.Editor.ReloadWebResources();
                Assert.Contains("$webresource:new_/images/star.png", Icon.Properties.Items.Cast<DevExpress.XtraEditors.Controls.ImageComboBoxItem>().Select(ItemTemp => ItemTemp.Value));

                Open.Focus("nav_dashboards");
                Open.ShowPage("tabbedControlGroup2", "layoutControlGroup5");
                LookUpEdit Dashboards = Open.Field<LookUpEdit>("LookUpEditDefaultDashboard");
                Dashboard Sales = ((IEnumerable)Dashboards.Properties.DataSource).Cast<Dashboard>().Single();
                Assert.Equal("Sales Performance Dashboard", Sales.Name);
                Dashboards.EditValue = Sales.Id;
                Assert.Equal(Sales.Id, Guid.Parse((string)Open.Element("nav_dashboards").Attribute("DefaultDashboard")));
            }
        }
    }
}
