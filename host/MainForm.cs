// Stand-in for Visual Studio's main window: the solution tree with its context menus, the CRM menu
// made from the package's own commands, the host's log and the status bar.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;

namespace Host
{
    /// <summary>
    /// Shows the host's solution as a tree, keeps a multi-selection of its own and builds menus
    /// from the package's commands, next to the log and the status bar. Each tree node carries its
    /// solution, project or item object in Tag, and the selection is a list of those objects, drawn
    /// by recolouring nodes rather than by the TreeView. Menus are rebuilt each time they open, so
    /// every command's status is queried afresh, and menu actions run through Act so a failure is
    /// only logged. Once BuildCrmMenu has run, every Changed event of the solution rebuilds the
    /// tree. AppendLog, SetStatus and SelectedNodes may be called from other threads and move onto
    /// the form's thread.
    /// </summary>
    internal class MainForm : Form
    {
        #region Fields

        /// <summary>
        /// Set by the constructor, so it holds the last form constructed.
        /// </summary>
        public static MainForm Instance;
        private readonly TreeView mTree = new TreeView { Dock = DockStyle.Fill, LabelEdit = true, HideSelection = false };
        private readonly TextBox mLog = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
        private readonly ToolStripStatusLabel mStatus = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ToolStripProgressBar mProgress = new ToolStripProgressBar { Visible = false };
        private readonly ToolStripMenuItem mCrmMenu = new ToolStripMenuItem("CRM");
        /// <summary>
        /// Tag objects of the selected nodes in the order they were selected; the first one decides
        /// which context menu opens.
        /// </summary>
        private readonly List<object> mSelection = new List<object>();

        #endregion

        public MainForm()
        {
            Instance = this;
            Text = "Visual Studio stand-in";
            Size = new Size(1000, 650);

            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(mTree);
            split.Panel2.Controls.Add(mLog);
            Controls.Add(split);
            Load += (sender, e) => split.SplitterDistance = 350;

            ToolStripMenuItem file = new ToolStripMenuItem("File");
            file.DropDownItems.Add("Open Solution...", null, (sender, e) => OpenSolution());
            file.DropDownItems.Add("Close Solution", null, (sender, e) => Program.Dte.SolutionObject.Close(true));
            file.DropDownItems.Add("Exit", null, (sender, e) => Program.Exit());
            // Filled again on every opening so each command's BeforeQueryStatus runs before it is
            // shown.
            mCrmMenu.DropDownOpening += (sender, e) => FillCommands(mCrmMenu.DropDownItems, false);
            MenuStrip menu = new MenuStrip();
            menu.Items.AddRange(new ToolStripItem[] { file, mCrmMenu });
            Controls.Add(menu);
            MainMenuStrip = menu;

            StatusStrip status = new StatusStrip();
            status.Items.AddRange(new ToolStripItem[] { mStatus, mProgress });
            Controls.Add(status);

            mTree.ContextMenuStrip = new ContextMenuStrip();
            mTree.ContextMenuStrip.Opening += (sender, e) => FillContextMenu(mTree.ContextMenuStrip);
            // The TreeView's own selection is always cancelled; mSelection and the colours set by
            // ShowSelection replace it, which allows several nodes to be selected.
            mTree.BeforeSelect += (sender, e) => e.Cancel = true;
            mTree.NodeMouseClick += (sender, e) =>
            {
                // A right click keeps a selection it falls in, as the solution explorer does.
                if (e.Button == MouseButtons.Left || !mSelection.Contains(e.Node.Tag))
                {
                    // Exclusive unless it is a left click with Ctrl held: a plain left click
                    // replaces the selection, Ctrl plus left click toggles the node, and a right
                    // click outside the selection replaces it.
                    Select(e.Node.Tag, e.Button != MouseButtons.Left || (ModifierKeys & Keys.Control) == 0);
                }
            };
            mTree.NodeMouseDoubleClick += (sender, e) => OpenNode(e.Node.Tag);
            mTree.BeforeLabelEdit += (sender, e) => e.CancelEdit = !(e.Node.Tag is HostSolution || e.Node.Tag is HostProject || e.Node.Tag is HostItem);
            mTree.AfterLabelEdit += (sender, e) =>
            {
                // The edit is always cancelled so the TreeView keeps the old text; the new name
                // appears only when the tree is rebuilt from the solution.
                e.CancelEdit = true;
                // A null label means the edit was abandoned, so nothing is renamed.
                if (!string.IsNullOrEmpty(e.Label))
                {
                    Act(() => Program.Dte.SolutionObject.Rename(e.Node.Tag, e.Label));
                }
            };
        }

        #region Solution tree

