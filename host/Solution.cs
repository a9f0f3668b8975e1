// Stand-in for Visual Studio's solution and project system: a .sln and its C#, VB and report project
// files read from disk (items, folders, properties, references), changed and saved as Visual Studio
// does, with the solution and project item events raised. Members that nothing calls throw
// NotImplementedException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using EnvDTE;
using VSLangProj;

namespace Host
{
    /// <summary>
    /// The solution; it is also its own Projects collection.
    /// </summary>
    internal class HostSolution : Solution, Projects
    {
        #region Fields

        /// <summary>
        /// Matches a solution file project line and captures its four quoted fields. For
        /// Project("{T}") = "Lib", "src\Lib\Lib.csproj", "{G}" the groups are type {T}, name Lib,
        /// path src\Lib\Lib.csproj and guid {G}. The ^ anchor means EndProject and nested section
        /// lines never match.
        /// </summary>
        private static readonly Regex ProjectLine = new Regex("^Project\\(\"(?<type>[^\"]+)\"\\)\\s*=\\s*\"(?<name>[^\"]+)\",\\s*\"(?<path>[^\"]+)\",\\s*\"(?<guid>[^\"]+)\"");
        /// <summary>
        /// Lines of this type are skipped on Open, so solution folders are never loaded as
        /// projects. They stay in mLines and are written back unchanged.
        /// </summary>
        private const string SolutionFolderKind = "{2150E333-8FDC-42A3-9474-1A3956D46DE8}";
        private readonly Dte mDte;
        /// <summary>
        /// Loaded projects in solution file order, followed by any added with AddFromFile.
        /// </summary>
        private readonly List<HostProject> mProjects = new List<HostProject>();
        /// <summary>
        /// The solution file's text, line by line. WriteSolutionFile rewrites only the project
        /// lines, so all other sections survive a save.
        /// </summary>
        private List<string> mLines = new List<string>();
        /// <summary>
        /// An empty string means no solution is open; IsOpen tests exactly this.
        /// </summary>
        private string mFullName = "";

        #endregion

        public HostSolution(Dte TheDte)
        {
            mDte = TheDte;
        }

        public event EventHandler Changed;

        public string FullName => mFullName;
        /// <summary>
        /// The full path, not just the file name, as FullName gives.
        /// </summary>
        public string FileName => mFullName;
        public bool IsOpen => mFullName.Length > 0;
        /// <summary>
        /// Meaningful only while a solution is open. ResolvePath uses it only when IsOpen is true.
        /// </summary>
        public string Directory => Path.GetDirectoryName(mFullName);
        public Projects Projects => this;
        public int Count => mProjects.Count;
        public DTE DTE => mDte;
        public DTE Parent => mDte;
        public string Kind => "{96410B9F-3542-4A14-877F-BC7227B51D3B}";
        /// <summary>
        /// Always reports clean, because project changes are tracked and saved per project. Setting
        /// it throws.
        /// </summary>
        public bool IsDirty { get => false; set => throw new NotImplementedException(); }
        public bool Saved { get => true; set => throw new NotImplementedException(); }
        public IEnumerable<HostProject> AllProjects => mProjects;
        public IEnumerator GetEnumerator() => mProjects.GetEnumerator();

        /// <summary>
        /// Integer indexes are 1-based, so Item(1) is the first project. A string matches either
        /// Name or UniqueName (such as src\Lib\Lib.csproj). First throws InvalidOperationException
        /// when nothing matches.
        /// </summary>
        public Project Item(object index)
        {
            return index is int ? mProjects[(int)index - 1] : mProjects.First(Project => Project.Name == (string)index || Project.UniqueName == (string)index);
        }

        public void Open(string FileName)
        {
            // Opening over an open solution closes it first with saving, as Close(true) does.
            if (IsOpen)
            {
                Close(true);
            }
            mFullName = Path.GetFullPath(FileName);
            // The whole file is kept, so later writes can preserve sections this code never
            // interprets.
            mLines = File.ReadAllLines(mFullName).ToList();
            // Each non-folder project line becomes a HostProject, and the HostProject constructor
            // loads its project file at once. An unreadable project file therefore makes Open
            // throw.
            foreach (Match match in mLines.Select(Line => ProjectLine.Match(Line)).Where(Match => Match.Success && Match.Groups["type"].Value != SolutionFolderKind))
            {
                // The path is taken relative to the solution folder, with backslashes converted.
                // For example, C:\w\A.sln with path src\Lib\Lib.csproj gives
                // C:\w\src\Lib\Lib.csproj.
                string projectPath = Path.GetFullPath(Path.Combine(Directory, match.Groups["path"].Value.Replace('\\', Path.DirectorySeparatorChar)));
                mProjects.Add(new HostProject(this, projectPath, match.Groups["type"].Value, match.Groups["guid"].Value));
            }
            Log.Info("solution opened: " + mFullName + " (" + mProjects.Count + " projects)");
            // Changed fires before the DTE Opened event. Both run after every project is loaded,
            // so their handlers can read the projects.
            OnChanged();
            mDte.EventsObject.Solution.RaiseOpened();
        }

        /// <summary>
        /// A new, empty solution, named but not written until it is saved.
        /// </summary>
        public void Create(string Destination, string Name)
        {
            // Close(true) saves anything open first. Nothing is written for the new solution until
            // SaveAs or AddFromFile.
            Close(true);
            mFullName = Path.GetFullPath(Path.Combine(Destination, Name + ".sln"));
            // A minimal solution text: a blank line, the format header, a version comment and an
            // empty Global section. AddFromFile inserts project lines before the Global line.
            mLines = new List<string> { "", "Microsoft Visual Studio Solution File, Format Version 12.00", "# Visual Studio Version 17", "Global", "EndGlobal" };
            Log.Info("solution created: " + mFullName);
            OnChanged();
            mDte.EventsObject.Solution.RaiseOpened();
        }

        /// <summary>
        /// Closes the solution; the host's own closing saves what changed, as a user answering Save would.
        /// </summary>
        public void Close(bool SaveFirst)
        {
            // With nothing open, no close events are raised.
            if (!IsOpen)
            {
                return;
            }
            // BeforeClosing is raised while documents and projects are still present, so its
            // handlers can read them.
            mDte.EventsObject.Solution.RaiseBeforeClosing();
            // Iterates over a copy, so closing a document cannot change the collection being
            // looped over.
            foreach (HostDocument document in mDte.OpenDocuments.ToList())
            {
                document.Close(SaveFirst ? vsSaveChanges.vsSaveChangesYes : vsSaveChanges.vsSaveChangesNo);
            }
            // With SaveFirst false, dirty projects are not written and their unsaved edits are
            // lost.
            foreach (HostProject project in mProjects.Where(Project => Project.IsDirty && SaveFirst))
            {
                project.Save(null);
            }
            Log.Info("solution closed: " + mFullName);
            // State is cleared before Changed and AfterClosing, so those handlers see IsOpen false
            // and an empty project list.
            mProjects.Clear();
            mLines.Clear();
            mFullName = "";
            OnChanged();
            mDte.EventsObject.Solution.RaiseAfterClosing();
        }

