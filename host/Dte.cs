// Stand-in for Visual Studio's automation model (DTE2): the solution, the selection in the solution
// tree, documents, the output window, the status bar, source control and the events, as the package
// reads them. Members that nothing calls throw NotImplementedException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using StatusBar = EnvDTE.StatusBar;
using Window = EnvDTE.Window;
using SelectionContainer = EnvDTE.SelectionContainer;

namespace Host
{
    /// <summary>
    /// The root automation object handed to the package. Solution, Events, ItemOperations and
    /// StatusBar return single long-lived objects, so event subscriptions and state last between
    /// calls. SourceControl, ToolWindows, Windows, SelectedItems and Documents build a new wrapper
    /// on every read, so each read reflects the selection and the open documents at that moment.
    /// Every helper object keeps a reference back to this instance.
    /// </summary>
    internal class Dte : DTE2, DTE
    {
        #region Fields

        public readonly HostSolution SolutionObject;
        /// <summary>
        /// The one events object: the package's subscriptions attach here, and the host raises
        /// events through it, for example EventsObject.Documents.RaiseOpened when a file opens.
        /// </summary>
        public readonly HostEvents EventsObject = new HostEvents();
        /// <summary>
        /// Editor factories by Guid; OpenInEditor looks up the package's registered factory here.
        /// </summary>
        public readonly RegisterEditors Editors = new RegisterEditors();
        /// <summary>
        /// Shared list of open files: HostItemOperations.OpenFile adds to it, HostDocument.Closed
        /// removes from it, and HostWindows and HostDocuments read it.
        /// </summary>
        public readonly List<HostDocument> OpenDocuments = new List<HostDocument>();
        private readonly HostItemOperations mItemOperations;
        private readonly HostStatusBar mStatusBar = new HostStatusBar();
        private readonly HostWindow mOutputWindow;

        #endregion

        public Dte()
        {
            // Objects that need this instance are made in the constructor body, since a field
            // initializer cannot refer to this.
            SolutionObject = new HostSolution(this);
            mItemOperations = new HostItemOperations(this);
            mOutputWindow = new HostWindow(this, "Output", new HostOutputWindow(this));
        }

        /// <summary>
        /// The nodes selected in the solution tree: the solution, projects and project items.
        /// </summary>
        public List<object> SelectedNodes()
        {
            // Read again from the main form on every call, so MainForm.Instance must already
            // exist.
            return MainForm.Instance.SelectedNodes();
        }

        public string Name => "Microsoft Visual Studio";
        public string Version => "15.0";
        public string Edition => "Host";
        public DTE DTE => this;
        public DTE Application => this;
        public Solution Solution => SolutionObject;
        public Events Events => EventsObject;
        public ItemOperations ItemOperations => mItemOperations;
        public StatusBar StatusBar => mStatusBar;
        public SourceControl SourceControl => new HostSourceControl();
        public ToolWindows ToolWindows => new HostToolWindows(this);
        /// <summary>
        /// The output window comes first, then one window for each open document, in the order the
        /// documents were opened.
        /// </summary>
        public EnvDTE.Windows Windows => new HostWindows(this, mOutputWindow);
        public SelectedItems SelectedItems => new HostSelectedItems(this);
        public Window MainWindow => throw new NotImplementedException();

        /// <summary>
        /// Tools/Options pages: the build verbosity page is the one that the package reads.
        /// </summary>
        public Properties get_Properties(string Category, string Page)
        {
            // Only this one page is answered, with a single fixed MSBuildOutputVerbosity entry;
            // any other category or page throws, with both names in the message.
            if (Category == "Environment" && Page == "ProjectsAndSolution")
            {
                return new PropertyList(this, new Dictionary<string, object> { { "MSBuildOutputVerbosity", 1 } });
            }
            throw new NotImplementedException(Category + "/" + Page);
        }