        public void FillTree()
        {
            HostSolution solution = Program.Dte.SolutionObject;
            mTree.BeginUpdate();
            mTree.Nodes.Clear();
            if (solution.IsOpen)
            {
                // For a solution of two projects this reads "Solution 'name' (2 projects)".
                TreeNode root = mTree.Nodes.Add("Solution '" + HostSolution.NodeName(solution) + "' (" + solution.Count + " projects)");
                root.Tag = solution;
                foreach (HostProject project in solution.AllProjects)
                {
                    TreeNode projectNode = root.Nodes.Add(project.Name);
                    projectNode.Tag = project;
                    AddItems(projectNode, project.Children());
                }
                mTree.ExpandAll();
            }
            // Drops selected objects that no longer have a node, such as a removed item or
            // everything after the solution closes; the match is by reference.
            mSelection.RemoveAll(Node => !AllNodes(mTree.Nodes).Any(TreeNode => TreeNode.Tag == Node));
            mTree.EndUpdate();
            ShowSelection();
        }

        private static void AddItems(TreeNode Parent, HostItems Items)
        {
            foreach (HostItem item in Items.Items)
            {
                TreeNode node = Parent.Nodes.Add(item.Name);
                node.Tag = item;
                AddItems(node, item.Children);
            }
        }

        /// <summary>
        /// Flattens the tree depth first, each node before its children.
        /// </summary>
        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection Nodes)
        {
            return Nodes.Cast<TreeNode>().SelectMany(Node => new[] { Node }.Concat(AllNodes(Node.Nodes)));
        }

        public List<object> SelectedNodes()
        {
            // From another thread the call waits on the form's thread; either way the caller gets
            // a copy, not the live list.
            return InvokeRequired ? (List<object>)Invoke(new Func<List<object>>(SelectedNodes)) : mSelection.ToList();
        }

        /// <summary>
        /// Selects a node of the tree; without Exclusive it is added to (or taken from) the selection.
        /// </summary>
        public void Select(object Node, bool Exclusive)
        {
            if (Exclusive)
            {
                mSelection.Clear();
                mSelection.Add(Node);
            }
            else if (!mSelection.Remove(Node))
            {
                mSelection.Add(Node);
            }
            // Logs the whole selection after every change, listed by each object's node name.
            Log.Info("selected: " + string.Join(", ", mSelection.Select(HostSolution.NodeName)));
            ShowSelection();
        }

        private void ShowSelection()
        {
            foreach (TreeNode node in AllNodes(mTree.Nodes))
            {
                bool selected = mSelection.Contains(node.Tag);
                node.BackColor = selected ? SystemColors.Highlight : mTree.BackColor;
                node.ForeColor = selected ? SystemColors.HighlightText : mTree.ForeColor;
            }
        }

        #endregion

        #region Menus

        /// <summary>
        /// The CRM menu: the package's main command set.
        /// </summary>
        public void BuildCrmMenu()
        {
            // From here on a change of the solution refills the tree; the menu is filled once now
            // and refilled each time it opens.
            Program.Dte.SolutionObject.Changed += (sender, e) => FillTree();
            FillCommands(mCrmMenu.DropDownItems, false);
        }

        /// <summary>
        /// Lists the package's commands of one kind as Visual Studio shows a menu: each command's
        /// status is queried first, and its BeforeQueryStatus decides its text, visibility and state.
        /// </summary>
        private void FillCommands(ToolStripItemCollection Items, bool Context)
        {
            Items.Clear();
            CommandTable commands = Program.Commands;
            // With no command table the loop runs over nothing and only the placeholder below is
            // added.
            foreach (CommandTable.Entry entry in commands == null ? new List<CommandTable.Entry>() : commands.Entries.Where(Entry => Entry.Context == Context))
            {
                string caption;
                try
                {
                    // QueryStatus returns the caption and sets the command's Visible, Enabled and
                    // Checked, which are read below, so it must come first.
                    caption = commands.QueryStatus(entry);
                }
                catch (Exception ex)
                {
                    Log.Error("status of " + entry.Name + " threw", ex);
                    // A command whose status throws is left out, and the others are still listed.
                    continue;
                }
                if (entry.Command.Visible)
                {
                    CommandTable.Entry clicked = entry;
                    // BeginInvoke runs the command after the click handler has returned and the
                    // menu has closed; it gets the caption as it was when the menu was filled.
                    Items.Add(new ToolStripMenuItem(caption, null, (sender, e) => BeginInvoke(new Action(() => commands.Invoke(clicked, caption)))) { Enabled = entry.Command.Enabled, Checked = entry.Command.Checked });
                }
            }
            if (Items.Count == 0)
            {
                // The disabled placeholder keeps the menu from being empty and tells a missing
                // package apart from a package with no visible command.
                Items.Add(new ToolStripMenuItem(commands == null || commands.Package == null ? "(no package loaded)" : "(no command)") { Enabled = false });
            }
        }