        /// <summary>
        /// Writes the solution under a new name; the project paths are made relative to its folder.
        /// </summary>
        public void SaveAs(string FileName)
        {
            string oldName = mFullName;
            // The old file is left on disk. Project lines are recomputed relative to the new
            // folder when WriteSolutionFile calls SolutionLine.
            mFullName = Path.GetFullPath(FileName);
            WriteSolutionFile();
            Log.Info("solution saved as " + mFullName);
            // Saving under the current name writes the file but raises no rename or change events.
            if (oldName != mFullName)
            {
                OnChanged();
                mDte.EventsObject.Solution.RaiseRenamed(oldName);
            }
        }

        public Project AddFromFile(string FileName, bool Exclusive)
        {
            string projectPath = Path.GetFullPath(FileName);
            // A .vbproj gets one language GUID. Every other extension gets the other, the same
            // pair that HostProject.Kind maps to. Exclusive is not read.
            string kind = Path.GetExtension(projectPath) == ".vbproj" ? "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}" : "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";
            // Each added project gets a fresh upper-case braced GUID, which WriteSolutionFile
            // later uses to find its line.
            HostProject project = new HostProject(this, projectPath, kind, Guid.NewGuid().ToString("B").ToUpperInvariant());
            mProjects.Add(project);
            // The project's lines go just before the first line starting with Global, or at the
            // end when there is none.
            int global = mLines.FindIndex(Line => Line.StartsWith("Global"));
            mLines.InsertRange(global < 0 ? mLines.Count : global, new[] { SolutionLine(project), "EndProject" });
            // The solution file is written at once, so adding a project to a solution made by
            // Create also writes that solution to disk.
            WriteSolutionFile();
            Log.Info("project added: " + projectPath);
            OnChanged();
            mDte.EventsObject.Solution.RaiseProjectAdded(project);
            return project;
        }

        public ProjectItem FindProjectItem(string FileName)
        {
            // Relative names are resolved against the solution folder. The result is null when no
            // item has exactly that full path.
            return FindItem(ResolvePath(FileName));
        }

        #region Host actions

        public string ResolvePath(string FilePath)
        {
            // Backslashes are converted first, so paths written Windows-style resolve on any
            // platform.
            string path = FilePath.Replace('\\', Path.DirectorySeparatorChar);
            // Path.Combine returns a rooted second path unchanged, so absolute paths pass through.
            // Relative paths resolve against the solution folder when open, or the current
            // directory otherwise. Trimming the trailing separator lets "src\Lib\" compare equal
            // to a folder's FullPath.
            return Path.GetFullPath(IsOpen ? Path.Combine(Directory, path) : path).TrimEnd(Path.DirectorySeparatorChar);
        }

        public HostItem FindItem(string FullPath)
        {
            // An exact, case-sensitive comparison, searching depth-first through projects in
            // order. The first match wins, and callers must pass a fully resolved path.
            return mProjects.SelectMany(Project => Project.AllItems()).FirstOrDefault(Item => Item.FullPath == FullPath);
        }

        /// <summary>
        /// The node at a path: the solution file, a project file or folder, or a project item.
        /// </summary>
        public object FindNode(string FilePath)
        {
            // Accepts relative or absolute paths through ResolvePath.
            string fullPath = ResolvePath(FilePath);
            if (fullPath == mFullName)
            {
                return this;
            }
            // A project matches either its file or its folder. Items are searched only when no
            // project matches.
            object node = (object)mProjects.FirstOrDefault(Project => Project.FullName == fullPath || Path.GetDirectoryName(Project.FullName) == fullPath) ?? FindItem(fullPath);
            if (node == null)
            {
                // Unlike FindItem, an unmatched path throws ArgumentException instead of returning
                // null.
                throw new ArgumentException("nothing in the solution at " + fullPath);
            }
            return node;
        }

        public static string NodeName(object Node)
        {
            HostSolution solution = Node as HostSolution;
            // Anything that is neither the solution nor a Project is cast to ProjectItem, so other
            // objects throw InvalidCastException.
            return solution != null ? Path.GetFileNameWithoutExtension(solution.FullName) : Node is Project ? ((Project)Node).Name : ((ProjectItem)Node).Name;
        }

        /// <summary>
        /// Renames the solution, a project or a project item as the solution tree does.
        /// </summary>
        public void Rename(object Node, string NewName)
        {
            // The solution is renamed on disk, raising Changed and Renamed with the old full path.
            // Projects and items delegate to their Name setters, which move their own files.
            if (Node == this)
            {
                string oldName = mFullName;
                // Any extension in NewName is dropped and .sln added, so "New.txt" becomes New.sln
                // in the same folder.
                mFullName = Path.Combine(Directory, Path.GetFileNameWithoutExtension(NewName) + ".sln");
                // File.Move throws if a file with the new name already exists.
                File.Move(oldName, mFullName);
                Log.Info("solution renamed: " + oldName + " to " + mFullName);
                OnChanged();
                mDte.EventsObject.Solution.RaiseRenamed(oldName);
            }
            else if (Node is HostProject)
            {
                ((HostProject)Node).Name = NewName;
            }
            else
            {
                ((HostItem)Node).Name = NewName;
            }
        }

        /// <summary>
        /// A project's file moved: its line in the solution file follows.
        /// </summary>
        public void ProjectRenamed(HostProject Project, string OldName)
        {
            // Rewrites the solution file so the project's line carries its new name and relative
            // path.
            WriteSolutionFile();
            OnChanged();
            mDte.EventsObject.Solution.RaiseProjectRenamed(Project, OldName);
        }

        /// <summary>
        /// Public because projects and items raise the host's change notice through it after their
        /// edits.
        /// </summary>
        public void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the solution file with each project's line from its current name and path.
        /// </summary>
        private void WriteSolutionFile()
        {
            // Each project line is found again by its GUID, so a renamed project updates its line
            // in place. Other lines, solution folders included, are kept as they are.
            for (int i = 0; i < mLines.Count; i++)
            {
                Match match = ProjectLine.Match(mLines[i]);
                // A plain string comparison of the captured GUID with ProjectGuid, so it is
                // case-sensitive.
                HostProject project = match.Success ? mProjects.FirstOrDefault(Project => Project.ProjectGuid == match.Groups["guid"].Value) : null;
                if (project != null)
                {
                    mLines[i] = SolutionLine(project);
                }
            }
            // Lines are joined with CRLF and end with CRLF on every platform. File.WriteAllText's
            // default encoding writes UTF-8 without a byte order mark.
            File.WriteAllText(mFullName, string.Join("\r\n", mLines) + "\r\n");
        }

        private string SolutionLine(HostProject Project)
        {
            // The quoted name is always the project file's name without extension. For example, a
            // project at C:\w\src\Lib\Lib.csproj in C:\w gives Project("{T}") = "Lib",
            // "src\Lib\Lib.csproj", "{G}".
            return "Project(\"" + Project.TypeGuid + "\") = \"" + Project.Name + "\", \"" + Project.RelativePath(Directory) + "\", \"" + Project.ProjectGuid + "\"";
        }

        #endregion