        public string FileName => throw new NotImplementedException();
        public object CommandBars => throw new NotImplementedException();
        public AddIns AddIns => throw new NotImplementedException();
        public Window ActiveWindow => throw new NotImplementedException();
        public vsDisplay DisplayMode { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public Commands Commands => throw new NotImplementedException();
        public string CommandLineArguments => throw new NotImplementedException();
        public int LocaleID => throw new NotImplementedException();
        public WindowConfigurations WindowConfigurations => throw new NotImplementedException();
        /// <summary>
        /// A new view over OpenDocuments on each read.
        /// </summary>
        public Documents Documents => new HostDocuments(this);
        public Document ActiveDocument => throw new NotImplementedException();
        public Globals Globals => throw new NotImplementedException();
        public string FullName => throw new NotImplementedException();
        public bool UserControl { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public ObjectExtenders ObjectExtenders => throw new NotImplementedException();
        public Find Find => throw new NotImplementedException();
        public vsIDEMode Mode => throw new NotImplementedException();
        public UndoContext UndoContext => throw new NotImplementedException();
        public Macros Macros => throw new NotImplementedException();
        public object ActiveSolutionProjects => throw new NotImplementedException();
        public DTE MacrosIDE => throw new NotImplementedException();
        public string RegistryRoot => throw new NotImplementedException();
        public ContextAttributes ContextAttributes => throw new NotImplementedException();
        public bool SuppressUI { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public Debugger Debugger => throw new NotImplementedException();
        public void Quit() => throw new NotImplementedException();
        public object GetObject(string Name) => throw new NotImplementedException();
        public Window OpenFile(string ViewKind, string FileName) => throw new NotImplementedException();
        public bool get_IsOpenFile(string ViewKind, string FileName) => throw new NotImplementedException();
        public void ExecuteCommand(string CommandName, string CommandArgs) => throw new NotImplementedException();
        public wizardResult LaunchWizard(string VSZFile, ref object[] ContextParams) => throw new NotImplementedException();
        public string SatelliteDllPath(string Path, string Name) => throw new NotImplementedException();
        public uint GetThemeColor(vsThemeColors Element) => throw new NotImplementedException();
    }

    #region Events

    /// <summary>
    /// Holds one events object per event source. get_DocumentEvents ignores its argument and
    /// returns the same object for every document, so a subscriber hears about all documents.
    /// </summary>
    internal class HostEvents : Events
    {
        public readonly HostSolutionEvents Solution = new HostSolutionEvents();
        public readonly HostProjectItemsEvents CSharpItems = new HostProjectItemsEvents();
        public readonly HostProjectItemsEvents VBItems = new HostProjectItemsEvents();
        public readonly HostDocumentEvents Documents = new HostDocumentEvents();

        public SolutionEvents SolutionEvents => Solution;
        public DocumentEvents get_DocumentEvents(Document Document) => Documents;

        public object GetObject(string Name)
        {
            switch (Name)
            {
                case "CSharpProjectItemsEvents": return CSharpItems;
                case "VBProjectItemsEvents": return VBItems;
            }
            // Names other than the two project-items events throw instead of returning null.
            throw new ArgumentException("no events object " + Name);
        }

        /// <summary>
        /// The project items events of the item's language; other projects raise none, as in Visual Studio.
        /// </summary>
        public HostProjectItemsEvents ItemsEventsFor(HostProject Project)
        {
            // The project file's extension decides, ignoring case: "App.CSPROJ" gives ".csproj"
            // and the C# events, ".vbproj" gives the VB events, and any other extension gives
            // null, which callers must check before raising.
            string extension = Path.GetExtension(Project.FullName).ToLowerInvariant();
            return extension == ".csproj" ? CSharpItems : extension == ".vbproj" ? VBItems : null;
        }

        public SelectionEvents SelectionEvents => throw new NotImplementedException();
        public BuildEvents BuildEvents => throw new NotImplementedException();
        public FindEvents FindEvents => throw new NotImplementedException();
        public DTEEvents DTEEvents => throw new NotImplementedException();
        public ProjectItemsEvents SolutionItemsEvents => throw new NotImplementedException();
        public ProjectItemsEvents MiscFilesEvents => throw new NotImplementedException();
        public DebuggerEvents DebuggerEvents => throw new NotImplementedException();
        public CommandBarEvents get_CommandBarEvents(object CommandBarControl) => throw new NotImplementedException();
        public CommandEvents get_CommandEvents(string Guid, int ID) => throw new NotImplementedException();
        public WindowEvents get_WindowEvents(Window WindowFilter) => throw new NotImplementedException();
        public OutputWindowEvents get_OutputWindowEvents(string Pane) => throw new NotImplementedException();
        public TaskListEvents get_TaskListEvents(string Filter) => throw new NotImplementedException();
        public TextEditorEvents get_TextEditorEvents(TextDocument TextDocumentFilter) => throw new NotImplementedException();
    }

    internal class HostSolutionEvents : SolutionEvents
    {
        public event _dispSolutionEvents_OpenedEventHandler Opened;
        public event _dispSolutionEvents_BeforeClosingEventHandler BeforeClosing;
        public event _dispSolutionEvents_AfterClosingEventHandler AfterClosing;
        public event _dispSolutionEvents_QueryCloseSolutionEventHandler QueryCloseSolution;
        public event _dispSolutionEvents_RenamedEventHandler Renamed;
        public event _dispSolutionEvents_ProjectAddedEventHandler ProjectAdded;
        public event _dispSolutionEvents_ProjectRemovedEventHandler ProjectRemoved;
        public event _dispSolutionEvents_ProjectRenamedEventHandler ProjectRenamed;

        public void RaiseOpened() => Raise("SolutionEvents.Opened", () => Opened?.Invoke());
        public void RaiseBeforeClosing() => Raise("SolutionEvents.BeforeClosing", () => BeforeClosing?.Invoke());
        public void RaiseAfterClosing() => Raise("SolutionEvents.AfterClosing", () => AfterClosing?.Invoke());
        public void RaiseRenamed(string OldName) => Raise("SolutionEvents.Renamed " + OldName, () => Renamed?.Invoke(OldName));
        public void RaiseProjectAdded(Project Project) => Raise("SolutionEvents.ProjectAdded " + Project.Name, () => ProjectAdded?.Invoke(Project));
        public void RaiseProjectRenamed(Project Project, string OldName) => Raise("SolutionEvents.ProjectRenamed " + OldName, () => ProjectRenamed?.Invoke(Project, OldName));

        /// <summary>
        /// Raises an event as the shell does: a handler's exception is logged and does not stop the host.
        /// </summary>
        public static void Raise(string Name, Action Handlers)
        {
            Log.Info("event " + Name);
            try
            {
                Handlers();
            }
            catch (Exception ex)
            {
                Log.Error("a handler of " + Name + " threw", ex);
            }
        }
    }

    internal class HostProjectItemsEvents : ProjectItemsEvents
    {
        public event _dispProjectItemsEvents_ItemAddedEventHandler ItemAdded;
        public event _dispProjectItemsEvents_ItemRemovedEventHandler ItemRemoved;
        public event _dispProjectItemsEvents_ItemRenamedEventHandler ItemRenamed;

        /// <summary>
        /// Project item events reuse the same logging and exception handling.
        /// </summary>
        public void RaiseItemAdded(ProjectItem Item) => HostSolutionEvents.Raise("ProjectItemsEvents.ItemAdded " + Item.Name, () => ItemAdded?.Invoke(Item));
        public void RaiseItemRemoved(ProjectItem Item) => HostSolutionEvents.Raise("ProjectItemsEvents.ItemRemoved " + Item.Name, () => ItemRemoved?.Invoke(Item));
        public void RaiseItemRenamed(ProjectItem Item, string OldName) => HostSolutionEvents.Raise("ProjectItemsEvents.ItemRenamed " + OldName + " to " + Item.Name, () => ItemRenamed?.Invoke(Item, OldName));
    }

    internal class HostDocumentEvents : DocumentEvents
    {
        public event _dispDocumentEvents_DocumentSavedEventHandler DocumentSaved;
        public event _dispDocumentEvents_DocumentClosingEventHandler DocumentClosing;
        public event _dispDocumentEvents_DocumentOpeningEventHandler DocumentOpening;
        public event _dispDocumentEvents_DocumentOpenedEventHandler DocumentOpened;

        /// <summary>
        /// The second argument is the read-only flag, so files are always reported as opened
        /// writable.
        /// </summary>
        public void RaiseOpening(string FilePath) => HostSolutionEvents.Raise("DocumentEvents.DocumentOpening " + FilePath, () => DocumentOpening?.Invoke(FilePath, false));
        public void RaiseOpened(Document Document) => HostSolutionEvents.Raise("DocumentEvents.DocumentOpened " + Document.FullName, () => DocumentOpened?.Invoke(Document));
        public void RaiseSaved(Document Document) => HostSolutionEvents.Raise("DocumentEvents.DocumentSaved " + Document.FullName, () => DocumentSaved?.Invoke(Document));
        /// <summary>
        /// Raised from HostDocument.Closed before the document leaves OpenDocuments.
        /// </summary>
        public void RaiseClosing(Document Document) => HostSolutionEvents.Raise("DocumentEvents.DocumentClosing " + Document.FullName, () => DocumentClosing?.Invoke(Document));
    }

    #endregion

    #region Selection

    internal class HostToolWindows : ToolWindows
    {
        private readonly Dte mDte;

        public HostToolWindows(Dte TheDte)
        {
            mDte = TheDte;
        }

        /// <summary>
        /// A new hierarchy on each read, so its SelectedItems reflect the selection at that time.
        /// </summary>
        public UIHierarchy SolutionExplorer => new HostHierarchy(mDte);
        public DTE DTE => mDte;
        public OutputWindow OutputWindow => throw new NotImplementedException();
        public ToolBox ToolBox => throw new NotImplementedException();
        public CommandWindow CommandWindow => throw new NotImplementedException();
        public TaskList TaskList => throw new NotImplementedException();
        public ErrorList ErrorList => throw new NotImplementedException();
        public object GetToolWindow(string Name) => throw new NotImplementedException();
    }

    /// <summary>
    /// The solution tree as the package sees it: the selected nodes, each with its solution, project
    /// or project item object.
    /// </summary>
    internal class HostHierarchy : UIHierarchy
    {
        private readonly Dte mDte;

        public HostHierarchy(Dte TheDte)
        {
            mDte = TheDte;
        }

        /// <summary>
        /// Each read wraps the current selection in new items and returns them as an object array.
        /// </summary>
        public object SelectedItems => mDte.SelectedNodes().Select(Node => (object)new HostHierarchyItem(mDte, Node)).ToArray();
        public DTE DTE => mDte;
        public Window Parent => throw new NotImplementedException();
        public UIHierarchyItems UIHierarchyItems => throw new NotImplementedException();
        public UIHierarchyItem GetItem(string Names) => throw new NotImplementedException();
        public void SelectUp(vsUISelectionType How, int Count) => throw new NotImplementedException();
        public void SelectDown(vsUISelectionType How, int Count) => throw new NotImplementedException();
        public void DoDefaultAction() => throw new NotImplementedException();
    }

    internal class HostHierarchyItem : UIHierarchyItem
    {
        private readonly Dte mDte;
        private readonly object mNode;

        public HostHierarchyItem(Dte TheDte, object Node)
        {
            mDte = TheDte;
            mNode = Node;
        }

        public object Object => mNode;
        public string Name => HostSolution.NodeName(mNode);
        /// <summary>
        /// Items are only ever made from the selection, so each one is selected.
        /// </summary>
        public bool IsSelected => true;
        public DTE DTE => mDte;
        public UIHierarchyItems Collection => throw new NotImplementedException();
        public UIHierarchyItems UIHierarchyItems => throw new NotImplementedException();
        public void Select(vsUISelectionType How) => throw new NotImplementedException();
    }

    internal class HostSelectedItems : SelectedItems
    {
        private readonly Dte mDte;
        private readonly List<SelectedItem> mItems;

        public HostSelectedItems(Dte TheDte)
        {
            mDte = TheDte;
            // this is passed before mItems is set; each item only keeps the reference and reads
            // DTE through it later.
            mItems = TheDte.SelectedNodes().Select(Node => (SelectedItem)new HostSelectedItem(this, Node)).ToList();
        }

        public int Count => mItems.Count;
        public bool MultiSelect => mItems.Count > 1;
        public DTE DTE => mDte;
        public DTE Parent => mDte;
        /// <summary>
        /// The index is 1-based, as in automation collections, so Item(1) is the first node.
        /// Convert.ToInt32 accepts any numeric index; 0 or a value above Count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public SelectedItem Item(object index) => mItems[Convert.ToInt32(index) - 1];
        public IEnumerator GetEnumerator() => mItems.GetEnumerator();
        public SelectionContainer SelectionContainer => throw new NotImplementedException();
    }

    internal class HostSelectedItem : SelectedItem
    {
        private readonly HostSelectedItems mCollection;
        private readonly object mNode;

        public HostSelectedItem(HostSelectedItems Collection, object Node)
        {
            mCollection = Collection;
            mNode = Node;
        }

        /// <summary>
        /// The node is the solution, a project or a project item, and each cast gives null for the
        /// kinds the node is not, so for a selected solution both properties are null.
        /// </summary>
        public Project Project => mNode as Project;
        public ProjectItem ProjectItem => mNode as ProjectItem;
        public string Name => HostSolution.NodeName(mNode);
        public SelectedItems Collection => mCollection;
        public DTE DTE => mCollection.DTE;
        public short InfoCount => throw new NotImplementedException();
        public object get_Info(short index) => throw new NotImplementedException();
    }

    #endregion

    #region Windows, documents, output, status bar, source control

    internal class HostWindows : EnvDTE.Windows
    {
        private readonly Dte mDte;
        private readonly List<Window> mWindows;

        public HostWindows(Dte TheDte, Window OutputWindow)
        {
            mDte = TheDte;
            // Taken when the wrapper is made: the output window at index 1, then each open
            // document's window from index 2.
            mWindows = new[] { OutputWindow }.Concat(TheDte.OpenDocuments.Select(Document => Document.ActiveWindow)).ToList();
        }

        public int Count => mWindows.Count;
        public DTE DTE => mDte;
        public DTE Parent => mDte;
        public IEnumerator GetEnumerator() => mWindows.GetEnumerator();

        /// <summary>
        /// A window by its kind Guid (the output window is EnvDTE.Constants.vsWindowKindOutput), its
        /// caption or its 1-based index.
        /// </summary>
        public Window Item(object index)
        {
            if (index is int)
            {
                // Integer indexes are 1-based: with two documents open, Item(3) is the second
                // document's window.
                return mWindows[(int)index - 1];
            }
            string key = index as string;
            // A string matches a window's kind, ignoring case, or its caption exactly. Only the
            // output window has its own kind. Document windows all share the primary view kind, so
            // Item(vsViewKindPrimary) gives the first document's window, and any other document is
            // found by the file name in its caption.
            Window found = mWindows.FirstOrDefault(Window => string.Equals(Window.ObjectKind, key, StringComparison.OrdinalIgnoreCase) || Window.Caption == key);
            if (found == null)
            {
                throw new ArgumentException("no window " + key);
            }
            return found;
        }

        public Window CreateToolWindow(AddIn AddInInst, string ProgID, string Caption, string GuidPosition, ref object DocObj) => throw new NotImplementedException();
        public Window CreateLinkedWindowFrame(Window Window1, Window Window2, vsLinkedWindowType Link) => throw new NotImplementedException();
    }

    /// <summary>
    /// A window: the output window, or the window of an open document.
    /// </summary>
    internal class HostWindow : Window
    {
        private readonly Dte mDte;
        private readonly string mCaption;
        /// <summary>
        /// For the output window this is the HostOutputWindow; for a document window it is the
        /// HostDocument itself.
        /// </summary>
        private readonly object mObject;
        private readonly HostDocument mDocument;

        public HostWindow(Dte TheDte, string TheCaption, object TheObject, HostDocument TheDocument = null)
        {
            mDte = TheDte;
            mCaption = TheCaption;
            mObject = TheObject;
            mDocument = TheDocument;
        }

        public object Object => mObject;
        public string Caption { get => mCaption; set => throw new NotImplementedException(); }
        /// <summary>
        /// The kind follows the object, which is how HostWindows.Item finds the output window by
        /// EnvDTE.Constants.vsWindowKindOutput.
        /// </summary>
        public string ObjectKind => mObject is HostOutputWindow ? EnvDTE.Constants.vsWindowKindOutput : EnvDTE.Constants.vsViewKindPrimary;
        public string Kind => mDocument != null ? "Document" : "Tool";
        public Document Document => mDocument;
        public ProjectItem ProjectItem => mDocument?.ProjectItem;
        public DTE DTE => mDte;
        public bool Visible { get => true; set => throw new NotImplementedException(); }
        /// <summary>
        /// For the output window, Activate and Close do nothing, since it has no document.
        /// </summary>
        public void Activate() => mDocument?.Activate();
        public void Close(vsSaveChanges SaveChanges)
        {
            mDocument?.Close(SaveChanges);
        }

        public EnvDTE.Windows Collection => throw new NotImplementedException();
        public int Left { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int Top { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int Width { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int Height { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public vsWindowState WindowState { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public vsWindowType Type => throw new NotImplementedException();
        public LinkedWindows LinkedWindows => throw new NotImplementedException();
        public Window LinkedWindowFrame => throw new NotImplementedException();
        public IntPtr HWnd => throw new NotImplementedException();
        public Project Project => throw new NotImplementedException();
        public object Selection => throw new NotImplementedException();
        public bool Linkable { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public bool IsFloating { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public bool AutoHides { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public ContextAttributes ContextAttributes => throw new NotImplementedException();
        public void SetFocus() => throw new NotImplementedException();
        public void SetKind(vsWindowType eKind) => throw new NotImplementedException();
        public void Detach() => throw new NotImplementedException();
        public void Attach(IntPtr lWindowHandle) => throw new NotImplementedException();
        public object get_DocumentData(string bstrWhichData) => throw new NotImplementedException();
        public void SetSelectionContainer(ref object[] Objects) => throw new NotImplementedException();
        public void SetTabPicture(object Picture) => throw new NotImplementedException();
    }

    /// <summary>
    /// Opens files as Visual Studio does: with the editor factory that the package registers for the
    /// extension (its ProvideEditorExtension attributes), else in a plain text or image view.
    /// </summary>
    internal class HostItemOperations : ItemOperations
    {
        private readonly Dte mDte;

        public HostItemOperations(Dte TheDte)
        {
            mDte = TheDte;
        }

        /// <summary>
        /// ViewKind is not consulted. A file that is already open, by exact full path, is only
        /// brought forward, and its existing window is returned without any events. Otherwise the
        /// order is: raise DocumentOpening, build the document, show it in the package editor or a
        /// plain view, add it to OpenDocuments, then raise DocumentOpened. So Opened handlers
        /// already find the document among the open ones.
        /// </summary>
        public Window OpenFile(string FileName, string ViewKind = EnvDTE.Constants.vsViewKindPrimary)
        {
            string fullPath = Path.GetFullPath(FileName);
            HostDocument open = mDte.OpenDocuments.FirstOrDefault(Document => Document.FullName == fullPath);
            if (open != null)
            {
                open.Activate();
                return open.ActiveWindow;
            }
            mDte.EventsObject.Documents.RaiseOpening(fullPath);
            HostDocument document = new HostDocument(mDte, fullPath, mDte.SolutionObject.FindItem(fullPath));
            IVsWindowFrame frame = OpenInEditor(fullPath);
            if (frame != null)
            {
                // OpenInEditor only ever returns a WindowFrame, so the cast keeps the frame.
                document.ShowIn(frame as WindowFrame);
            }
            else
            {
                document.ShowPlain();
            }
            mDte.OpenDocuments.Add(document);
            Log.Info("document opened: " + fullPath + (frame != null ? " (package editor)" : ""));
            mDte.EventsObject.Documents.RaiseOpened(document);
            return document.ActiveWindow;
        }

        /// <summary>
        /// Uses the same exact full-path test as OpenFile and does not consult ViewKind.
        /// </summary>
        public bool IsFileOpen(string FileName, string ViewKind) => mDte.OpenDocuments.Any(Document => Document.FullName == Path.GetFullPath(FileName));

        /// <summary>
        /// Creates the package's editor for the file, if one is registered for its extension: the
        /// factory is sited, makes the pane (DocView and DocData), and the DocData loads the file.
        /// </summary>
        private IVsWindowFrame OpenInEditor(string FilePath)
        {
            // With no package loaded, every file opens in the plain view.
            object package = Program.Commands?.Package;
            if (package == null)
            {
                return null;
            }
            // Reads the attributes' constructor arguments without creating the attributes.
            // Argument 0 is the factory, a Type or a Guid string; argument 1 is the extension with
            // its dot, compared ignoring case, so "Page.XYZ" matches an attribute for ".xyz". The
            // first matching attribute wins.
            CustomAttributeData extension = package.GetType().GetCustomAttributesData().FirstOrDefault(Attribute => Attribute.AttributeType == typeof(ProvideEditorExtensionAttribute)
                && string.Equals((string)Attribute.ConstructorArguments[1].Value, Path.GetExtension(FilePath), StringComparison.OrdinalIgnoreCase));
            object factoryType = extension?.ConstructorArguments[0].Value;
            // A Type gives its GUID and a string is parsed. A factory the package never registered
            // with Editors gives null, and the file opens in the plain view.
            IVsEditorFactory factory = factoryType == null ? null : mDte.Editors.Find(factoryType is Type ? ((Type)factoryType).GUID : new Guid((string)factoryType));
            if (factory == null)
            {
                return null;
            }
            // Sited before CreateEditorInstance so the factory can reach host services while it
            // builds the editor.
            factory.SetSite(Program.Services);
            IntPtr docView, docData;
            string caption;
            Guid commandUI;
            int flags;
            // The file is opened with no existing DocData, hierarchy or item id. A failing HRESULT
            // throws, which ends OpenFile after DocumentOpening was raised but before the document
            // is listed.
            ErrorHandler.ThrowOnFailure(factory.CreateEditorInstance(VSConstants.CEF_OPENFILE, FilePath, null, null, 0, IntPtr.Zero,
                out docView, out docData, out caption, out commandUI, out flags));
            // The returned IUnknown pointers are turned into objects for the view and the data.
            object view = Marshal.GetObjectForIUnknown(docView);
            object data = Marshal.GetObjectForIUnknown(docData);
            // The data loads itself through IVsPersistDocData if it has it, otherwise through
            // IPersistFileFormat; with neither, nothing is loaded here.
            if (data is IVsPersistDocData)
            {
                ErrorHandler.ThrowOnFailure(((IVsPersistDocData)data).LoadDocData(FilePath));
            }
            else if (data is IPersistFileFormat)
            {
                ErrorHandler.ThrowOnFailure(((IPersistFileFormat)data).Load(FilePath, 0, 0));
            }
            // The caption is the file name followed by the factory's caption; for example, "
            // [Design]" after "Form1.cs" gives "Form1.cs [Design]".
            return new WindowFrame(view, Path.GetFileName(FilePath) + caption, Program.Services);
        }

        public DTE DTE => mDte;
        public DTE Parent => mDte;
        public vsPromptResult PromptToSave => throw new NotImplementedException();
        public Window NewFile(string Item, string Name, string ViewKind) => throw new NotImplementedException();
        public ProjectItem AddExistingItem(string FileName) => throw new NotImplementedException();
        public ProjectItem AddNewItem(string Item, string Name) => throw new NotImplementedException();
        public Window Navigate(string URL, vsNavigateOptions Options) => throw new NotImplementedException();
    }

    /// <summary>
    /// An open file: a package editor pane in its frame, or a plain view of the file (text that can be
    /// edited and saved, or an image).
    /// </summary>
    internal class HostDocument : Document
    {
        #region Fields

        private readonly Dte mDte;
        private readonly string mFullName;
        private readonly ProjectItem mProjectItem;
        /// <summary>
        /// Made once, so ActiveWindow always returns the same window for this document.
        /// </summary>
        private readonly HostWindow mWindow;
        /// <summary>
        /// Exactly one display path is taken: ShowIn sets mFrame and ShowPlain sets mForm. mText
        /// exists only for the plain text view, so images and package editors leave it null.
        /// </summary>
        private WindowFrame mFrame;
        private Form mForm;
        private TextBox mText;
        /// <summary>
        /// Guards Closed so that the closing event and the list removal happen once, even if the
        /// close is reported more than once.
        /// </summary>
        private bool mClosing;

        #endregion

        public HostDocument(Dte TheDte, string FullName, ProjectItem Item)
        {
            mDte = TheDte;
            mFullName = FullName;
            mProjectItem = Item;
            mWindow = new HostWindow(TheDte, Path.GetFileName(FullName), this, this);
        }

        public void ShowIn(WindowFrame Frame)
        {
            mFrame = Frame;
            // Subscribed before Show so that any later close is reported.
            mFrame.Closed += (sender, e) => Closed();
            mFrame.Show();
            // The frame's form gets the same Save menu, and with it Ctrl+S, as the plain text
            // view.
            AddSaveMenu(mFrame.Form);
        }

        public void ShowPlain()
        {
            mForm = new Form { Text = Path.GetFileName(mFullName), Size = new Size(600, 400), StartPosition = FormStartPosition.CenterScreen };
            string extension = Path.GetExtension(mFullName).ToLowerInvariant();
            // The extension is compared after lowering, so "logo.PNG" shows as a picture; every
            // other extension is read whole as text.
            if (new[] { ".png", ".jpg", ".jpeg", ".gif", ".ico", ".bmp" }.Contains(extension))
            {
                mForm.Controls.Add(new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, ImageLocation = mFullName });
            }
            else
            {
                mText = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Text = File.ReadAllText(mFullName) };
                // The text is set in the initializer before this handler is attached, so only
                // later edits mark the document unsaved.
                mText.TextChanged += (sender, e) => Saved = false;
                mForm.Controls.Add(mText);
                AddSaveMenu(mForm);
                Saved = true;
            }
            mForm.FormClosed += (sender, e) => Closed();
            // Shown as owned by the main form, so it stays above that form.
            mForm.Show(MainForm.Instance);
        }

        private void AddSaveMenu(Form Window)
        {
            MenuStrip menu = new MenuStrip();
            menu.Items.Add(new ToolStripMenuItem("Save", null, (sender, e) => Save(null), Keys.Control | Keys.S));
            Window.Controls.Add(menu);
        }

        public string FullName => mFullName;
        public string Name => Path.GetFileName(mFullName);
        /// <summary>
        /// Implemented explicitly because a member named Path would hide System.IO.Path in this
        /// class. The value ends with a separator: "C:\p\a.txt" gives "C:\p\".
        /// </summary>
        string Document.Path => Path.GetDirectoryName(mFullName) + Path.DirectorySeparatorChar;
        public ProjectItem ProjectItem => mProjectItem;
        public Window ActiveWindow => mWindow;
        public DTE DTE => mDte;
        public bool Saved { get; set; } = true;
        public string Kind => "{8E7B96A8-E33D-11D0-A6D5-00C04FB67F6A}";

        public void Activate()
        {
            if (mFrame != null)
            {
                mFrame.Show();
            }
            mForm?.Activate();
        }

        /// <summary>
        /// A null or empty FileName writes to the document's own path; any other name writes a copy
        /// there while the document keeps its own name. A package editor saves through its DocData
        /// with the plain save flag, and the returned name and cancel flag are not read. The save
        /// is then logged and DocumentSaved is raised.
        /// </summary>
        public vsSaveStatus Save(string FileName)
        {
            if (mText != null)
            {
                File.WriteAllText(string.IsNullOrEmpty(FileName) ? mFullName : FileName, mText.Text);
                Saved = true;
            }
            IVsPersistDocData docData = mFrame?.Pane as IVsPersistDocData;
            if (docData != null)
            {
                string newName;
                int canceled;
                ErrorHandler.ThrowOnFailure(docData.SaveDocData(VSSAVEFLAGS.VSSAVE_Save, out newName, out canceled));
            }
            Log.Info("document saved: " + mFullName);
            mDte.EventsObject.Documents.RaiseSaved(this);
            return vsSaveStatus.vsSaveSucceeded;
        }

        public void Close(vsSaveChanges Save)
        {
            // Only vsSaveChangesYes saves, and only unsaved text; any other choice closes without
            // saving or asking.
            if (Save == vsSaveChanges.vsSaveChangesYes && !Saved)
            {
                this.Save(null);
            }
            // Closing the frame or the form fires the handler set in ShowIn or ShowPlain, which
            // runs Closed.
            if (mFrame != null)
            {
                mFrame.CloseFrame(0);
            }
            else
            {
                mForm.Close();
            }
        }

        private void Closed()
        {
            if (mClosing)
            {
                return;
            }
            mClosing = true;
            // DocumentClosing is raised before the removal, so its handlers still find the
            // document in Documents.
            mDte.EventsObject.Documents.RaiseClosing(this);
            mDte.OpenDocuments.Remove(this);
            Log.Info("document closed: " + mFullName);
        }

        public Documents Collection => throw new NotImplementedException();
        public bool ReadOnly { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public EnvDTE.Windows Windows => throw new NotImplementedException();
        public object Selection => throw new NotImplementedException();
        public object ExtenderNames => throw new NotImplementedException();
        public string ExtenderCATID => throw new NotImplementedException();
        public int IndentSize => throw new NotImplementedException();
        public string Language { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public int TabSize => throw new NotImplementedException();
        public string Type => throw new NotImplementedException();
        public Window NewWindow() => throw new NotImplementedException();
        public bool Redo() => throw new NotImplementedException();
        public bool Undo() => throw new NotImplementedException();
        public object Object(string ModelKind) => throw new NotImplementedException();
        public object get_Extender(string ExtenderName) => throw new NotImplementedException();
        public void PrintOut() => throw new NotImplementedException();
        public void ClearBookmarks() => throw new NotImplementedException();
        public bool MarkText(string Pattern, int Flags) => throw new NotImplementedException();
        public bool ReplaceText(string FindText, string ReplaceText, int Flags) => throw new NotImplementedException();
    }

    /// <summary>
    /// The open documents.
    /// </summary>
    internal class HostDocuments : Documents
    {
        private readonly Dte mDte;

        public HostDocuments(Dte TheDte)
        {
            mDte = TheDte;
        }

        public int Count => mDte.OpenDocuments.Count;
        public DTE DTE => mDte;
        public DTE Parent => mDte;
        /// <summary>
        /// Enumerates a copy, so closing documents while iterating does not change the sequence
        /// being walked.
        /// </summary>
        public IEnumerator GetEnumerator() => mDte.OpenDocuments.ToList().GetEnumerator();
        /// <summary>
        /// An int index is 1-based; a string matches the file name or the full path, and First
        /// throws when nothing matches.
        /// </summary>
        public Document Item(object index) => index is int ? mDte.OpenDocuments[(int)index - 1] : mDte.OpenDocuments.First(Document => Document.Name == (string)index || Document.FullName == (string)index);

        public void SaveAll()
        {
            // The list is copied before saving, so the loop never walks OpenDocuments while it
            // changes.
            mDte.OpenDocuments.Where(Document => !Document.Saved).ToList().ForEach(Document => Document.Save(null));
        }

        public void CloseAll(vsSaveChanges Save)
        {
            // Closing removes each document from OpenDocuments through Closed, so the loop runs
            // over a copy.
            mDte.OpenDocuments.ToList().ForEach(Document => Document.Close(Save));
        }

        public Document Add(string Kind) => throw new NotImplementedException();
        public Document Open(string PathName, string Kind, bool ReadOnly) => throw new NotImplementedException();
    }

    /// <summary>
    /// The output window: its panes write to the host's log.
    /// </summary>
    internal class HostOutputWindow : OutputWindow, OutputWindowPanes
    {
        private readonly Dte mDte;
        /// <summary>
        /// Panes are kept in the order added, and names are not checked, so adding the same name
        /// twice makes two panes and Item by that name returns the first.
        /// </summary>
        private readonly List<OutputWindowPane> mPanes = new List<OutputWindowPane>();

        public HostOutputWindow(Dte TheDte)
        {
            mDte = TheDte;
        }

        /// <summary>
        /// The window is also its own pane collection, so OutputWindowPanes and the panes' Parent
        /// both return this object.
        /// </summary>
        public OutputWindowPanes OutputWindowPanes => this;
        public DTE DTE => mDte;
        public int Count => mPanes.Count;
        public OutputWindow Parent => this;
        public IEnumerator GetEnumerator() => mPanes.GetEnumerator();

        public OutputWindowPane Add(string Name)
        {
            HostOutputPane pane = new HostOutputPane(this, Name);
            mPanes.Add(pane);
            Log.Info("output pane added: " + Name);
            return pane;
        }

        public OutputWindowPane Item(object index) => index is int ? mPanes[(int)index - 1] : mPanes.First(Pane => Pane.Name == (string)index);

        /// <summary>
        /// Explicit because both interfaces declare Parent; the public Parent belongs to the pane
        /// collection.
        /// </summary>
        Window OutputWindow.Parent => throw new NotImplementedException();
        public OutputWindowPane ActivePane => throw new NotImplementedException();
    }

    internal class HostOutputPane : OutputWindowPane
    {
        private readonly HostOutputWindow mWindow;

        public HostOutputPane(HostOutputWindow Window, string TheName)
        {
            mWindow = Window;
            Name = TheName;
        }

        public string Name { get; }
        public DTE DTE => mWindow.DTE;
        public OutputWindowPanes Collection => mWindow;
        public void OutputString(string Text)
        {
            // Each non-blank line becomes its own log entry, with the trailing carriage return
            // removed: "Build started\r\n\r\nDone\r\n" logs "Build started" and "Done". No text is
            // carried between calls, so a line split over two calls is logged as two entries.
            foreach (string line in Text.Split('\n').Where(Line => Line.Trim().Length > 0))
            {
                Log.Info("output [" + Name + "] " + line.TrimEnd('\r'));
            }
        }

        /// <summary>
        /// Activating and clearing only write to the log; the pane stores no text to clear.
        /// </summary>
        public void Activate() => Log.Info("output pane activated: " + Name);
        public void Clear() => Log.Info("output pane cleared: " + Name);

        public string Guid => throw new NotImplementedException();
        public TextDocument TextDocument => throw new NotImplementedException();
        public void ForceItemsToTaskList() => throw new NotImplementedException();
        public void OutputTaskItemString(string Text, vsTaskPriority Priority, string SubCategory, vsTaskIcon Icon, string FileName, int Line, string Description, bool Force) => throw new NotImplementedException();
    }

    /// <summary>
    /// The status bar of the main window; text and progress labels also go to the log.
    /// </summary>
    internal class HostStatusBar : StatusBar
    {
        /// <summary>
        /// The last text shown, so a repeated message is logged once even though the screen is
        /// updated every time.
        /// </summary>
        private string mLastLogged;

        public string Text
        {
            // Reads back what the main form shows, not the last value written here.
            get => MainForm.Instance.StatusText;
            set => Show(value, -1);
        }

        public void Clear() => Show("", -1);

        public void Animate(bool On, object AnimationType) => Log.Info("status bar animation " + (On ? "on" : "off"));

        public void Progress(bool InProgress, string Label, int AmountCompleted, int Total)
        {
            // The percentage uses integer arithmetic: 3 of 4 gives 75, and 1 of 3 gives 33. A
            // Total of 0, or InProgress false, passes -1; InProgress false also passes empty text.
            Show(InProgress ? Label : "", InProgress && Total > 0 ? AmountCompleted * 100 / Total : -1);
        }

        private void Show(string Text, int Percent)
        {
            // Empty text is never logged, but it still replaces mLastLogged, so after Clear the
            // same message is logged again.
            if (Text != mLastLogged && !string.IsNullOrEmpty(Text))
            {
                Log.Info("status: " + Text);
            }
            mLastLogged = Text;
            MainForm.Instance.SetStatus(Text, Percent);
        }

        /// <summary>
        /// Taken from Program.Dte because this object keeps no reference of its own.
        /// </summary>
        public DTE DTE => Program.Dte;
        public DTE Parent => Program.Dte;
        public void SetXYWidthHeight(int X, int Y, int Width, int Height) => throw new NotImplementedException();
        public void SetLineColumnCharacter(int Line, int Column, int Character) => throw new NotImplementedException();
        public void Highlight(bool Highlight) => throw new NotImplementedException();
        public bool ShowTextUpdates(bool TextUpdates) => throw new NotImplementedException();
    }

    /// <summary>
    /// No source control: nothing is under it, so nothing is checked out.
    /// </summary>
    internal class HostSourceControl : SourceControl
    {
        /// <summary>
        /// Every item reports as not under source control and not checked out, and a checkout
        /// request returns false.
        /// </summary>
        public bool IsItemUnderSCC(string ItemName) => false;
        public bool IsItemCheckedOut(string ItemName) => false;
        public bool CheckOutItem(string ItemName) => false;
        public DTE DTE => Program.Dte;
        public DTE Parent => Program.Dte;
        public bool CheckOutItems(ref object[] ItemNames) => throw new NotImplementedException();
        public void ExcludeItem(string ProjectFile, string ItemName) => throw new NotImplementedException();
        public void ExcludeItems(string ProjectFile, ref object[] ItemNames) => throw new NotImplementedException();
    }

    #endregion
}
