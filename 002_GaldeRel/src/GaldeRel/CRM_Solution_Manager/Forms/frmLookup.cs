/*
 * A record-picker dialog. Loading fetches entity metadata and all saved views, then selects a
 * default entity type. That choice narrows the view dropdown, the chosen view rebuilds the grid
 * columns from its layout XML, and a first page of records is queried. Search combines the view's
 * FetchXML, the search-box text, the grid's sort order and the shared PagingInfo, runs the query
 * on a worker thread, and binds the results. It then wraps them in the nested
 * EntityCollectionDataSource so the navigator can change pages and call back into Search. After
 * the dialog closes with OK, the caller reads SelectedEntity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using BitFactory.Logging;
using CRM_Solution_Manager_Common;
using CRM_Solution_Manager_Common.ProxyClasses;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using GaldeRel.CRM_Solution_Manager.Controls;
using View = CRM_Solution_Manager_Common.ProxyClasses.View;

namespace GaldeRel.CRM_Solution_Manager.Forms
{
    public partial class frmLookup : XtraForm
    {
        #region Properties
        /// <summary>
        /// Logical name to preselect when loading; if no loaded entity matches it, the first entry
        /// of the sorted list is used instead.
        /// </summary>
        private string mDefaultEntityLogicalName = null;
        /// <summary>
        /// Copied into the search box during load, before the first search runs, so that search is
        /// already filtered by this text.
        /// </summary>
        private string mEntityName = null;
        /// <summary>
        /// Every saved view retrieved once at load; lookUpEditEntityType_EditValueChanged filters
        /// this list per entity type instead of querying again.
        /// </summary>
        private List<View> mEntityViews = null;
        /// <summary>
        /// Filtered and sorted during load and used as the entity-type dropdown's data source; its
        /// items are what EditValue holds.
        /// </summary>
        private IList<EntityMetadata> mEntityInfos = null;
        /// <summary>
        /// Created at load and reused for view retrieval, FetchXML conversion, the search itself
        /// and value formatting.
        /// </summary>
        private IOrganizationService mService = null;
        /// <summary>
        /// Non-null only while a panel is showing, which lets Show and Hide be called in nested
        /// pairs without stacking panels.
        /// </summary>
        private LoadingPanel mLoadingPanel = null;
        /// <summary>
        /// All cell elements of the selected view's layout, hidden ones included; the Search lambda
        /// reads them to choose which string columns the search text is matched against.
        /// </summary>
        private List<XElement> mGridColumns = null;
        /// <summary>
        /// Shared paging state: NewSearch replaces it, and the navigator adapter changes its
        /// PageNumber and PagingCookie in place before asking the form to query again.
        /// </summary>
        private PagingInfo mPagingInfo = null;
        /// <summary>
        /// The latest page returned by the query; the grid is bound to its Entities.
        /// </summary>
        private EntityCollection mCurrentEntities = null;
        /// <summary>
        /// Page size: NewSearch copies it into PagingInfo.Count, so each query asks for 500
        /// records.
        /// </summary>
        private int mTotalNumberOfRecordsToRetrieve = 500;
        /// <summary>
        /// Formatted cell text keyed by record Id, then by column field name, filled lazily by
        /// GridViewResults_CustomUnboundColumnData; nothing in this class clears it, so a record
        /// that shows up again reuses its earlier text.
        /// </summary>
        Dictionary<Guid, Dictionary<string, string>> mEntityValues = null;
        /// <summary>
        /// Stays true until load has filled the dropdowns, so Search returns at once for any change
        /// events raised while data sources are being set.
        /// </summary>
        private bool mIsLoading = true;


        private Logger Logger { get { return CRM_Solution_ManagerPackage.Logger; } }
        #endregion

        #region Events and Delegates
        /// <summary>
        /// Adapter the ControlNavigator pages through. It maps navigator buttons onto the shared
        /// PagingInfo, raises DoSearch so the form queries again, and watches the grid's focus and
        /// sorting so the navigator's buttons stay current.
        /// </summary>
        private class EntityCollectionDataSource : INavigatableControl
        {
            public delegate void DoSearchDelegate(object sender, PagingInfo info);
            public event DoSearchDelegate DoSearch;

            EntityCollection mDataSource;
            PagingInfo mPagingInfo;
            GridView mView;
            /// <summary>
            /// Tracks the navigators attached through AddNavigator so UpdateButtons can refresh
            /// their buttons after paging, sorting or a focus change.
            /// </summary>
            NavigatableControlHelper navigatableHelper = new NavigatableControlHelper();

            /// <summary>
            /// True only while DoSearch handlers are being invoked, so a sort that ends during that
            /// call does not trigger a reload just because the server reported more records.
            /// </summary>
            private bool mSortingOnServer = false;
            #endregion

            #region Constructors
            /// <summary>
            /// The view is optional; when one is given, its focus and sorting events are hooked
            /// here and unhooked in RemoveNavigator.
            /// </summary>
            public EntityCollectionDataSource(EntityCollection DataSource, PagingInfo PageInfo, GridView View = null)
            {
                mDataSource = DataSource;
                mPagingInfo = PageInfo;
                mView = View;

                if (mView != null)
                {
                    mView.FocusedRowChanged += mView_FocusedRowChanged;
                    mView.EndSorting += mView_EndSorting;
                }
            }
            #endregion

            #region Events
            /// <summary>
            /// A grid sort only reorders the rows already loaded. When other pages exist (page
            /// above 1, or more records on the server), the query restarts at page 1 so the server
            /// applies the order, because Search copies the grid's sorted columns into
            /// Query.Orders. For example, sorting while on page 3 reloads page 1.
            /// </summary>
            private void mView_EndSorting(object sender, EventArgs e)
            {
                if (mPagingInfo.PageNumber > 1 || (mDataSource.MoreRecords && !mSortingOnServer))
                {
                    mPagingInfo.PageNumber = 1;
                    // The cookie belongs to the previous ordering and position, so it is dropped
                    // before jumping back to the first page.
                    mPagingInfo.PagingCookie = null;
                    OnDoSearch();
                }

                navigatableHelper.UpdateButtons();
            }

            private void mView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
            {
                navigatableHelper.UpdateButtons();
            }

            public void AddNavigator(INavigatorOwner owner)
            {
                navigatableHelper.AddNavigator(owner);
                navigatableHelper.UpdateButtons();
            }

            /// <summary>
            /// First resets to page 1, and PrevPage and NextPage step by one while keeping the
            /// cookie from the last result. Last jumps to the final page and drops the cookie,
            /// because a cookie only describes the page next to the one it came from. A button type
            /// matched by none of these leaves PagingInfo as it is and reloads the current page.
            /// </summary>
            public void DoAction(NavigatorButtonType type)
            {
                if (type == NavigatorButtonType.First)
                {
                    mPagingInfo.PageNumber = 1;
                    mPagingInfo.PagingCookie = null;
                }
                else
                    if (type == NavigatorButtonType.PrevPage)
                        mPagingInfo.PageNumber -= 1;
                else
                    if (type == NavigatorButtonType.NextPage)
                        mPagingInfo.PageNumber += 1;
                else
                    if (type == NavigatorButtonType.Last)
                    {
                        // Final page = ceiling(total / page size); for example, 1234 records at
                        // 500 per page gives ceiling(2.468) = 3.
                        mPagingInfo.PageNumber = (int)Math.Ceiling((double)((double)mDataSource.TotalRecordCount / (double)mPagingInfo.Count));
                        mPagingInfo.PagingCookie = null;
                    }

                // Reloads through the form, which rebinds the grid and installs a new adapter;
                // this instance then refreshes its own buttons.
                OnDoSearch();
                navigatableHelper.UpdateButtons();
            }

            private void OnDoSearch()
            {
                if (DoSearch != null)
                {
                    mSortingOnServer = true;
                    DoSearch(this, mPagingInfo);
                    mSortingOnServer = false;
                }
            }

            /// <summary>
            /// First and PrevPage are off on page 1, and NextPage follows the server's MoreRecords
            /// flag. Last requires the absolute position to be more than one page from the end:
            /// with Count 500, a total of 1234, page 1 and the top row focused, Position is 0, and
            /// 1 &lt; 734 enables it. Every other button type reports disabled.
            /// </summary>
            public bool IsActionEnabled(NavigatorButtonType type)
            {
                switch (type)
                {
                    case NavigatorButtonType.First:
                    case NavigatorButtonType.PrevPage: return mPagingInfo.PageNumber != 1;
                    case NavigatorButtonType.NextPage: return mDataSource.MoreRecords;
                    case NavigatorButtonType.Last: return (Position + 1) < (mDataSource.TotalRecordCount - mPagingInfo.Count);
                    default: return false;
                }
            }
            #endregion

            #region Properties
            /// <summary>
            /// Zero-based position of the focused row across all pages. For page 2, Count 500 and
            /// focused visible index 9: (1 × 500) − 1 = 499, then + 9 + 1 = 509. Without a view,
            /// the result is the index just before the page's first row.
            /// </summary>
            public int Position
            {
                get
                {
                    int iReturn = ((mPagingInfo.PageNumber - 1) * mPagingInfo.Count) - 1;

                    if (mView != null)
                        iReturn += mView.GetVisibleIndex(mView.FocusedRowHandle) + 1;

                    return iReturn;
                }
            }

            /// <summary>
            /// When the server says the total exceeded its counting limit, the count is at least
            /// the number of rows up to the current page. For example, a reported 5000 on page 12
            /// with Count 500 gives 6000.
            /// </summary>
            public int RecordCount
            {
                get
                {
                    if (mDataSource.TotalRecordCountLimitExceeded)
                        return Math.Max(mDataSource.TotalRecordCount, (mPagingInfo.PageNumber * mPagingInfo.Count));
                    else
                        return mDataSource.TotalRecordCount;
                }
            }

            /// <summary>
            /// Besides unregistering the navigator, this detaches the grid handlers and drops the
            /// view reference, so this adapter no longer reacts to the shared grid.
            /// </summary>
            public void RemoveNavigator(INavigatorOwner owner)
            {
                navigatableHelper.RemoveNavigator(owner);

                if (mView != null)
                {
                    mView.FocusedRowChanged -= mView_FocusedRowChanged;
                    mView.EndSorting -= mView_EndSorting;
                    mView = null;
                }
            }
        }

        /// <summary>
        /// The service must exist before the views are retrieved. Entities are limited to those
        /// valid for Advanced Find, plus the web-resource entity, and ordered by display name. The
        /// loading panel shown here stays up through the cascade of change events started at the
        /// end.
        /// </summary>
        private async void frmLookup_Load(object sender, EventArgs e)
        {
            ShowLoadingPanel();
            Logger.LogInfo("Creating a new CRM service");
            mService = CRM_Solution_ManagerPackage.CreateNewService();
            Logger.LogInfo("Retrieving the entity metadata");
            mEntityInfos = await CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.GetEntityMetadatas(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService);
            Logger.LogInfo("Filtering the attributes");
            mEntityInfos = mEntityInfos.Where(EntityInfoTemp => (EntityInfoTemp.IsValidForAdvancedFind == true || EntityInfoTemp.LogicalName == WebResource.GetLogicalName())).OrderBy(EntityInfoTemp => EntityInfoTemp.ControlDisplayName).ToList();
            Logger.LogInfo("Retrieving the Views from CRM");
            mEntityViews = ObjectHelper.GetAllEntities(mService, View.GetLogicalName(), false).Entities.ToProxies<View>();
            // Set before mIsLoading is cleared, so no search starts yet, but the first search
            // picks this text up.
            buttonEditSearch.Text = mEntityName;
            Logger.LogInfo("Setting the EntityType datasource");
            lookUpEditEntityType.Properties.DataSource = mEntityInfos;
            Logger.LogInfo("Searching for a default entity info type");
            EntityMetadata DefaultEntityInfo = mEntityInfos.Where(EntityInfoTemp => EntityInfoTemp.LogicalName == mDefaultEntityLogicalName).FirstOrDefault();
            if (DefaultEntityInfo == null)
                DefaultEntityInfo = mEntityInfos[0];

            // Cleared only here, just before the default entity type is assigned, so the cascade
            // below runs exactly one real search.
            mIsLoading = false;
            Logger.LogInfo("Setting the default value for the EntityType dropdown.");
            // Raises lookUpEditEntityType_EditValueChanged, which sets a view, which raises
            // lookUpEditView_EditValueChanged, which calls NewSearch.
            lookUpEditEntityType.EditValue = DefaultEntityInfo;
            HideLoadingPanel();
        }

        /// <summary>
        /// Repopulates the view dropdown for the chosen entity type. A null value, as after the
        /// delete button, clears and disables that dropdown instead. Setting the view's EditValue
        /// raises lookUpEditView_EditValueChanged, which rebuilds the grid.
        /// </summary>
        private void lookUpEditEntityType_EditValueChanged(object sender, EventArgs e)
        {
            #region Setup the View ComboBox
            Logger.LogInfo("Entity Type value changed.");
            EntityMetadata EntityInfoTemp = lookUpEditEntityType.EditValue as EntityMetadata;

            if (EntityInfoTemp != null)
            {
                Logger.LogInfo("Entity type found.");
                lookUpEditView.Enabled = true;
                // Only views whose QueryType is in this list qualify; a null QueryType counts as
                // 0.
                List<int> ValidViewTypes = new List<int>() { 0 };

                Logger.LogInfo("Getting the entity views for the specified type.");
                List<View> PossibleViews = mEntityViews.Where(ViewTemp =>
                                                              (ViewTemp.ReturnedType == EntityInfoTemp.LogicalName &&
                                                               ValidViewTypes.Contains(ViewTemp.QueryType.GetValueOrDefault()) &&
                                                               (!string.IsNullOrEmpty(ViewTemp.FetchXML)))).OrderBy(ViewTemp => ViewTemp.Name).ToList();

                lookUpEditView.Properties.DataSource = PossibleViews;

                Logger.LogInfo("Searching for the default 'Lookup' view to set as the default.");
                // Prefers a view whose name contains "lookup" in any letter case, for example
                // "Account Lookup View"; otherwise it takes the first view alphabetically, and
                // with no views it leaves null.
                lookUpEditView.EditValue = PossibleViews.Where(ViewTemp => ViewTemp.Name.ToLowerInvariant().Contains("lookup")).FirstOrDefault();

                if (lookUpEditView.EditValue == null && PossibleViews.Count > 0)
                    lookUpEditView.EditValue = PossibleViews[0];
            }
            else
            {
                lookUpEditView.Properties.DataSource = null;
                lookUpEditView.Enabled = false;
            }
            #endregion
        }

        /// <summary>
        /// Rebuilds the grid from the view's layout XML. Each non-hidden cell becomes a read-only
        /// unbound string column whose FieldName is the cell name. The caption comes from the main
        /// entity's attribute, or, for "alias.field" names, from the linked entity's attribute
        /// followed by the linking attribute's name in parentheses. A view with no layout XML just
        /// unbinds the grid.
        /// </summary>
        private async void lookUpEditView_EditValueChanged(object sender, EventArgs e)
        {
            Logger.LogInfo("View changed");
            EntityMetadata EntityInfoTemp = lookUpEditEntityType.EditValue as EntityMetadata;
            View SelectedView = lookUpEditView.EditValue as View;
            GridViewResults.Columns.Clear();

            #region Setup the Grid
            if (SelectedView != null && !string.IsNullOrEmpty(SelectedView.LayoutXML))
            {
                Logger.LogInfo("Parsing the layout XML");
                XDocument Document = XDocument.Parse(SelectedView.LayoutXML);

                // Hidden cells are kept in this list even though no column is created for them,
                // because Search also uses them for text matching.
                mGridColumns = Document.Descendants("cell").ToList();

                Logger.LogInfo("Parsing the FetchXML document");
                XDocument FetchDocument = string.IsNullOrEmpty(SelectedView.FetchXML) ? new XDocument() : XDocument.Parse(SelectedView.FetchXML);

                Logger.LogInfo("Iterating through each of the columns");
                foreach (var TemporaryElement in mGridColumns)
                {
                    // Only an ishidden value of exactly "1" skips a cell; a missing attribute or
                    // any other value still produces a column.
                    if (TemporaryElement.Attribute("ishidden") != null && TemporaryElement.Attribute("ishidden").Value == "1")
                        continue;

                    Logger.LogInfo("Adding a new column for viewing");
                    GridColumn TemporaryColumn = GridViewResults.Columns.Add();
                    TemporaryColumn.OptionsColumn.AllowFocus = false;
                    TemporaryColumn.OptionsColumn.ReadOnly = true;
                    TemporaryColumn.Visible = true;

                    string ColumnName = TemporaryElement.Attribute("name").Value;
                    Logger.LogInfo("Column Name: " + ColumnName);
                    // A null result means the cell is not a plain attribute of the main entity;
                    // the caption then stays empty unless the link-entity branch below fills it.
                    var AttributeMetadata = EntityInfoTemp.Attributes[ColumnName];

                    if (AttributeMetadata != null)
                        TemporaryColumn.Caption = (string)AttributeMetadata.DisplayName;
                    else if (ColumnName.Contains("."))
                    {
                        Logger.LogInfo("Contains a link entity column");
                        // For "a.fullname" the alias is "a", which is matched against the alias
                        // attribute of the FetchXML link-entity elements.
                        var AliasName = ColumnName.Substring(0, ColumnName.IndexOf("."));
                        var LinkEntityElement = FetchDocument.Descendants("link-entity").Where(ElementTemp => ElementTemp.Attribute("alias") != null && ElementTemp.Attribute("alias").Value == AliasName).FirstOrDefault();

                        if (LinkEntityElement != null)
                        {
                            // The link-entity's "to" names the main-entity attribute used for the
                            // join; its display name becomes the parenthesised suffix, for example
                            // "Full Name (Primary Contact)".
                            var FromAttribute = EntityInfoTemp.Attributes[LinkEntityElement.Attribute("to").Value];

                            if (FromAttribute != null)
                            {
                                var FromCaption = "(" + (string)FromAttribute.DisplayName + ")";
                                // Awaited inside the loop, so the remaining columns are added only
                                // after this metadata arrives, and the handler continues on the UI
                                // thread.
                                EntityMetadata EntityMetadataTemporary = await CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.GetEntityMetadata(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService, LinkEntityElement.Attribute("name").Value);

                                if (EntityMetadataTemporary != null)
                                {
                                    var FieldName = ColumnName.Substring(ColumnName.IndexOf(".") + 1);
                                    var TemporaryAttributeMetadata = EntityMetadataTemporary.Attributes[FieldName];

                                    if (TemporaryAttributeMetadata != null)
                                        TemporaryColumn.Caption = (string)TemporaryAttributeMetadata.DisplayName + " " + FromCaption;
                                }
                            }
                        }
                    }

                    // Values for these columns come from GridViewResults_CustomUnboundColumnData
                    // rather than from bound properties.
                    TemporaryColumn.UnboundType = UnboundColumnType.String;
                    TemporaryColumn.FieldName = ColumnName;
                }

                // Runs only after every column exists, because Search reads the grid's columns and
                // sort order.
                await NewSearch();
            }
            else
                gridControlResults.DataSource = null;
            #endregion
        }

        /// <summary>
        /// The delete button clears the text first, so the search then runs unfiltered; any other
        /// button searches the current text. Both restart at page 1.
        /// </summary>
        private async void buttonEditSearch_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
                buttonEditSearch.Text = null;

            await NewSearch();
        }

        private async void buttonEditSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                await NewSearch();
        }

        /// <summary>
        /// A fresh PagingInfo with no cookie, starting at page 1. It asks for the total record
        /// count, which feeds the navigator's Last button and RecordCount.
        /// </summary>
        private async Task<bool> NewSearch()
        {
            mPagingInfo = new PagingInfo();
            mPagingInfo.Count = mTotalNumberOfRecordsToRetrieve;
            mPagingInfo.PageNumber = 1;
            mPagingInfo.ReturnTotalRecordCount = true;

            return await Search();
        }

        /// <summary>
        /// The adapter has already adjusted the page number and cookie on this same object;
        /// adopting it keeps mPagingInfo and the adapter in step before querying again.
        /// </summary>
        private async void EntityData_DoSearch(object sender, PagingInfo info)
        {
            mPagingInfo = info;
            await Search();
        }

        /// <summary>
        /// Called for each unbound cell the grid needs. The formatted text is cached per record Id
        /// and field, so each value is formatted only once. A field missing from the record's
        /// Attributes gets no value and no cache entry, so it is checked again every time.
        /// Formatting uses the metadata of the entity type currently selected.
        /// </summary>
        private void GridViewResults_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (mEntityValues == null)
                mEntityValues = new Dictionary<Guid, Dictionary<string, string>>();

            Entity row = e.Row as Entity;
            string fieldName = e.Column.FieldName;

            if (row != null)
            {
                if (mEntityValues.ContainsKey(row.Id) && mEntityValues[row.Id].ContainsKey(fieldName))
                {
                    e.Value = mEntityValues[row.Id][fieldName];
                    return;
                }

                if (!mEntityValues.ContainsKey(row.Id))
                    mEntityValues.Add(row.Id, new Dictionary<string, string>());

                if (row.Attributes.ContainsKey(e.Column.FieldName))
                {
                    EntityMetadata EntityInfo = lookUpEditEntityType.EditValue as EntityMetadata;
                    AttributeMetadata AttribInfo = EntityInfo.Attributes[e.Column.FieldName];
                    string FormattedValue = ObjectHelper.GetValueAsString(mService, AttribInfo, row.Attributes[e.Column.FieldName]);

                    mEntityValues[row.Id].Add(fieldName, FormattedValue);
                    e.Value = FormattedValue;
                }
            }
        }

        /// <summary>
        /// Closes with OK only when the double-click lands on a row, not on a header or empty
        /// space; the focused row is then available through SelectedEntity.
        /// </summary>
        private void GridViewResults_DoubleClick(object sender, EventArgs e)
        {
            Point MousePoint = gridControlResults.PointToClient(Control.MousePosition);
            GridHitInfo Info = GridViewResults.CalcHitInfo(MousePoint);

            if (Info.InRow)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Does nothing but return while loading, and skips the query when no view is selected,
        /// though ValidateForm still runs. Otherwise the query is built and run off the UI thread,
        /// the grid is rebound, and a new navigator adapter is installed. The result is always
        /// true.
        /// </summary>
        private async Task<bool> Search()
        {
            Logger.LogInfo("Searching...");

            if (mIsLoading == true)
                return true;

            View SelectedView = lookUpEditView.EditValue as View;

            if (SelectedView != null)
            {
                ShowLoadingPanel();
                Logger.LogInfo("Starting the search task.");
                // This lambda runs on a worker thread through Task.Run, so the lookup edits, the
                // search box and the grid's columns are read here on the UI thread first.
                EntityMetadata SearchEntityInfo = lookUpEditEntityType.EditValue as EntityMetadata;
                string SearchInputText = buttonEditSearch.Text;
                string[] ColumnFieldNames = GridViewResults.Columns.Cast<GridColumn>().Select(GridColumnTemp => GridColumnTemp.FieldName).ToArray();
                List<KeyValuePair<string, ColumnSortOrder>> SortColumns = GridViewResults.SortedColumns.Cast<GridColumn>().Select(GridColumnTemp => new KeyValuePair<string, ColumnSortOrder>(GridColumnTemp.FieldName, GridColumnTemp.SortOrder)).ToList();
                Func<EntityCollection> Search = () =>
                {
                    QueryExpression Query = null;
                    EntityMetadata EntityInfoTemp = SearchEntityInfo;
                    Logger.LogInfo("Generating the query for CRM.");

                    // The view's FetchXML is preferred; without it, the query reads the grid's
                    // column field names from the view's returned entity type.
                    if (!string.IsNullOrEmpty(SelectedView.FetchXML))
                        Query = ObjectHelper.ConvertFetchToQueryExpression(mService, SelectedView.FetchXML);
                    else
                    {
                        Query = new QueryExpression() { EntityName = SelectedView.ReturnedType };
                        Query.ColumnSet = new ColumnSet(ColumnFieldNames);
                    }

                    // Sharing the object means the page number and cookie set by NewSearch or the
                    // adapter go straight into this query.
                    Query.PageInfo = mPagingInfo;

                    if (!string.IsNullOrEmpty(SearchInputText))
                    {
                        Logger.LogInfo("Contains search text: " + SearchInputText);
                        FilterExpression OldFilter = Query.Criteria;
                        FilterExpression NewFilter = new FilterExpression(LogicalOperator.Or);
                        // "*" works as a wildcard and a trailing "%" is always added: "acme"
                        // becomes "acme%", and "*corp" becomes "%corp%".
                        string SearchText = SearchInputText.Replace("*", "%");

                        if (!SearchText.EndsWith("%"))
                            SearchText += "%";

                        bool NameContained = false;
                        Logger.LogInfo("Adding each column to the search query.");
                        // Every layout cell that is a string attribute of the main entity is OR-ed
                        // into the filter; link-entity cells have no attribute on the main entity
                        // and are skipped.
                        foreach (XElement GridColumnXmlTemp in mGridColumns)
                        {
                            string ColumnName = GridColumnXmlTemp.Attribute("name").Value;
                            var AttributeMetadata = EntityInfoTemp.Attributes[ColumnName];

                            if (AttributeMetadata != null && AttributeMetadata.AttributeType == eAttributeTypeCode.String)
                            {
                                NameContained = NameContained || (ColumnName == EntityInfoTemp.PrimaryNameAttribute);
                                NewFilter.AddCondition(ColumnName, ConditionOperator.Like, SearchText);
                            }
                        }

                        // The primary name attribute is always searched, even when the view does
                        // not show it.
                        if (!NameContained)
                        {
                            Logger.LogInfo("Adding the 'Name' attribute");
                            NewFilter.AddCondition(EntityInfoTemp.PrimaryNameAttribute, ConditionOperator.Like, SearchText);
                        }

                        // Combining the two with AND keeps the view's own criteria in force while
                        // adding the text match.
                        FilterExpression MergedFilter = new FilterExpression(LogicalOperator.And);
                        MergedFilter.AddFilter(OldFilter);
                        MergedFilter.AddFilter(NewFilter);
                        Query.Criteria = MergedFilter;
                    }

                    // Grid sorting replaces the view's default order. Columns named "alias.field"
                    // are left out because they are not attributes of the queried entity.
                    if (SortColumns.Count > 0)
                    {
                        Query.Orders.Clear();
                        foreach (KeyValuePair<string, ColumnSortOrder> SortColumn in SortColumns)
                            if (!SortColumn.Key.Contains("."))
                                Query.AddOrder(SortColumn.Key, SortColumn.Value == ColumnSortOrder.Ascending ? OrderType.Ascending : OrderType.Descending);
                    }

                    Logger.LogInfo("Searching CRM based on the generated query.");
                    return ObjectHelper.FindEntities(mService, Query, false);
                };

                // Awaiting resumes on the UI thread, so the grid and navigator updates below run
                // on the thread that owns them.
                mCurrentEntities = await Task.Run(Search);

                Logger.LogInfo("Populating the results grid.");
                // The navigator is detached from the previous adapter before the grid's data
                // changes underneath it.
                controlNavigator1.NavigatableControl = null;
                gridControlResults.DataSource = mCurrentEntities.Entities;
                GridViewResults.BestFitColumns();

                // Stores the server's cookie in the shared PagingInfo, so a NextPage or PrevPage
                // step sends it along with the adjacent page number.
                mPagingInfo.PagingCookie = mCurrentEntities.PagingCookie;

                Logger.LogInfo("Creating the datasource");
                // A new adapter for each result set, because it holds the collection whose
                // MoreRecords and TotalRecordCount drive the navigator.
                EntityCollectionDataSource EntityData = new EntityCollectionDataSource(mCurrentEntities, mPagingInfo, GridViewResults);
                Logger.LogInfo("Hooking up the 'DoSearch' event");
                EntityData.DoSearch += EntityData_DoSearch;

                controlNavigator1.NavigatableControl = EntityData;
                controlNavigator1.Enabled = true;

                HideLoadingPanel();
            }

            ValidateForm();
            return true;
        }

        /// <summary>
        /// Creates a panel only when none exists. During load, the search's Show does nothing, its
        /// Hide removes the load's panel, and the final Hide in frmLookup_Load finds nothing to
        /// remove.
        /// </summary>
        private void ShowLoadingPanel()
        {
            Logger.LogInfo("ShowLoadingPanel()");
            this.InvokeEx(f =>
            {
                if (mLoadingPanel == null)
                {
                    mLoadingPanel = new LoadingPanel(tableLayoutPanel1, UserLookAndFeel.Default);
                }
            });
        }

        /// <summary>
        /// Disposes and forgets the panel so the next ShowLoadingPanel creates a fresh one; calling
        /// it with no panel has no effect.
        /// </summary>
        private void HideLoadingPanel()
        {
            this.InvokeEx(f =>
            {
                if (mLoadingPanel != null)
                {
                    mLoadingPanel.Dispose();
                    mLoadingPanel = null;
                }
            });
        }
        #endregion

        #region Properties
        /// <summary>
        /// The record in the focused grid row, or null when nothing is focused; callers read it
        /// after the dialog returns OK.
        /// </summary>
        public Microsoft.Xrm.Sdk.Entity SelectedEntity
        {
            get
            {
                return GridViewResults.GetFocusedRow() as Microsoft.Xrm.Sdk.Entity;
            }
        }
        #endregion

        #region Event Handlers
        private void SimpleButtonOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void SimpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region Constructors
        public frmLookup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both values are only stored here; frmLookup_Load uses them to preselect the entity type
        /// and prefill the search box.
        /// </summary>
        public frmLookup(string EntityLogicalName, string EntityName)
            : this()
        {
            mDefaultEntityLogicalName = EntityLogicalName;
            mEntityName = EntityName;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// The OK button starts disabled, and every focus change updates it through ValidateForm.
        /// </summary>
        private void GridViewResults_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            ValidateForm();
        }
        #endregion

        #region Methods
        /// <summary>
        /// OK is enabled only while a grid row is focused, so closing with OK never yields a null
        /// SelectedEntity from this button.
        /// </summary>
        private void ValidateForm()
        {
            SimpleButtonOK.Enabled = (GridViewResults.GetFocusedRow() != null);
        }
        #endregion
    }
}