        public Properties Properties => throw new NotImplementedException();
        public Globals Globals => throw new NotImplementedException();
        public AddIns AddIns => throw new NotImplementedException();
        public object ExtenderNames => throw new NotImplementedException();
        public string ExtenderCATID => throw new NotImplementedException();
        /// <summary>
        /// A new build object on each read. It holds only the solution.
        /// </summary>
        public SolutionBuild SolutionBuild => new HostSolutionBuild(this);
        public Project AddFromTemplate(string FileName, string Destination, string ProjectName, bool Exclusive) => throw new NotImplementedException();
        public void Remove(Project proj) => throw new NotImplementedException();
        public string get_TemplatePath(string ProjectType) => throw new NotImplementedException();
        public object get_Extender(string ExtenderName) => throw new NotImplementedException();
        public string ProjectItemsTemplatePath(string ProjectKind) => throw new NotImplementedException();
    }

    /// <summary>
    /// A project read from its MSBuild file: explicit items, and for SDK-style projects the files on
    /// disk under its folder, as Visual Studio shows them.
    /// </summary>
    internal class HostProject : Project
    {
        #region Fields

        /// <summary>
        /// Item types that have an Include but are not files in the project tree. LoadItems skips
        /// them.
        /// </summary>
        private static readonly string[] NotFiles = { "Reference", "PackageReference", "ProjectReference", "COMReference", "BootstrapperPackage", "Service", "WCFMetadata", "Analyzer", "ProjectCapability", "FrameworkReference", "Import" };
        private readonly HostSolution mSolution;
        /// <summary>
        /// The whole project document, kept in memory. All edits change it, and only Save writes it
        /// back.
        /// </summary>
        private readonly XDocument mXml;
        /// <summary>
        /// Old-style project files use the MSBuild namespace and SDK-style ones none. Every element
        /// lookup is prefixed with this, so both kinds read the same way.
        /// </summary>
        private readonly XNamespace mNamespace;
        /// <summary>
        /// True when the root carries an Sdk attribute. This turns on implicit files from disk and
        /// changes how items are added and excluded.
        /// </summary>
        private readonly bool mSdkStyle;
        private string mFullName;
        /// <summary>
        /// The root item collection, built by LoadItems. Track adds under it.
        /// </summary>
        private HostItems mItems;

        #endregion

        public HostProject(HostSolution Solution, string FullName, string TypeGuid, string ProjectGuid)
        {
            mSolution = Solution;
            mFullName = FullName;
            this.TypeGuid = TypeGuid;
            this.ProjectGuid = ProjectGuid;
            // The project file must exist and parse at construction. Otherwise the XDocument.Load
            // exception propagates to whoever creates the project.
            mXml = XDocument.Load(FullName);
            mNamespace = mXml.Root.Name.Namespace;
            mSdkStyle = mXml.Root.Attribute("Sdk") != null;
            LoadItems();
        }

        /// <summary>
        /// The type GUID exactly as the solution line or AddFromFile gave it. WriteSolutionFile
        /// writes it back unchanged.
        /// </summary>
        public string TypeGuid { get; }
        public string ProjectGuid { get; }
        public HostSolution HostSolution => mSolution;
        public string Directory => Path.GetDirectoryName(mFullName);
        public string FullName => mFullName;
        public string FileName => mFullName;
        /// <summary>
        /// The project file's path relative to the solution folder, with backslashes, such as
        /// src\Lib\Lib.csproj.
        /// </summary>
        public string UniqueName => RelativePath(mSolution.Directory);
        public DTE DTE => mSolution.DTE;
        public Projects Collection => mSolution;
        public ProjectItems ProjectItems => mItems;
        public ProjectItem ParentProjectItem => null;
        /// <summary>
        /// Set by every edit to the document and cleared by Save. Saved is simply its inverse.
        /// </summary>
        public bool IsDirty { get; set; }
        public bool Saved { get => !IsDirty; set => IsDirty = !value; }

        /// <summary>
        /// The language kind, as Visual Studio reports it also for SDK-style projects; other projects
        /// keep the kind that the solution file gives them.
        /// </summary>
        public string Kind
        {
            get
            {
                // Compared upper-cased, so the solution file's casing does not matter, and the
                // result is always upper case.
                switch (TypeGuid.ToUpperInvariant())
                {
                    // These two cases map to the GUIDs that AddFromFile assigns: the first to the
                    // one for non-vbproj files, the second to the one for .vbproj.
                    case "{9A19103F-16F7-4668-BE54-9A1E7A4F7556}": return "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}";
                    case "{778DAE3C-4631-46EA-AA77-85C1314464D9}": return "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}";
                }
                return TypeGuid.ToUpperInvariant();
            }
        }

        /// <summary>
        /// Renaming a project renames its project file, as Visual Studio does.
        /// </summary>
        public string Name
        {
            get => Path.GetFileNameWithoutExtension(mFullName);
            set
            {
                string oldName = mFullName;
                // The extension is kept and the folder stays the same. Renaming Lib.csproj to Core
                // gives Core.csproj beside it.
                mFullName = Path.Combine(Directory, value + Path.GetExtension(oldName));
                // Only the file moves. The in-memory document is unchanged, so the next Save
                // writes to the new name. File.Move throws if the target exists.
                File.Move(oldName, mFullName);
                Log.Info("project renamed: " + oldName + " to " + mFullName);
                // Lets the solution rewrite its line and raise ProjectRenamed with the old full
                // path.
                mSolution.ProjectRenamed(this, oldName);
            }
        }

        /// <summary>
        /// The C# and VB project automation object, with the references of the project file.
        /// </summary>
        public object Object => Path.GetExtension(mFullName) == ".csproj" || Path.GetExtension(mFullName) == ".vbproj" ? new HostVSProject(this) : null;

        /// <summary>
        /// The project's MSBuild properties (unconditional and Debug ones), with the ones Visual Studio
        /// computes (FullPath, FileName, LocalPath, OutputFileName) and the defaults of the others.
        /// </summary>
        public Properties Properties
        {
            get
            {
                // A fresh snapshot on every read. Setting a Value on the result does not change
                // the project file.
                Dictionary<string, object> values = new Dictionary<string, object>();
                // Takes groups with no Condition and those whose Condition contains "Debug|".
                // Release-only groups are skipped. Later elements overwrite earlier ones, and
                // values are raw text with $(...) not expanded.
                foreach (XElement group in mXml.Root.Elements(mNamespace + "PropertyGroup").Where(Group => Group.Attribute("Condition") == null || Group.Attribute("Condition").Value.Contains("Debug|")))
                {
                    foreach (XElement property in group.Elements())
                    {
                        values[property.Name.LocalName] = property.Value;
                    }
                }
                // FullPath and LocalPath end with a separator, as the folder form of these
                // properties does.
                string directory = Directory + Path.DirectorySeparatorChar;
                values["FullPath"] = directory;
                values["LocalPath"] = directory;
                values["FileName"] = Path.GetFileName(mFullName);
                // Defaults chain: AssemblyName falls back to the project name, RootNamespace to
                // AssemblyName, and DefaultNamespace always copies RootNamespace.
                if (!values.ContainsKey("AssemblyName"))
                {
                    values["AssemblyName"] = Name;
                }
                if (!values.ContainsKey("RootNamespace"))
                {
                    values["RootNamespace"] = values["AssemblyName"];
                }
                values["DefaultNamespace"] = values["RootNamespace"];
                if (!values.ContainsKey("OutputPath"))
                {
                    // For example, an SDK-style project with TargetFramework net48 and no
                    // OutputPath gets bin\Debug\net48\. An old-style project gets bin\Debug\.
                    values["OutputPath"] = "bin\\Debug\\" + (mSdkStyle && values.ContainsKey("TargetFramework") ? values["TargetFramework"] + "\\" : "");
                }
                // A missing OutputType counts as Library.
                string outputType = values.ContainsKey("OutputType") ? (string)values["OutputType"] : "Library";
                // Both Exe and WinExe end in "Exe", so they get .exe. AssemblyName Tool with
                // WinExe gives Tool.exe, and anything else gets .dll.
                values["OutputFileName"] = values["AssemblyName"] + (outputType.EndsWith("Exe") ? ".exe" : ".dll");
                // Visual Studio gives the output type as a prjOutputType: 0 WinExe, 1 Exe, 2 Library.
                values["OutputType"] = outputType == "WinExe" ? 0 : outputType == "Exe" ? 1 : 2;
                return new PropertyList(DTE, values);
            }
        }

