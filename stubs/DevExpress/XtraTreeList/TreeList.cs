// Stand-in for DevExpress.XtraTreeList.TreeList (data and nodes): filled from a DataSource list (made a tree by
// KeyFieldName/ParentFieldName), from a TreeList.IVirtualTreeListData record that gives its children and cell
// values, or by AppendNode. It keeps the nodes' checks, focus, selection, sorting and filtering, and raises the
// events the program handles; TreeList.View.cs draws it and takes the mouse and keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
    public partial class TreeList : Control, ISupportInitialize
    {
        /// <summary>
        /// A record that gives the tree list its children and cell values itself (virtual mode).
        /// </summary>
        public interface IVirtualTreeListData
        {
            void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);

            void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);

            void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
        }

        private object mDataSource;
        private string mKeyFieldName = string.Empty;
        private string mParentFieldName = string.Empty;
        private TreeListNode mFocusedNode;
        private readonly List<TreeListNode> mSelection = new List<TreeListNode>();
        private int mUpdateCount;
        private int mSortCount;
        private bool mInitializing;
        private bool mLoaded;
        private bool mBuildPending;
        private TreeListViewInfo mViewInfo;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Columns.CollectionChanged += (Sender, e) => OnColumnsChanged();
            Nodes = new TreeListNodes(this, null);
            NodesIterator = new TreeListNodesIterator(this);
            Selection = new TreeListMultiSelection(mSelection);
            RepositoryItems = new RepositoryItemCollection();
            Appearance = new TreeListAppearanceCollection();
            LookAndFeel = new UserLookAndFeel();
            OptionsBehavior = new TreeListOptionsBehavior();
            OptionsView = new TreeListOptionsView();
            OptionsSelection = new TreeListOptionsSelection();
            OptionsMenu = new TreeListOptionsMenu();
            OptionsFilter = new TreeListOptionsFilter();
            TreeLevelWidth = 18;
            InitializeView();
        }

        #region Events

        public event CheckNodeEventHandler BeforeCheckNode;

        public event NodeEventHandler AfterCheckNode;

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public event CompareNodeValuesEventHandler CompareNodeValues;

        public event FilterNodeEventHandler FilterNode;

        public event GetCustomSummaryValueEventHandler GetCustomSummaryValue;

        public event CustomDrawColumnHeaderEventHandler CustomDrawColumnHeader;

        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;

        public event CustomDrawNodeCheckBoxEventHandler CustomDrawNodeCheckBox;

        public event CustomDrawEmptyAreaEventHandler CustomDrawEmptyArea;

        #endregion

        #region Properties

        public TreeListColumnCollection Columns { get; private set; }

        /// <summary>
        /// The root nodes.
        /// </summary>
        public TreeListNodes Nodes { get; private set; }

        public TreeListNodesIterator NodesIterator { get; private set; }

        public TreeListMultiSelection Selection { get; private set; }

        public RepositoryItemCollection RepositoryItems { get; private set; }

        public TreeListAppearanceCollection Appearance { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public TreeListOptionsBehavior OptionsBehavior { get; private set; }

        public TreeListOptionsView OptionsView { get; private set; }

        public TreeListOptionsSelection OptionsSelection { get; private set; }

        public TreeListOptionsMenu OptionsMenu { get; private set; }

        public TreeListOptionsFilter OptionsFilter { get; private set; }

        /// <summary>
        /// The indent of each level, also the width of the expand button.
        /// </summary>
        public int TreeLevelWidth { get; set; }

        /// <summary>
        /// An ImageList, ImageCollection or SharedImageCollection holding the nodes' state images.
        /// </summary>
        public object StateImageList { get; set; }

        public TreeListViewInfo ViewInfo
        {
            get
            {
                if (mViewInfo == null)
                {
                    mViewInfo = CreateViewInfo();
                }
                return mViewInfo;
            }
        }

        /// <summary>
        /// A list (or list source) of records, or a TreeList.IVirtualTreeListData record whose children are the
        /// root nodes.
        /// </summary>
        public object DataSource
        {
            get { return mDataSource; }
            set
            {
                mDataSource = value;
                RequestBuild();
            }
        }

        /// <summary>
        /// The field that identifies a record, for making a list into a tree with ParentFieldName.
        /// </summary>
        public string KeyFieldName
        {
            get { return mKeyFieldName; }
            set
            {
                mKeyFieldName = value ?? string.Empty;
                if (mDataSource != null)
                {
                    RequestBuild();
                }
            }
        }

        /// <summary>
        /// The field holding the key of a record's parent; records whose parent is not in the list are roots.
        /// </summary>
        public string ParentFieldName
        {
            get { return mParentFieldName; }
            set
            {
                mParentFieldName = value ?? string.Empty;
                if (mDataSource != null)
                {
                    RequestBuild();
                }
            }
        }

        public TreeListNode FocusedNode
        {
            get { return mFocusedNode; }
            set { SetFocusedNode(value); }
        }

        #endregion

        #region Data

        protected virtual TreeListViewInfo CreateViewInfo()
        {
            return new TreeListViewInfo(this);
        }

        /// <summary>
        /// Called once the tree list is ready (its handle made or ForceInitialize called).
        /// </summary>
        protected virtual void OnLoaded()
        {
        }

        public void ForceInitialize()
        {
            if (mBuildPending)
            {
                BuildNodes();
            }
            EnsureLoaded();
        }

        private void EnsureLoaded()
        {
            if (!mLoaded)
            {
                mLoaded = true;
                OnLoaded();
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            ForceInitialize();
            PerformLayout();
        }

        private void RequestBuild()
        {
            if (mInitializing || mUpdateCount > 0)
            {
                mBuildPending = true;
                return;
            }
            BuildNodes();
        }

        /// <summary>
        /// Reads the data source again; nodes are made anew, keeping the checks and expansion of the same records.
        /// </summary>
        public void RefreshDataSource()
        {
            BuildNodes();
        }

        private void BuildNodes()
        {
            mBuildPending = false;
            Dictionary<object, TreeListNode> OldNodes = new Dictionary<object, TreeListNode>(new ReferenceComparer());
            foreach (TreeListNode NodeTemp in AllNodesList())
            {
                if (NodeTemp.Data != null && !OldNodes.ContainsKey(NodeTemp.Data))
                {
                    OldNodes[NodeTemp.Data] = NodeTemp;
                }
            }
            object FocusedData = mFocusedNode != null ? mFocusedNode.Data : null;
            Nodes.Clear();
            mSelection.Clear();
            mFocusedNode = null;

            IVirtualTreeListData VirtualRoot = mDataSource as IVirtualTreeListData;
            if (VirtualRoot != null)
            {
                HashSet<object> Seen = new HashSet<object>(new ReferenceComparer()) { mDataSource };
                AddVirtualChildren(mDataSource, Nodes, Seen);
            }
            else if (mDataSource != null)
            {
                AddListNodes(ReadList(mDataSource));
            }

            foreach (TreeListNode NodeTemp in AllNodesList())
            {
                TreeListNode OldNode;
                if (NodeTemp.Data != null && OldNodes.TryGetValue(NodeTemp.Data, out OldNode))
                {
                    NodeTemp.CheckState = OldNode.CheckState;
                    NodeTemp.SetExpandedQuietly(OldNode.Expanded);
                    NodeTemp.StateImageIndex = OldNode.StateImageIndex;
                }
            }
            SortNodes();
            ApplyFilter();
            OnNodesChanged();
            TreeListNode Focus = FocusedData == null ? null : AllNodesList().FirstOrDefault(NodeTemp => ReferenceEquals(NodeTemp.Data, FocusedData));
            Focus = Focus ?? (VisibleRows.Count > 0 ? VisibleRows[0] : null);
            if (mLoaded)
            {
                SetFocusedNode(Focus);
            }
            else
            {
                // A tree list not yet loaded (not shown, no ForceInitialize) focuses its node without raising
                // FocusedNodeChanged.
                mFocusedNode = Focus;
                if (Focus != null)
                {
                    mSelection.Add(Focus);
                }
            }
        }

        private static List<object> ReadList(object Source)
        {
            List<object> Items = new List<object>();
            IListSource ListSource = Source as IListSource;
            if (ListSource != null)
            {
                Source = ListSource.GetList();
            }
            IEnumerable Enumerable = Source as IEnumerable;
            if (Enumerable == null || Source is string)
            {
                return Items;
            }
            foreach (object ItemTemp in Enumerable)
            {
                Items.Add(ItemTemp);
            }
            return Items;
        }

        private void AddVirtualChildren(object Record, TreeListNodes Target, HashSet<object> Seen)
        {
            IVirtualTreeListData Virtual = Record as IVirtualTreeListData;
            if (Virtual == null)
            {
                return;
            }
            VirtualTreeGetChildNodesInfo Info = new VirtualTreeGetChildNodesInfo(Record);
            Virtual.VirtualTreeGetChildNodes(Info);
            if (Info.Children == null)
            {
                return;
            }
            foreach (object ChildTemp in Info.Children)
            {
                if (ChildTemp == null || !Seen.Add(ChildTemp))
                {
                    continue;
                }
                TreeListNode Node = new TreeListNode(this, ChildTemp, Target.Owner);
                Target.Add(Node);
                AddVirtualChildren(ChildTemp, Node.Nodes, Seen);
            }
        }

        private void AddListNodes(List<object> Records)
        {
            List<TreeListNode> Made = Records.Select(RecordTemp => new TreeListNode(this, RecordTemp, null)).ToList();
            bool IsTree = Records.Count > 0 && !string.IsNullOrEmpty(mKeyFieldName) && !string.IsNullOrEmpty(mParentFieldName)
                && FindProperty(Records[0], mKeyFieldName) != null && FindProperty(Records[0], mParentFieldName) != null;
            if (!IsTree)
            {
                foreach (TreeListNode NodeTemp in Made)
                {
                    Nodes.Add(NodeTemp);
                }
                return;
            }
            Dictionary<object, TreeListNode> ByKey = new Dictionary<object, TreeListNode>();
            List<object> ParentKeys = new List<object>();
            foreach (TreeListNode NodeTemp in Made)
            {
                object Key = FindProperty(NodeTemp.Data, mKeyFieldName).GetValue(NodeTemp.Data);
                if (Key != null && !(Key is DBNull) && !ByKey.ContainsKey(Key))
                {
                    ByKey[Key] = NodeTemp;
                }
                ParentKeys.Add(FindProperty(NodeTemp.Data, mParentFieldName).GetValue(NodeTemp.Data));
            }
            for (int i = 0; i < Made.Count; i++)
            {
                TreeListNode Parent;
                object ParentKey = ParentKeys[i];
                if (ParentKey != null && !(ParentKey is DBNull) && ByKey.TryGetValue(ParentKey, out Parent) && !IsOwnAncestor(Made[i], Parent, ByKey, ParentKeys, Made))
                {
                    Parent.Nodes.Add(Made[i]);
                }
                else
                {
                    Nodes.Add(Made[i]);
                }
            }
        }

        /// <summary>
        /// True when following parent keys up from Parent comes back to Node (a loop in the data).
        /// </summary>
        private static bool IsOwnAncestor(TreeListNode Node, TreeListNode Parent, Dictionary<object, TreeListNode> ByKey, List<object> ParentKeys, List<TreeListNode> Made)
        {
            TreeListNode Current = Parent;
            for (int Steps = 0; Current != null && Steps <= Made.Count; Steps++)
            {
                if (Current == Node)
                {
                    return true;
                }
                object Key = ParentKeys[Made.IndexOf(Current)];
                if (Key == null || Key is DBNull || !ByKey.TryGetValue(Key, out Current))
                {
                    return false;
                }
            }
            return Current != null;
        }

        private static PropertyDescriptor FindProperty(object Record, string Name)
        {
            return Record == null || string.IsNullOrEmpty(Name) ? null : TypeDescriptor.GetProperties(Record).Find(Name, true);
        }

        /// <summary>
        /// Adds an unbound node holding Data (its values by column index) under ParentNode, or as a root node.
        /// </summary>
        public TreeListNode AppendNode(object NodeData, TreeListNode ParentNode)
        {
            TreeListNodes Target = ParentNode != null ? ParentNode.Nodes : Nodes;
            TreeListNode Node = new TreeListNode(this, NodeData, ParentNode);
            Target.Add(Node);
            OnNodesChanged();
            if (mFocusedNode == null && mUpdateCount == 0)
            {
                SetFocusedNode(Node);
            }
            return Node;
        }

        public void DeleteNode(TreeListNode Node)
        {
            if (Node == null)
            {
                return;
            }
            TreeListNodes Owner = Node.ParentNode != null ? Node.ParentNode.Nodes : Nodes;
            Owner.Remove(Node);
            IList List = ReadSourceList();
            if (List != null && !List.IsReadOnly && !List.IsFixedSize && List.Contains(Node.Data))
            {
                List.Remove(Node.Data);
            }
            foreach (TreeListNode RemovedTemp in Flatten(new[] { Node }))
            {
                mSelection.Remove(RemovedTemp);
                if (RemovedTemp == mFocusedNode)
                {
                    mFocusedNode = null;
                }
            }
            OnNodesChanged();
            if (mFocusedNode == null && VisibleRows.Count > 0)
            {
                SetFocusedNode(VisibleRows[0]);
            }
        }

        private IList ReadSourceList()
        {
            IListSource ListSource = mDataSource as IListSource;
            return ListSource != null ? ListSource.GetList() : mDataSource as IList;
        }

        public object GetDataRecordByNode(TreeListNode Node)
        {
            return Node == null ? null : Node.Data;
        }

        /// <summary>
        /// A node's value in a column: its unbound value, its virtual record's answer, or its record's field.
        /// </summary>
        internal object GetNodeValue(TreeListNode Node, TreeListColumn Column)
        {
            if (Node == null || Column == null || Node.Data == null)
            {
                return null;
            }
            object[] Values = Node.Data as object[];
            if (Values != null)
            {
                int Index = Column.AbsoluteIndex;
                return Index >= 0 && Index < Values.Length ? Values[Index] : null;
            }
            IVirtualTreeListData Virtual = Node.Data as IVirtualTreeListData;
            if (Virtual != null)
            {
                VirtualTreeGetCellValueInfo Info = new VirtualTreeGetCellValueInfo(Node.Data, Column);
                Virtual.VirtualTreeGetCellValue(Info);
                return Info.CellData;
            }
            PropertyDescriptor Property = FindProperty(Node.Data, Column.FieldName);
            return Property == null ? null : Property.GetValue(Node.Data);
        }

        internal string GetDisplayText(TreeListNode Node, TreeListColumn Column)
        {
            object Value = GetNodeValue(Node, Column);
            if (Column.ColumnEdit != null)
            {
                return Column.ColumnEdit.GetDisplayText(Value);
            }
            return Value == null || Value is DBNull ? string.Empty : Convert.ToString(Value);
        }

        #endregion

        #region Nodes

        /// <summary>
        /// Every node, parents before their children.
        /// </summary>
        internal List<TreeListNode> AllNodesList()
        {
            return Flatten(Nodes).ToList();
        }

        private static IEnumerable<TreeListNode> Flatten(IEnumerable<TreeListNode> Nodes)
        {
            foreach (TreeListNode NodeTemp in Nodes)
            {
                yield return NodeTemp;
                foreach (TreeListNode ChildTemp in Flatten(NodeTemp.Nodes))
                {
                    yield return ChildTemp;
                }
            }
        }

        public void ExpandAll()
        {
            foreach (TreeListNode NodeTemp in AllNodesList())
            {
                NodeTemp.SetExpandedQuietly(true);
            }
            OnNodesChanged();
        }

        public void CheckAll()
        {
            SetAllChecks(CheckState.Checked);
        }

        public void UncheckAll()
        {
            SetAllChecks(CheckState.Unchecked);
        }

        private void SetAllChecks(CheckState State)
        {
            BeginUpdate();
            foreach (TreeListNode NodeTemp in AllNodesList())
            {
                NodeTemp.CheckState = State;
            }
            EndUpdate();
            InvalidateColumnPanel();
        }

        /// <summary>
        /// Checks or unchecks a node as the user does: BeforeCheckNode may refuse, AfterCheckNode follows.
        /// </summary>
        internal void ToggleCheckByUser(TreeListNode Node)
        {
            CheckState Next;
            if (Node.CheckState == CheckState.Unchecked)
            {
                Next = CheckState.Checked;
            }
            else if (Node.CheckState == CheckState.Checked && OptionsBehavior.AllowIndeterminateCheckState)
            {
                Next = CheckState.Indeterminate;
            }
            else
            {
                Next = CheckState.Unchecked;
            }
            CheckNodeEventArgs Args = new CheckNodeEventArgs(Node, Node.CheckState, Next);
            if (BeforeCheckNode != null)
            {
                BeforeCheckNode(this, Args);
            }
            if (!Args.CanCheck)
            {
                return;
            }
            Node.CheckState = Args.State;
            RaiseAfterCheckNode(Node);
        }

        protected virtual void RaiseAfterCheckNode(TreeListNode Node)
        {
            if (AfterCheckNode != null)
            {
                AfterCheckNode(this, new NodeEventArgs(Node));
            }
        }

        public void SetFocusedNode(TreeListNode Node)
        {
            if (Node != null && Node.TreeList != this)
            {
                return;
            }
            TreeListNode Old = mFocusedNode;
            if (Old == Node)
            {
                return;
            }
            mFocusedNode = Node;
            if (Node != null)
            {
                for (TreeListNode ParentTemp = Node.ParentNode; ParentTemp != null; ParentTemp = ParentTemp.ParentNode)
                {
                    if (!ParentTemp.Expanded)
                    {
                        ParentTemp.Expanded = true;
                    }
                }
            }
            if (!ModifierKeys.HasFlag(Keys.Control) || !OptionsSelection.MultiSelect)
            {
                mSelection.Clear();
                if (Node != null)
                {
                    mSelection.Add(Node);
                }
                OnSelectionChanged();
            }
            MakeNodeVisible(Node);
            Invalidate();
            if (FocusedNodeChanged != null)
            {
                FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(Old, Node));
            }
        }

        internal void SetSelected(TreeListNode Node, bool Selected)
        {
            if (Selected == mSelection.Contains(Node))
            {
                return;
            }
            if (Selected)
            {
                if (!OptionsSelection.MultiSelect)
                {
                    mSelection.Clear();
                }
                mSelection.Add(Node);
            }
            else
            {
                mSelection.Remove(Node);
            }
            OnSelectionChanged();
        }

        protected virtual void OnSelectionChanged()
        {
            Invalidate();
        }

        /// <summary>
        /// The node's index among its siblings.
        /// </summary>
        public int GetNodeIndex(TreeListNode Node)
        {
            if (Node == null)
            {
                return -1;
            }
            return (Node.ParentNode != null ? Node.ParentNode.Nodes : Nodes).IndexOf(Node);
        }

        /// <summary>
        /// Moves the node to Index among its siblings.
        /// </summary>
        public void SetNodeIndex(TreeListNode Node, int Index)
        {
            if (Node == null)
            {
                return;
            }
            TreeListNodes Siblings = Node.ParentNode != null ? Node.ParentNode.Nodes : Nodes;
            Siblings.Remove(Node);
            Siblings.Insert(Index, Node);
            OnNodesChanged();
        }

        #endregion

        #region Sorting and filtering

        public void BeginSort()
        {
            mSortCount++;
        }

        public void EndSort()
        {
            if (mSortCount > 0)
            {
                mSortCount--;
            }
            if (mSortCount == 0)
            {
                SortNodes();
                OnNodesChanged();
            }
        }

        public void ClearSorting()
        {
            BeginSort();
            foreach (TreeListColumn ColumnTemp in Columns)
            {
                ColumnTemp.SortOrder = SortOrder.None;
            }
            EndSort();
        }

        internal void OnSortChanged()
        {
            if (mSortCount == 0 && !mInitializing)
            {
                SortNodes();
                OnNodesChanged();
            }
        }

        private void SortNodes()
        {
            // Only the first column with a sort order is used, so later sorted columns never break
            // ties. DevExpress instead sorts by several columns together, in their sort index
            // order.
            TreeListColumn SortColumn = Columns.FirstOrDefault(ColumnTemp => ColumnTemp.SortOrder != SortOrder.None);
            if (SortColumn == null)
            {
                return;
            }
            SortLevel(Nodes, SortColumn);
        }

        private void SortLevel(TreeListNodes Level, TreeListColumn Column)
        {
            Comparer<TreeListNode> NodeComparer = Comparer<TreeListNode>.Create((Node1, Node2) => CompareNodes(Node1, Node2, Column));
            Level.Reorder(Level.OrderBy(NodeTemp => NodeTemp, NodeComparer).ToList());
            foreach (TreeListNode NodeTemp in Level)
            {
                SortLevel(NodeTemp.Nodes, Column);
            }
        }

        private int CompareNodes(TreeListNode Node1, TreeListNode Node2, TreeListColumn Column)
        {
            object Value1 = GetNodeValue(Node1, Column);
            object Value2 = GetNodeValue(Node2, Column);
            int Result;
            CompareNodeValuesEventArgs Args = new CompareNodeValuesEventArgs(Node1, Node2, Column, Value1, Value2, Column.SortOrder);
            if (CompareNodeValues != null)
            {
                CompareNodeValues(this, Args);
            }
            if (Args.IsResultSet && Args.Result != 0)
            {
                Result = Args.Result;
            }
            else if (Value1 is IComparable && Value2 != null && Value1.GetType() == Value2.GetType() && !(Value1 is string))
            {
                Result = ((IComparable)Value1).CompareTo(Value2);
            }
            else
            {
                Result = string.Compare(GetDisplayText(Node1, Column), GetDisplayText(Node2, Column), StringComparison.CurrentCultureIgnoreCase);
            }
            return Column.SortOrder == SortOrder.Descending ? -Result : Result;
        }

        /// <summary>
        /// Filters the nodes again: FilterNode decides each node (with filtering enabled); nodes it leaves are
        /// matched against the auto-filter row.
        /// </summary>
        public void FilterNodes()
        {
            ApplyFilter();
            OnNodesChanged();
        }

        private void ApplyFilter()
        {
            List<TreeListNode> All = AllNodesList();
            foreach (TreeListNode NodeTemp in All)
            {
                bool Handled = false;
                if (OptionsBehavior.EnableFiltering && FilterNode != null)
                {
                    FilterNodeEventArgs Args = new FilterNodeEventArgs(NodeTemp);
                    FilterNode(this, Args);
                    Handled = Args.Handled;
                }
                if (!Handled)
                {
                    NodeTemp.SetVisibleQuietly(MatchesAutoFilter(NodeTemp));
                }
            }
            if (OptionsFilter.FilterMode == FilterMode.Extended || OptionsFilter.FilterMode == FilterMode.Smart)
            {
                foreach (TreeListNode NodeTemp in All)
                {
                    if (NodeTemp.Visible)
                    {
                        for (TreeListNode ParentTemp = NodeTemp.ParentNode; ParentTemp != null; ParentTemp = ParentTemp.ParentNode)
                        {
                            ParentTemp.SetVisibleQuietly(true);
                        }
                    }
                }
            }
        }

        private bool MatchesAutoFilter(TreeListNode Node)
        {
            if (!OptionsBehavior.EnableFiltering && !OptionsView.ShowAutoFilterRow)
            {
                return true;
            }
            foreach (KeyValuePair<TreeListColumn, string> FilterTemp in mAutoFilterTexts)
            {
                if (string.IsNullOrEmpty(FilterTemp.Value))
                {
                    continue;
                }
                string Text = GetDisplayText(Node, FilterTemp.Key);
                bool Matches = FilterTemp.Key.OptionsFilter.AutoFilterCondition == AutoFilterCondition.Contains
                    ? Text.IndexOf(FilterTemp.Value, StringComparison.CurrentCultureIgnoreCase) >= 0
                    : Text.StartsWith(FilterTemp.Value, StringComparison.CurrentCultureIgnoreCase);
                if (!Matches)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Updates

        public void BeginUpdate()
        {
            mUpdateCount++;
        }

        public void EndUpdate()
        {
            if (mUpdateCount > 0)
            {
                mUpdateCount--;
            }
            if (mUpdateCount == 0)
            {
                if (mBuildPending)
                {
                    BuildNodes();
                }
                OnNodesChanged();
            }
        }

        public void BeginUnboundLoad()
        {
            BeginUpdate();
        }

        public void EndUnboundLoad()
        {
            EndUpdate();
            if (mFocusedNode == null && VisibleRows.Count > 0)
            {
                SetFocusedNode(VisibleRows[0]);
            }
        }

        public void BeginInit()
        {
            mInitializing = true;
        }

        public void EndInit()
        {
            mInitializing = false;
            if (mBuildPending)
            {
                BuildNodes();
            }
            else
            {
                SortNodes();
                OnNodesChanged();
            }
        }

        internal void OnColumnsChanged()
        {
            if (!mInitializing)
            {
                OnNodesChanged();
            }
        }

        public void InvalidateNode(TreeListNode Node)
        {
            // The node argument is ignored, and the whole control is repainted, but only while no
            // BeginUpdate is open. DevExpress invalidates just the given node.
            if (mUpdateCount == 0)
            {
                Invalidate();
            }
        }

        public void RefreshNode(TreeListNode Node)
        {
            InvalidateNode(Node);
        }

        public void InvalidateColumnHeader(TreeListColumn Column)
        {
            // The column argument is ignored and the whole control is repainted, whereas
            // DevExpress invalidates only that column's header.
            Invalidate();
        }

        public void InvalidateColumnPanel()
        {
            Invalidate();
        }

        private class ReferenceComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }

        #endregion
    }

    /// <summary>
    /// The selected nodes.
    /// </summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> mNodes;

        internal TreeListMultiSelection(List<TreeListNode> Nodes)
        {
            mNodes = Nodes;
        }

        public int Count
        {
            get { return mNodes.Count; }
        }

        public TreeListNode this[int Index]
        {
            get { return mNodes[Index]; }
        }

        public bool Contains(TreeListNode Node)
        {
            return mNodes.Contains(Node);
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return mNodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