        private void FillContextMenu(ContextMenuStrip Menu)
        {
            Menu.Items.Clear();
            // Only the first selected object picks the menu; with nothing selected just the CRM
            // submenu is shown, named as for an item.
            object node = mSelection.FirstOrDefault();
            if (node is HostSolution)
            {
                Menu.Items.Add("Rename", null, (sender, e) => BeginRename(node));
                Menu.Items.Add("Close Solution", null, (sender, e) => Act(() => Program.Dte.SolutionObject.Close(true)));
            }
            else if (node is HostProject)
            {
                Menu.Items.Add("Add Existing Item...", null, (sender, e) => AddExisting(((HostProject)node).ProjectItems));
                Menu.Items.Add("Rename", null, (sender, e) => BeginRename(node));
            }
            else if (node is HostItem)
            {
                HostItem item = (HostItem)node;
                if (item.Kind == Constants.vsProjectItemKindPhysicalFolder)
                {
                    Menu.Items.Add("Add Existing Item...", null, (sender, e) => AddExisting(item.ProjectItems));
                }
                else
                {
                    Menu.Items.Add("Open", null, (sender, e) => OpenNode(item));
                }
                Menu.Items.Add("Rename", null, (sender, e) => BeginRename(node));
                // Exclude and Delete act on every selected item, not only the first; ToList copies
                // them first so the loop is not over mSelection, which FillTree prunes.
                Menu.Items.Add("Exclude From Project", null, (sender, e) => Act(() => mSelection.OfType<HostItem>().ToList().ForEach(Item => Item.Remove())));
                Menu.Items.Add("Delete", null, (sender, e) => Act(() => mSelection.OfType<HostItem>().ToList().ForEach(Item => Item.Delete())));
            }
            // The package names the submenu, as Visual Studio asks it for a menu's text.
            string subMenu = node is HostSolution ? "cmdidCRMSolutionManagerSolutionContextSubMenu" : node is HostProject ? "cmdidCRMSolutionManagerProjectContextSubMenu" : "cmdidCRMSolutionManagerItemContextSubMenu";
            // Without a command table or a text from it, the submenu is called "CRM".
            ToolStripMenuItem crm = new ToolStripMenuItem(Program.Commands?.SubMenuText(subMenu) ?? "CRM");
            FillCommands(crm.DropDownItems, true);
            Menu.Items.Add(new ToolStripSeparator());
            Menu.Items.Add(crm);
        }

        private void BeginRename(object Node)
        {
            // First throws if no node carries that object; the object comes from mSelection, which
            // FillTree keeps to objects that have nodes.
            AllNodes(mTree.Nodes).First(TreeNode => TreeNode.Tag == Node).BeginEdit();
        }

        private void AddExisting(ProjectItems Items)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Multiselect = true })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Files are added in order; if one throws, Act logs it and the files after it
                    // are not added.
                    Act(() => dialog.FileNames.ToList().ForEach(FileName => Items.AddFromFile(FileName)));
                }
            }
        }

        private void OpenSolution()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Solutions (*.sln)|*.sln" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    Act(() => Program.Dte.SolutionObject.Open(dialog.FileName));
                }
            }
        }

        private void OpenNode(object Node)
        {
            HostItem item = Node as HostItem;
            // Only physical files open; a double click on anything else does nothing.
            if (item != null && item.Kind == Constants.vsProjectItemKindPhysicalFile)
            {
                Act(() => item.Open(Constants.vsViewKindPrimary));
            }
        }

        /// <summary>
        /// Runs a host action and logs its failure instead of stopping the host.
        /// </summary>
        private static void Act(Action HostAction)
        {
            try
            {
                HostAction();
            }
            catch (Exception ex)
            {
                Log.Error("the action failed", ex);
            }
        }

        #endregion

        #region Log and status bar

        public void AppendLog(string Line)
        {
            if (InvokeRequired)
            {
                // BeginInvoke does not wait for the form's thread, so a background writer is not
                // held up; queued lines keep their order.
                BeginInvoke(new Action<string>(AppendLog), Line);
                return;
            }
            mLog.AppendText(Line + Environment.NewLine);
        }

        public string StatusText => mStatus.Text;

        public void SetStatus(string Text, int Percent)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string, int>(SetStatus), Text, Percent);
                return;
            }
            mStatus.Text = Text;
            // A negative percent hides the bar, and the value is clamped to 0–100, so 150 shows a
            // full bar.
            mProgress.Visible = Percent >= 0;
            mProgress.Value = Math.Max(0, Math.Min(100, Percent));
        }

        #endregion
    }
}