        /// <summary>
        /// Writes the project file when it changed; no file name (Save() passes "") is its own.
        /// </summary>
        public void Save(string FileName)
        {
            // Null and "" both mean the project's own file.
            string target = string.IsNullOrEmpty(FileName) ? mFullName : FileName;
            // Writing to another name happens even when nothing changed. The own file is written
            // only when dirty.
            if (IsDirty || target != mFullName)
            {
                mXml.Save(target);
                IsDirty = false;
                Log.Info("project saved: " + target);
            }
        }

        public string RelativePath(string FromDirectory)
        {
            // Backslashes, as the solution file and UniqueName use.
            return MakeRelative(FromDirectory, mFullName).Replace(Path.DirectorySeparatorChar, '\\');
        }

        public HostItems Children() => mItems;

        public IEnumerable<HostItem> AllItems()
        {
            // Depth-first preorder: each item comes before its children.
            return mItems.Descendants();
        }

        #region Project file

        private void LoadItems()
        {
            mItems = new HostItems(this, this);
            // Only elements directly inside top-level ItemGroups are read. Item groups nested in
            // other elements are not seen.
            List<XElement> elements = mXml.Root.Elements(mNamespace + "ItemGroup").Elements().ToList();
            // Items with only Remove or Update attributes have no Include and are skipped here.
            // Remove is read further below.
            foreach (XElement element in elements.Where(Element => Element.Attribute("Include") != null && !NotFiles.Contains(Element.Name.LocalName)))
            {
                string include = element.Attribute("Include").Value;
                // Wildcard and property-based includes would need MSBuild evaluation, so they are
                // not shown. For SDK-style projects the disk scan below covers the wildcard files.
                if (!include.Contains("*") && !include.Contains("$("))
                {
                    // Folder items become folder nodes even when empty. A trailing separator is
                    // trimmed, so "Resources\" tracks as Resources.
                    Track(include.Replace('\\', Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar), element.Name.LocalName == "Folder");
                }
            }
            // The disk scan runs for SDK-style projects unless an ItemGroup child named
            // EnableDefaultItems holds false.
            if (mSdkStyle && !elements.Any(Element => Element.Name.LocalName == "EnableDefaultItems" && Element.Value == "false"))
            {
                // Remove values are taken literally and compared exactly with relative paths, so a
                // wildcard Remove excludes nothing here.
                HashSet<string> removed = new HashSet<string>(elements.Where(Element => Element.Attribute("Remove") != null).Select(Element => Element.Attribute("Remove").Value.Replace('\\', Path.DirectorySeparatorChar)));
                // Sorted so the tree order is stable. Files already tracked from an explicit
                // Include are found again by Track and not duplicated.
                foreach (string file in System.IO.Directory.EnumerateFiles(Directory, "*", SearchOption.AllDirectories).OrderBy(File => File))
                {
                    string relative = MakeRelative(Directory, file);
                    // Only the first path segment is tested. bin, obj, and anything starting with
                    // a dot at the top level (such as .vs or .git) are left out, along with the
                    // project file itself.
                    string top = relative.Split(Path.DirectorySeparatorChar)[0];
                    if (file != mFullName && top != "bin" && top != "obj" && !top.StartsWith(".") && !removed.Contains(relative))
                    {
                        Track(relative, false);
                    }
                }
            }
        }

        /// <summary>
        /// Adds an item at a path relative to the project folder, with the folders above it.
        /// </summary>
        public HostItem Track(string RelativePath, bool IsFolder)
        {
            // Starts at the project root, whichever collection asked, and walks down one segment
            // at a time.
            HostItems items = mItems;
            HostItem item = null;
            // A file outside the project folder is linked: it shows at the top of the project.
            string[] parts = RelativePath.StartsWith("..") ? new[] { RelativePath } : RelativePath.Split(Path.DirectorySeparatorChar);
            // For example, Reports\Sales\Q1.rdl yields folder Reports, folder Reports\Sales, and
            // file Reports\Sales\Q1.rdl. Nodes that already exist are reused, so tracking the same
            // path twice adds nothing.
            for (int i = 0; i < parts.Length; i++)
            {
                // Every segment but the last is a folder. The last is a folder only when IsFolder
                // is set.
                bool folder = IsFolder || i < parts.Length - 1;
                string path = string.Join(Path.DirectorySeparatorChar.ToString(), parts.Take(i + 1));
                // A case-sensitive comparison of the full relative path at this level.
                item = items.Items.FirstOrDefault(Item => Item.RelativePath == path);
                if (item == null)
                {
                    item = new HostItem(this, items, path, folder);
                    items.Items.Add(item);
                }
                // The next segment is looked up among this node's children. After the last
                // segment, item is the node returned.
                items = item.Children;
            }
            return item;
        }

        /// <summary>
        /// Records an added item in the project file (SDK-style projects already hold the files under
        /// their folder) and marks the project changed.
        /// </summary>
        public void IncludeInFile(string RelativePath, bool IsFolder)
        {
            // An SDK-style project already includes files inside its folder by default, so only a
            // linked file or a folder needs an element. Either way the project is marked dirty.
            bool implicitItem = mSdkStyle && !IsFolder && !RelativePath.StartsWith("..");
            if (!implicitItem)
            {
                string extension = Path.GetExtension(RelativePath).ToLowerInvariant();
                // The item type comes from the extension: .cs and .vb compile, .rdl is a report,
                // folders are Folder, and everything else is Content.
                string itemType = IsFolder ? "Folder" : extension == ".cs" || extension == ".vb" ? "Compile" : extension == ".rdl" ? "Report" : "Content";
                // Joins the first ItemGroup that already holds this item type, or adds a new
                // ItemGroup at the end of the root.
                XElement group = mXml.Root.Elements(mNamespace + "ItemGroup").FirstOrDefault(Group => Group.Elements(mNamespace + itemType).Any());
                if (group == null)
                {
                    group = new XElement(mNamespace + "ItemGroup");
                    mXml.Root.Add(group);
                }
                // Written with backslashes, folders with a trailing one: Reports becomes
                // "Reports\".
                group.Add(new XElement(mNamespace + itemType, new XAttribute("Include", RelativePath.Replace(Path.DirectorySeparatorChar, '\\') + (IsFolder ? "\\" : ""))));
            }
            IsDirty = true;
        }

