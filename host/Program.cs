// Stand-in for Visual Studio (a host, not the product): it loads the package from its registered
// type name, sites it with a DTE and the shell services over a solution on disk, and offers the
// package's commands in a window and from its command line. See the README, "Visual Studio stand-in".
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace Host
{
    internal static class Program
    {
        private const string Usage =
            "Host.exe [--solution FILE.sln] [--select PATH]... [--run COMMAND]... [--add FILE] [--remove PATH]\n" +
            "         [--delete PATH] [--rename PATH NEWNAME] [--open PATH] [--close] [--exit]\n" +
            "         [--package-assembly FILE.dll] [--package-type TYPE]\n" +
            "Steps run in the order given; consecutive --select steps select together. PATH is a file, a project\n" +
            "file or folder, or the solution, absolute or relative to the solution's folder. COMMAND is a\n" +
            "PkgCmdIDList name or a caption. --add adds FILE to the project selected. --exit closes the solution\n" +
            "and quits when the steps are done.";
        private static readonly string[] StepOptions = { "--solution", "--select", "--run", "--add", "--remove", "--delete", "--rename", "--open", "--close", "--exit" };

        public static ShellServices Services;
        public static Dte Dte;
        public static CommandTable Commands;

        [STAThread]
        private static int Main(string[] Args)
        {
            List<string[]> steps = new List<string[]>();
            string packageAssembly = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CRMSolutionManager.dll");
            string packageType = "GaldeRel.CRM_Solution_Manager.CRM_Solution_ManagerPackage";
            for (int i = 0; i < Args.Length; i++)
            {
                int count = Args[i] == "--rename" ? 2 : Args[i] == "--close" || Args[i] == "--exit" ? 0 : 1;
                if (!StepOptions.Concat(new[] { "--package-assembly", "--package-type" }).Contains(Args[i]) || i + count >= Args.Length)
                {
                    Console.Error.WriteLine(Usage);
                    return 2;
                }
                if (Args[i] == "--package-assembly")
                {
                    packageAssembly = Path.GetFullPath(Args[++i]);
                    continue;
                }
                if (Args[i] == "--package-type")
                {
                    packageType = Args[++i];
                    continue;
                }
                steps.Add(Args.Skip(i).Take(count + 1).ToArray());
                i += count;
            }

            Application.EnableVisualStyles();
            Application.ThreadException += (sender, e) => Log.Error("unhandled exception", e.Exception);
            MainForm form = new MainForm();
            // The steps start from the message loop, so that dialogs and windows they open work.
            Timer start = new Timer { Interval = 100 };
            start.Tick += (sender, e) =>
            {
                start.Stop();
                try
                {
                    Start(packageAssembly, packageType, steps);
                }
                catch (Exception ex)
                {
                    Log.Error("the host could not start", ex);
                }
            };
            start.Start();
            Application.Run(form);
            return 0;
        }

        /// <summary>
        /// Builds the shell, loads the package as Visual Studio does, then runs the steps.
        /// </summary>
        private static void Start(string PackageAssembly, string PackageType, List<string[]> Steps)
        {
            if (Steps.Any(Step => Step[0] == "--exit"))
            {
                CancelDialogs();
            }
            Services = new ShellServices();
            Dte = new Dte();
            Services.Add(typeof(EnvDTE.DTE), Dte);
            Services.Add(typeof(SVsShell), new VsShell());
            Services.Add(typeof(SVsUIShell), new VsUIShell(Services));
            Services.Add(typeof(SVsRegisterEditors), Dte.Editors);
            Services.Add(typeof(SVsActivityLog), new ActivityLog());
            Services.Add(typeof(SVsTaskSchedulerService), new TaskSchedulerService());
            // The framework's global provider is set from the first site it sees; making it ours
            // first means ServiceProvider.GlobalProvider answers from this shell, as it does in
            // Visual Studio, whatever asks before the package is sited.
            ServiceProvider.CreateFromSetSite(Services);
            Log.Info("ServiceProvider.GlobalProvider answers the DTE: " + (ServiceProvider.GlobalProvider.GetService(typeof(EnvDTE.DTE)) == Dte));

            Commands = new CommandTable(LoadPackage(PackageAssembly, PackageType));
            MainForm.Instance.BuildCrmMenu();

            string previous = null;
            foreach (string[] step in Steps)
            {
                try
                {
                    RunStep(step, previous == "--select");
                }
                catch (Exception ex)
                {
                    Log.Error("step " + string.Join(" ", step) + " failed", ex);
                }
                previous = step[0];
            }
            if (Steps.Any(Step => Step[0] == "--exit"))
            {
                Exit();
            }
        }

        /// <summary>
        /// Creates the package from its type name and sites it through IVsPackage.SetSite, which
        /// makes the framework call its Initialize.
        /// </summary>
        private static object LoadPackage(string AssemblyPath, string TypeName)
        {
            Type type = null;
            try
            {
                type = Assembly.LoadFrom(AssemblyPath).GetType(TypeName);
            }
            catch (Exception ex)
            {
                Log.Error("cannot load " + AssemblyPath, ex);
            }
            if (type == null)
            {
                Log.Info("the package type " + TypeName + " is absent from " + Path.GetFileName(AssemblyPath) + ": no package is loaded and no package command is offered");
                return null;
            }
            try
            {
                Log.Info("creating package " + type.FullName);
                object package = Activator.CreateInstance(type);
                int hr = ((IVsPackage)package).SetSite(Services);
                Log.Info("package sited and initialized (SetSite returned " + hr + ")");
                return package;
            }
            catch (Exception ex)
            {
                // Visual Studio reports a package that fails to load and goes on without it.
                Log.Error("the package failed to load", ex is TargetInvocationException ? ex.InnerException : ex);
                return null;
            }
        }

        private static void RunStep(string[] Step, bool AddToSelection)
        {
            Log.Info("step: " + string.Join(" ", Step));
            switch (Step[0])
            {
                case "--solution":
                    Dte.SolutionObject.Open(Path.GetFullPath(Step[1]));
                    break;
                case "--select":
                    // Consecutive --select steps select several nodes together.
                    MainForm.Instance.Select(Dte.SolutionObject.FindNode(Step[1]), !AddToSelection);
                    break;
                case "--run":
                    Commands.Run(Step[1]);
                    break;
                case "--add":
                    EnvDTE.Project project = Dte.SelectedNodes().OfType<EnvDTE.Project>().FirstOrDefault();
                    if (project == null)
                    {
                        throw new InvalidOperationException("select a project to add to");
                    }
                    project.ProjectItems.AddFromFile(Path.GetFullPath(Step[1]));
                    break;
                case "--remove":
                    NodeItem(Step[1]).Remove();
                    break;
                case "--delete":
                    NodeItem(Step[1]).Delete();
                    break;
                case "--rename":
                    Dte.SolutionObject.Rename(Dte.SolutionObject.FindNode(Step[1]), Step[2]);
                    break;
                case "--open":
                    Dte.ItemOperations.OpenFile(Dte.SolutionObject.ResolvePath(Step[1]));
                    break;
                case "--close":
                    Dte.SolutionObject.Close(true);
                    break;
            }
        }

        /// <summary>
        /// A scripted run has no one to answer dialogs: each modal dialog that the package opens is logged
        /// with its title and texts, and cancelled, as a user pressing Esc would.
        /// </summary>
        private static void CancelDialogs()
        {
            HashSet<Form> logged = new HashSet<Form>();
            Timer watch = new Timer { Interval = 500 };
            watch.Tick += (sender, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(Form => Form.Modal).ToList())
                {
                    if (logged.Add(dialog))
                    {
                        IEnumerable<string> texts = Descendants(dialog).Where(Control => Control is Label || Control.GetType().Name == "LabelControl").Select(Control => Control.Text).Where(Text => !string.IsNullOrWhiteSpace(Text));
                        Log.Info("dialog \"" + dialog.Text + "\" (" + dialog.GetType().Name + "): " + string.Join(" | ", texts) + ": cancelled");
                    }
                    dialog.DialogResult = DialogResult.Cancel;
                }
            };
            watch.Start();
        }

        private static IEnumerable<Control> Descendants(Control Parent)
        {
            return Parent.Controls.Cast<Control>().SelectMany(Child => new[] { Child }.Concat(Descendants(Child)));
        }

        private static EnvDTE.ProjectItem NodeItem(string FilePath)
        {
            EnvDTE.ProjectItem item = Dte.SolutionObject.FindNode(FilePath) as EnvDTE.ProjectItem;
            if (item == null)
            {
                throw new ArgumentException("no project item at " + FilePath);
            }
            return item;
        }

        /// <summary>
        /// Closes the solution and the package as Visual Studio does on shutdown, then quits.
        /// </summary>
        public static void Exit()
        {
            if (Dte.SolutionObject.IsOpen)
            {
                Dte.SolutionObject.Close(true);
            }
            IVsPackage package = Commands.Package as IVsPackage;
            if (package != null)
            {
                package.Close();
            }
            Log.Info("exit");
            Application.Exit();
        }
    }

    /// <summary>
    /// The host's log: one line a thing done, on stdout and in the main window.
    /// </summary>
    internal static class Log
    {
        public static void Info(string Message)
        {
            Console.WriteLine("host: " + Message);
            MainForm.Instance?.AppendLog("host: " + Message);
        }

        public static void Error(string Message, Exception Ex)
        {
            Info(Message + ": " + Ex.GetType().Name + ": " + Ex.Message);
            Console.WriteLine(Ex.StackTrace);
        }
    }

    /// <summary>
    /// The package's commands, found as Visual Studio binds its command table: every id of the
    /// package's PkgCmdIDList in every command set of its GuidList, looked up in the package's own
    /// OleMenuCommandService. Context-menu sets go on the solution tree's menu, the others on the CRM menu.
    /// </summary>
    internal class CommandTable
    {
        internal class Entry
        {
            public string Name;
            public bool Context;
            public MenuCommand Command;
        }

        public readonly object Package;
        public readonly List<Entry> Entries = new List<Entry>();
        private readonly Type mIds;
        private readonly FieldInfo[] mCommandSets;
        private readonly OleMenuCommandService mService;

        public CommandTable(object ThePackage)
        {
            Package = ThePackage;
            if (Package == null)
            {
                return;
            }
            Type packageType = Package.GetType();
            mIds = packageType.Assembly.GetType(packageType.Namespace + ".PkgCmdIDList");
            Type guids = packageType.Assembly.GetType(packageType.Namespace + ".GuidList");
            mService = ((IServiceProvider)Package).GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
            if (mIds == null || guids == null || mService == null)
            {
                Log.Info("the package has no PkgCmdIDList, GuidList or menu command service: no commands");
                mService = null;
                return;
            }
            mCommandSets = guids.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(Field => Field.FieldType == typeof(Guid)).ToArray();
            foreach (FieldInfo set in mCommandSets)
            {
                foreach (FieldInfo id in mIds.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(Field => Field.IsLiteral))
                {
                    MenuCommand command = mService.FindCommand(new CommandID((Guid)set.GetValue(null), Convert.ToInt32(id.GetValue(null))));
                    if (command != null)
                    {
                        Entries.Add(new Entry { Name = id.Name, Context = set.Name.Contains("Context"), Command = command });
                    }
                }
            }
            Log.Info(Entries.Count + " package commands found (" + Entries.Count(Entry => Entry.Context) + " on the context menu)");
        }

        /// <summary>
        /// The text that the package gives a context submenu (by its PkgCmdIDList name), if it gives one.
        /// </summary>
        public string SubMenuText(string Name)
        {
            // Asked each time: the package adds a submenu's command only when it first names it.
            FieldInfo id = mService == null ? null : mIds.GetField(Name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (id == null)
            {
                return null;
            }
            return mCommandSets
                .Select(Set => (mService.FindCommand(new CommandID((Guid)Set.GetValue(null), Convert.ToInt32(id.GetValue(null)))) as OleMenuCommand)?.Text)
                .FirstOrDefault(Text => !string.IsNullOrEmpty(Text));
        }

        /// <summary>
        /// Queries the command's status, which raises its BeforeQueryStatus, and returns its caption:
        /// the Text it sets, else a caption made from its PkgCmdIDList name.
        /// </summary>
        public string QueryStatus(Entry TheEntry)
        {
            int status = TheEntry.Command.OleStatus;
            string text = (TheEntry.Command as OleMenuCommand)?.Text;
            if (string.IsNullOrEmpty(text))
            {
                string name = System.Text.RegularExpressions.Regex.Replace(TheEntry.Name, "^(cmdidCRMSolutionManager|cmdidCRMSolution|cmdid|ToolID)", "");
                text = System.Text.RegularExpressions.Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " ");
            }
            return text;
        }

        public void Invoke(Entry TheEntry, string Caption)
        {
            Log.Info("command " + TheEntry.Name + " \"" + Caption + "\" invoked");
            try
            {
                TheEntry.Command.Invoke();
                Log.Info("command " + TheEntry.Name + " done");
            }
            catch (Exception ex)
            {
                Log.Error("command " + TheEntry.Name + " threw", ex is TargetInvocationException ? ex.InnerException : ex);
            }
        }

        /// <summary>
        /// Runs a command by name or caption for the current selection, as a click would: only when
        /// its status shows it visible and enabled.
        /// </summary>
        public void Run(string NameOrCaption)
        {
            Entry entry = Entries.FirstOrDefault(Entry => Entry.Name == NameOrCaption)
                ?? Entries.FirstOrDefault(Entry => string.Equals(QueryStatus(Entry), NameOrCaption, StringComparison.OrdinalIgnoreCase));
            if (entry == null)
            {
                Log.Info("no package command named " + NameOrCaption);
                return;
            }
            string caption = QueryStatus(entry);
            if (!entry.Command.Visible || !entry.Command.Enabled)
            {
                Log.Info("command " + entry.Name + " \"" + caption + "\" is " + (entry.Command.Visible ? "disabled" : "hidden") + " for this selection: not run");
                return;
            }
            Invoke(entry, caption);
        }
    }
}