        /// <summary>
        /// Takes an item out of the project file; an SDK-style project's implicit file gets a Remove.
        /// </summary>
        public void ExcludeFromFile(string RelativePath)
        {
            // Project files store backslashes, so the path is converted before comparing.
            string include = RelativePath.Replace(Path.DirectorySeparatorChar, '\\');
            List<XElement> explicitItems = mXml.Root.Elements(mNamespace + "ItemGroup").Elements()
                .Where(Element => Element.Attribute("Include") != null && Element.Attribute("Include").Value.TrimEnd('\\').StartsWith(include, StringComparison.OrdinalIgnoreCase)).ToList();
            explicitItems.ForEach(Element => Element.Remove());
            // An SDK-style implicit file has no element to delete, so a Remove element is added
            // instead, and LoadItems honours it on the next load. .cs and .vb get Compile,
            // everything else None.
            if (mSdkStyle && explicitItems.Count == 0)
            {
                string itemType = new[] { ".cs", ".vb" }.Contains(Path.GetExtension(include).ToLowerInvariant()) ? "Compile" : "None";
                mXml.Root.Add(new XElement(mNamespace + "ItemGroup", new XElement(mNamespace + itemType, new XAttribute("Remove", include))));
            }
            IsDirty = true;
        }

        /// <summary>
        /// Replaces the old prefix in every Include that starts with it, ignoring case. Renaming
        /// Reports to Sales turns Reports\Q1.rdl into Sales\Q1.rdl. The project is marked dirty
        /// only when something matched.
        /// </summary>
        public void RenameInFile(string OldRelativePath, string NewRelativePath)
        {
            string oldInclude = OldRelativePath.Replace(Path.DirectorySeparatorChar, '\\');
            foreach (XAttribute include in mXml.Root.Elements(mNamespace + "ItemGroup").Elements().Select(Element => Element.Attribute("Include")).Where(Include => Include != null && Include.Value.StartsWith(oldInclude, StringComparison.OrdinalIgnoreCase)))
            {
                include.Value = NewRelativePath.Replace(Path.DirectorySeparatorChar, '\\') + include.Value.Substring(oldInclude.Length);
                IsDirty = true;
            }
        }

        /// <summary>
        /// References of the project file: assemblies with their hint paths, and the assemblies of its
        /// NuGet packages from the local package folder (not copied to the output of a library).
        /// </summary>
        public List<Reference> ReadReferences(HostVSProject Owner)
        {
            List<Reference> references = new List<Reference>();
            foreach (XElement element in mXml.Root.Elements(mNamespace + "ItemGroup").Elements(mNamespace + "Reference"))
            {
                // The hint path is relative to the project folder. A reference without one gets an
                // empty path.
                string hintPath = (string)element.Element(mNamespace + "HintPath");
                string path = hintPath != null ? Path.GetFullPath(Path.Combine(Directory, hintPath.Replace('\\', Path.DirectorySeparatorChar))) : "";
                // A Private element is parsed with bool.Parse, which accepts true or false in any
                // case and throws FormatException otherwise. Without Private, a reference counts
                // as copy-local exactly when it has a hint path.
                string isPrivate = (string)element.Element(mNamespace + "Private");
                references.Add(new HostReference(Owner, element.Attribute("Include").Value.Split(',')[0], path, isPrivate != null ? bool.Parse(isPrivate) : hintPath != null));
            }
            // The package root is NUGET_PACKAGES when set, otherwise .nuget\packages in the user
            // profile.
            string packages = Environment.GetEnvironmentVariable("NUGET_PACKAGES") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".nuget", "packages");
            // The first TargetFramework anywhere in the document, or "" when none exists.
            string framework = (string)mXml.Root.Descendants(mNamespace + "TargetFramework").FirstOrDefault() ?? "";
            foreach (XElement element in mXml.Root.Elements(mNamespace + "ItemGroup").Elements(mNamespace + "PackageReference"))
            {
                // Packages are looked up as root\id in lower case\version\lib. A missing Version
                // attribute leaves the version segment empty.
                string lib = Path.Combine(packages, element.Attribute("Include").Value.ToLowerInvariant(), (string)element.Attribute("Version") ?? "", "lib");
                string[] folders = System.IO.Directory.Exists(lib) ? System.IO.Directory.GetDirectories(lib).OrderBy(Folder => Folder).ToArray() : new string[0];
                // An exact framework folder wins. Otherwise the last net4* folder in sorted order
                // is used. With net45, net462 and netstandard2.0 present and net48 targeted, that
                // is net462. With neither, no assemblies are added.
                string best = folders.FirstOrDefault(Folder => Path.GetFileName(Folder) == framework) ?? folders.LastOrDefault(Folder => Path.GetFileName(Folder).StartsWith("net4"));
                // Only DLLs directly in the chosen folder are used, not those in subfolders.
                foreach (string assembly in best != null ? System.IO.Directory.GetFiles(best, "*.dll") : new string[0])
                {
                    references.Add(new HostReference(Owner, Path.GetFileNameWithoutExtension(assembly), assembly, false));
                }
            }
            return references;
        }

        /// <summary>
        /// Adds an assembly reference with its hint path to the project file.
        /// </summary>
        public Reference AddReference(HostVSProject Owner, string AssemblyPath)
        {
            string name = Path.GetFileNameWithoutExtension(AssemblyPath);
            // Joins the first ItemGroup already holding a Reference, or adds a new one at the end
            // of the root.
            XElement group = mXml.Root.Elements(mNamespace + "ItemGroup").FirstOrDefault(Group => Group.Elements(mNamespace + "Reference").Any());
            if (group == null)
            {
                group = new XElement(mNamespace + "ItemGroup");
                mXml.Root.Add(group);
            }
            // The hint path is stored relative to the project folder. A project in C:\w\App
            // referencing C:\w\lib\X.dll gets ..\lib\X.dll.
            group.Add(new XElement(mNamespace + "Reference", new XAttribute("Include", name),
                new XElement(mNamespace + "HintPath", MakeRelative(Directory, Path.GetFullPath(AssemblyPath)).Replace(Path.DirectorySeparatorChar, '\\'))));
            // The reference is only in memory until the project is saved.
            IsDirty = true;
            Log.Info("reference added to " + Name + ": " + AssemblyPath);
            // Copy-local is true, matching what ReadReferences gives a Reference with a hint path
            // and no Private element.
            return new HostReference(Owner, name, Path.GetFullPath(AssemblyPath), true);
        }

        public static string MakeRelative(string FromDirectory, string FullPath)
        {
            // The trailing separator makes the Uri treat the folder as a directory. Without it,
            // MakeRelativeUri would resolve against the folder's parent.
            Uri from = new Uri(FromDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
            // From C:\w\App, C:\w\App\Reports\Q1.rdl becomes Reports\Q1.rdl and C:\w\lib\X.dll
            // becomes ..\lib\X.dll. UnescapeDataString turns %20 back into spaces.
            return Uri.UnescapeDataString(from.MakeRelativeUri(new Uri(FullPath)).ToString()).Replace('/', Path.DirectorySeparatorChar);
        }

        #endregion

        public object ExtenderNames => throw new NotImplementedException();
        public string ExtenderCATID => throw new NotImplementedException();
        /// <summary>
        /// A new single-configuration object on every read.
        /// </summary>
        public ConfigurationManager ConfigurationManager => new HostConfiguration(this);
        public Globals Globals => throw new NotImplementedException();
        public CodeModel CodeModel => throw new NotImplementedException();
        public void SaveAs(string NewFileName) => throw new NotImplementedException();
        public object get_Extender(string ExtenderName) => throw new NotImplementedException();
        public void Delete() => throw new NotImplementedException();
    }

    /// <summary>
    /// The items of a project or a folder.
    /// </summary>
    internal class HostItems : ProjectItems
    {
        private readonly HostProject mProject;
        /// <summary>
        /// The project for the root collection, or the folder HostItem for a folder's children.
        /// AddFolder reads it to build the new folder's path.
        /// </summary>
        private readonly object mParent;
        /// <summary>
        /// Public so that Track and HostItem.Remove can change the tree directly.
        /// </summary>
        public readonly List<HostItem> Items = new List<HostItem>();

        public HostItems(HostProject Project, object Parent)
        {
            mProject = Project;
            mParent = Parent;
        }

        public object Parent => mParent;
        public Project ContainingProject => mProject;
        public int Count => Items.Count;
        public DTE DTE => mProject.DTE;
        public string Kind => "{6BB5F8F0-4483-11D3-8BCF-00C04F8EC28C}";
        public IEnumerator GetEnumerator() => Items.GetEnumerator();

        public ProjectItem Item(object index)
        {
            // Integer indexes are 1-based. Names compare ignoring case, unlike the path lookups
            // elsewhere. First throws when nothing matches.
            return index is int ? Items[(int)index - 1] : Items.First(Item => string.Equals(Item.Name, (string)index, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerable<HostItem> Descendants()
        {
            // Preorder: each item, then all of its descendants, before its next sibling.
            return Items.SelectMany(Item => new[] { Item }.Concat(Item.Children.Descendants()));
        }

        /// <summary>
        /// Adds a file where it lies (Visual Studio links a file outside the project folder).
        /// </summary>
        public ProjectItem AddFromFile(string FileName)
        {
            // The file is not copied. A file outside the project folder gets a ..\ path and shows
            // as a linked item at the top of the project. Track starts from the project root
            // whichever collection is called.
            string relative = HostProject.MakeRelative(mProject.Directory, Path.GetFullPath(FileName));
            HostItem existing = mProject.AllItems().FirstOrDefault(Item => Item.RelativePath == relative);
            if (existing != null)
            {
                // An item already in the project is returned as it is, with no change to the file
                // and no events.
                return existing;
            }
            HostItem item = mProject.Track(relative, false);
            mProject.IncludeInFile(relative, false);
            Log.Info("item added to " + mProject.Name + ": " + relative);
            mProject.HostSolution.OnChanged();
            // ItemAdded is raised only when the project has an items events object. The
            // null-conditional call skips it otherwise.
            Program.Dte.EventsObject.ItemsEventsFor(mProject)?.RaiseItemAdded(item);
            return item;
        }

        public ProjectItem AddFolder(string Name, string Kind)
        {
            // Nested under the parent folder's path when this collection belongs to a folder, or
            // at the project root otherwise.
            string relative = mParent is HostItem ? Path.Combine(((HostItem)mParent).RelativePath, Name) : Name;
            // The directory is created on disk even when the folder item already exists.
            // CreateDirectory does nothing for an existing directory.
            System.IO.Directory.CreateDirectory(Path.Combine(mProject.Directory, relative));
            // An existing child is matched by exact, case-sensitive name and returned unchanged.
            // Kind is not read.
            HostItem existing = Items.FirstOrDefault(Item => Item.Name == Name);
            if (existing != null)
            {
                return existing;
            }
            HostItem item = mProject.Track(relative, true);
            mProject.IncludeInFile(relative, true);
            Log.Info("folder added to " + mProject.Name + ": " + relative);
            // Only Changed is raised for folders. No item-added event is sent.
            mProject.HostSolution.OnChanged();
            return item;
        }

        public ProjectItem AddFromTemplate(string FileName, string Name) => throw new NotImplementedException();
        public ProjectItem AddFromDirectory(string Directory) => throw new NotImplementedException();
        public ProjectItem AddFromFileCopy(string FilePath) => throw new NotImplementedException();
    }

    /// <summary>
    /// A file or folder of a project.
    /// </summary>
    internal class HostItem : ProjectItem
    {
        #region Fields

        private readonly HostProject mProject;
        private readonly HostItems mCollection;
        private readonly bool mFolder;

        #endregion

        /// <summary>
        /// Each item owns an empty child collection whose parent is this item, so folder paths can
        /// be built from it.
        /// </summary>
        public HostItem(HostProject Project, HostItems Collection, string RelativePath, bool Folder)
        {
            mProject = Project;
            mCollection = Collection;
            this.RelativePath = RelativePath;
            mFolder = Folder;
            Children = new HostItems(Project, this);
        }

        /// <summary>
        /// Relative to the project folder. The Name setter rewrites it for this item and all its
        /// descendants.
        /// </summary>
        public string RelativePath { get; private set; }
        public HostItems Children { get; }
        /// <summary>
        /// GetFullPath collapses ..\ segments, so a linked file's FullPath is its real location.
        /// </summary>
        public string FullPath => Path.GetFullPath(Path.Combine(mProject.Directory, RelativePath));
        public Project ContainingProject => mProject;
        public ProjectItems Collection => mCollection;
        public ProjectItems ProjectItems => Children;
        public Project SubProject => null;
        public DTE DTE => mProject.DTE;
        public short FileCount => 1;
        public string Kind => mFolder ? EnvDTE.Constants.vsProjectItemKindPhysicalFolder : EnvDTE.Constants.vsProjectItemKindPhysicalFile;
        public bool IsDirty { get => false; set => throw new NotImplementedException(); }
        public bool Saved { get => true; set => throw new NotImplementedException(); }
        /// <summary>
        /// Matched by exact full path among the host's open documents, giving null when the file is
        /// not open. DTE is cast to Dte, so this requires the host's own DTE.
        /// </summary>
        public Document Document => ((Dte)DTE).OpenDocuments.FirstOrDefault(Document => Document.FullName == FullPath);
        /// <summary>
        /// The view kind is not read; any open document counts.
        /// </summary>
        public bool get_IsOpen(string ViewKind) => Document != null;
        public Window Open(string ViewKind) => DTE.ItemOperations.OpenFile(FullPath, ViewKind);

        /// <summary>
        /// The item's path; Visual Studio counts from 1, and 0 is taken as the first too.
        /// </summary>
        public string get_FileNames(short index) => FullPath;

        /// <summary>
        /// A new snapshot on each read. FileName is the item name with its extension.
        /// </summary>
        public Properties Properties => new PropertyList(DTE, new Dictionary<string, object>
        {
            { "FullPath", FullPath }, { "FileName", Name }, { "LocalPath", FullPath }, { "Extension", Path.GetExtension(FullPath) }
        });

        /// <summary>
        /// Renaming an item renames its file or folder on disk.
        /// </summary>
        public string Name
        {
            get => Path.GetFileName(RelativePath);
            set
            {
                // The old values are captured first, because FullPath and Name are derived from
                // RelativePath, which changes next.
                string oldName = Name;
                string oldFullPath = FullPath;
                string oldRelative = RelativePath;
                // The item keeps its folder. Reports\Q1.rdl renamed to Q2.rdl becomes
                // Reports\Q2.rdl, and a top-level item gets just the new name.
                RelativePath = Path.Combine(Path.GetDirectoryName(RelativePath), value);
                if (mFolder)
                {
                    System.IO.Directory.Move(oldFullPath, FullPath);
                }
                else
                {
                    File.Move(oldFullPath, FullPath);
                }
                // Children still hold the old prefix and are rebased onto the new one. Under
                // folder Reports renamed to Sales, Reports\Q1.rdl becomes Sales\Q1.rdl.
                foreach (HostItem child in Children.Descendants())
                {
                    child.RelativePath = RelativePath + child.RelativePath.Substring(oldRelative.Length);
                }
                // The project file is updated and saved at once, unlike add and remove, which only
                // mark the project dirty.
                mProject.RenameInFile(oldRelative, RelativePath);
                mProject.Save(null);
                Log.Info("item renamed: " + oldFullPath + " to " + FullPath);
                mProject.HostSolution.OnChanged();
                // Handlers receive the old file name only, not the old path.
                Program.Dte.EventsObject.ItemsEventsFor(mProject)?.RaiseItemRenamed(this, oldName);
            }
        }

        /// <summary>
        /// Takes the item out of its project; the file stays on disk.
        /// </summary>
        public void Remove()
        {
            // Removing the node takes all its descendants out of the tree with it.
            mCollection.Items.Remove(this);
            // Only marks the project dirty. The file is written when the project is next saved.
            mProject.ExcludeFromFile(RelativePath);
            Log.Info("item removed from " + mProject.Name + ": " + RelativePath);
            mProject.HostSolution.OnChanged();
            Program.Dte.EventsObject.ItemsEventsFor(mProject)?.RaiseItemRemoved(this);
        }

        /// <summary>
        /// Takes the item out of its project and deletes its file or folder.
        /// </summary>
        public void Delete()
        {
            // An open document is closed without saving, so its unsaved edits are discarded before
            // the file goes.
            Document?.Close(vsSaveChanges.vsSaveChangesNo);
            if (mFolder)
            {
                // A folder is deleted recursively, with everything inside it.
                System.IO.Directory.Delete(FullPath, true);
            }
            else
            {
                File.Delete(FullPath);
            }
            Log.Info("item deleted: " + FullPath);
            // Runs after the disk deletion, so ItemRemoved handlers find the file already gone.
            Remove();
        }

        public void Save(string FileName)
        {
            // Saves only through an open document. With none open, nothing happens.
            Document?.Save(FileName);
        }

        public object Object => throw new NotImplementedException();
        public object ExtenderNames => throw new NotImplementedException();
        public string ExtenderCATID => throw new NotImplementedException();
        public ConfigurationManager ConfigurationManager => throw new NotImplementedException();
        public FileCodeModel FileCodeModel => throw new NotImplementedException();
        public bool SaveAs(string NewFileName) => throw new NotImplementedException();
        public void ExpandView() => throw new NotImplementedException();
        public object get_Extender(string ExtenderName) => throw new NotImplementedException();
    }

    /// <summary>
    /// Named values: project and item properties, and the options page the package reads.
    /// </summary>
    internal class PropertyList : Properties
    {
        private readonly DTE mDte;
        private readonly List<Property> mProperties;

        public PropertyList(DTE TheDte, Dictionary<string, object> Values)
        {
            mDte = TheDte;
            // One PropertyValue per dictionary entry, each pointing back at this list.
            mProperties = Values.Select(Pair => (Property)new PropertyValue(this, Pair.Key, Pair.Value)).ToList();
        }

        public int Count => mProperties.Count;
        public DTE DTE => mDte;
        public IEnumerator GetEnumerator() => mProperties.GetEnumerator();

        /// <summary>
        /// A property by name or 1-based index; an unknown name throws, as in Visual Studio.
        /// </summary>
        public Property Item(object index)
        {
            // Integer indexes are 1-based. Names must match exactly, including case.
            Property found = index is int ? mProperties[(int)index - 1] : mProperties.FirstOrDefault(Property => Property.Name == (string)index);
            if (found == null)
            {
                throw new ArgumentException("no property " + index);
            }
            return found;
        }

        public object Application => throw new NotImplementedException();
        public object Parent => throw new NotImplementedException();
    }

    internal class PropertyValue : Property
    {
        private readonly Properties mCollection;

        /// <summary>
        /// The value is held only here. Setting it later changes this object and nothing else.
        /// </summary>
        public PropertyValue(Properties Collection, string TheName, object TheValue)
        {
            mCollection = Collection;
            Name = TheName;
            Value = TheValue;
        }

        public string Name { get; }
        public object Value { get; set; }
        public Properties Collection => mCollection;
        public Properties Parent => mCollection;
        public DTE DTE => mCollection.DTE;
        /// <summary>
        /// Zero means the property takes no indexes.
        /// </summary>
        public short NumIndices => 0;
        public object Application => throw new NotImplementedException();
        public object Object { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public void let_Value(object lppvReturn) => throw new NotImplementedException();
        public object get_IndexedValue(object Index1, object Index2, object Index3, object Index4) => throw new NotImplementedException();
        public void set_IndexedValue(object Index1, object Index2, object Index3, object Index4, object Val) => throw new NotImplementedException();
    }

    #region Configurations

    /// <summary>
    /// A project's one configuration, Debug|Any CPU, whose properties are the project's.
    /// </summary>
    internal class HostConfiguration : ConfigurationManager, Configuration
    {
        private readonly HostProject mProject;

        public HostConfiguration(HostProject Project)
        {
            mProject = Project;
        }

        /// <summary>
        /// The manager is its own single active configuration.
        /// </summary>
        public Configuration ActiveConfiguration => this;
        public string ConfigurationName => "Debug";
        public string PlatformName => "Any CPU";
        /// <summary>
        /// The same snapshot the project itself gives, so the Debug settings and derived OutputPath
        /// are seen through either path.
        /// </summary>
        public Properties Properties => mProject.Properties;
        public object Owner => mProject;
        public object Parent => mProject;
        public ConfigurationManager Collection => this;
        public DTE DTE => mProject.DTE;
        public int Count => 1;
        /// <summary>
        /// Enumerating yields exactly this one configuration.
        /// </summary>
        public IEnumerator GetEnumerator() => new[] { this }.GetEnumerator();
        /// <summary>
        /// Every name and platform returns the one configuration.
        /// </summary>
        public Configuration Item(object index, string Platform) => this;

        public object ConfigurationRowNames => throw new NotImplementedException();
        public object PlatformNames => throw new NotImplementedException();
        public object SupportedPlatforms => throw new NotImplementedException();
        public Configurations ConfigurationRow(string Name) => throw new NotImplementedException();
        public Configurations AddConfigurationRow(string NewName, string ExistingName, bool Propagate) => throw new NotImplementedException();
        public void DeleteConfigurationRow(string Name) => throw new NotImplementedException();
        public Configurations Platform(string Name) => throw new NotImplementedException();
        public Configurations AddPlatform(string NewName, string ExistingName, bool Propagate) => throw new NotImplementedException();
        public void DeletePlatform(string Name) => throw new NotImplementedException();
        public vsConfigurationType Type => throw new NotImplementedException();
        public bool IsBuildable => throw new NotImplementedException();
        public bool IsRunable => throw new NotImplementedException();
        public bool IsDeployable => throw new NotImplementedException();
        public object Object => throw new NotImplementedException();
        public object ExtenderNames => throw new NotImplementedException();
        public string ExtenderCATID => throw new NotImplementedException();
        public OutputGroups OutputGroups => throw new NotImplementedException();
        public object get_Extender(string ExtenderName) => throw new NotImplementedException();
    }

    /// <summary>
    /// The solution's build, in its one configuration, Debug.
    /// </summary>
    internal class HostSolutionBuild : SolutionBuild, SolutionConfiguration
    {
        private readonly HostSolution mSolution;

        public HostSolutionBuild(HostSolution Solution)
        {
            mSolution = Solution;
        }

        /// <summary>
        /// The build object is its own active solution configuration.
        /// </summary>
        public SolutionConfiguration ActiveConfiguration => this;
        public string Name => "Debug";
        public Solution Parent => mSolution;
        public DTE DTE => mSolution.DTE;

        public SolutionConfigurations Collection => throw new NotImplementedException();
        public SolutionContexts SolutionContexts => throw new NotImplementedException();
        public void Delete() => throw new NotImplementedException();
        public void Activate() => throw new NotImplementedException();
        public BuildDependencies BuildDependencies => throw new NotImplementedException();
        public vsBuildState BuildState => throw new NotImplementedException();
        public int LastBuildInfo => throw new NotImplementedException();
        public object StartupProjects { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public SolutionConfigurations SolutionConfigurations => throw new NotImplementedException();
        public void Build(bool WaitForBuildToFinish) => throw new NotImplementedException();
        public void Debug() => throw new NotImplementedException();
        public void Deploy(bool WaitForDeployToFinish) => throw new NotImplementedException();
        public void Clean(bool WaitForCleanToFinish) => throw new NotImplementedException();
        public void Run() => throw new NotImplementedException();
        public void BuildProject(string SolutionConfiguration, string ProjectUniqueName, bool WaitForBuildToFinish) => throw new NotImplementedException();
    }

    #endregion

    #region C# and VB project object

    internal class HostVSProject : VSProject, References
    {
        private readonly HostProject mProject;
        /// <summary>
        /// Read once from the project's in-memory document, so unsaved references added earlier are
        /// included. Add appends to this same list.
        /// </summary>
        private readonly List<Reference> mReferences;

        public HostVSProject(HostProject Project)
        {
            mProject = Project;
            mReferences = Project.ReadReferences(this);
        }

        public References References => this;
        public Project Project => mProject;
        public Project ContainingProject => mProject;
        public DTE DTE => mProject.DTE;
        /// <summary>
        /// The references collection is this object itself, so its parent is too.
        /// </summary>
        public object Parent => this;
        public int Count => mReferences.Count;
        public IEnumerator GetEnumerator() => mReferences.GetEnumerator();
        /// <summary>
        /// Integer indexes are 1-based. Names must match exactly, and First throws when none does.
        /// </summary>
        public Reference Item(object index) => index is int ? mReferences[(int)index - 1] : mReferences.First(Reference => Reference.Name == (string)index);
        /// <summary>
        /// Returns null for an unknown identity, where Item would throw.
        /// </summary>
        public Reference Find(string bstrIdentity) => mReferences.FirstOrDefault(Reference => Reference.Name == bstrIdentity);

        public BuildManager BuildManager => throw new NotImplementedException();
        public ProjectItem WebReferencesFolder => throw new NotImplementedException();
        public string TemplatePath => throw new NotImplementedException();
        public bool WorkOffline { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public Imports Imports => throw new NotImplementedException();
        public VSProjectEvents Events => throw new NotImplementedException();
        public ProjectItem CreateWebReferencesFolder() => throw new NotImplementedException();
        public ProjectItem AddWebReference(string bstrUrl) => throw new NotImplementedException();
        public void Refresh() => throw new NotImplementedException();
        public void CopyProject(string bstrDestFolder, string bstrDestUNCPath, prjCopyProjectOption copyProjectOption, string bstrUsername, string bstrPassword) => throw new NotImplementedException();
        public void Exec(prjExecCommand command, int bSuppressUI, object varIn, out object pVarOut) => throw new NotImplementedException();
        public void GenerateKeyPairFiles(string strPublicPrivateFile, string strPublicOnlyFile) => throw new NotImplementedException();
        public string GetUniqueFilename(object pDispatch, string bstrRoot, string bstrDesiredExt) => throw new NotImplementedException();
        public Reference Add(string bstrPath)
        {
            // Writes the Reference element into the project document, marking the project dirty,
            // and keeps the returned reference in this list.
            Reference reference = mProject.AddReference(this, bstrPath);
            mReferences.Add(reference);
            return reference;
        }

        public Reference AddActiveX(string bstrTypeLibGuid, int lMajorVer, int lMinorVer, int lLocaleId, string bstrWrapperTool) => throw new NotImplementedException();
        public Reference AddProject(Project pProject) => throw new NotImplementedException();
    }

    internal class HostReference : Reference
    {
        private readonly HostVSProject mOwner;

        public HostReference(HostVSProject Owner, string TheName, string ThePath, bool IsCopyLocal)
        {
            mOwner = Owner;
            Name = TheName;
            Path = ThePath;
            CopyLocal = IsCopyLocal;
        }

        public string Name { get; }
        public string Path { get; }
        public bool CopyLocal { get; set; }
        /// <summary>
        /// Identity is just the simple name, so two references with the same name but different
        /// paths share an identity.
        /// </summary>
        public string Identity => Name;
        public References Collection => mOwner;
        public Project ContainingProject => mOwner.Project;
        public DTE DTE => mOwner.DTE;
        /// <summary>
        /// Every reference reports the assembly type, including those found through NuGet packages.
        /// </summary>
        public prjReferenceType Type => prjReferenceType.prjReferenceTypeAssembly;
        public string Description => throw new NotImplementedException();
        public string Culture => throw new NotImplementedException();
        public int MajorVersion => throw new NotImplementedException();
        public int MinorVersion => throw new NotImplementedException();
        public int RevisionNumber => throw new NotImplementedException();
        public int BuildNumber => throw new NotImplementedException();
        public bool StrongName => throw new NotImplementedException();
        public Project SourceProject => throw new NotImplementedException();
        public object ExtenderNames => throw new NotImplementedException();
        public string ExtenderCATID => throw new NotImplementedException();
        public string PublicKeyToken => throw new NotImplementedException();
        public string Version => throw new NotImplementedException();
        public void Remove() => throw new NotImplementedException();
        public object get_Extender(string ExtenderName) => throw new NotImplementedException();
    }

    #endregion
}
