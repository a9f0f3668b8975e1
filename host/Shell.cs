// Stand-in for the Visual Studio shell: the service provider that sites the package, and the shell
// services it and the managed package framework ask for (tool windows and editor panes shown in
// WinForms forms, message boxes, editor factory registration). Members that nothing calls throw
// NotImplementedException.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using IOleServiceProvider = Microsoft.VisualStudio.OLE.Interop.IServiceProvider;

namespace Host
{
    /// <summary>
    /// The site handed to the package through IVsPackage.SetSite, and the global provider of the
    /// managed package framework. Services are found by the Guid of the type they are asked by.
    /// </summary>
    internal class ShellServices : IOleServiceProvider
    {
        #region Fields

        /// <summary>
        /// Services are keyed by the GUID of the type they were added under, so GetService(Type)
        /// and the COM-side QueryService(ref Guid) find the same entry. A second Add under the same
        /// type replaces the first service.
        /// </summary>
        private readonly Dictionary<Guid, object> mServices = new Dictionary<Guid, object>();
        /// <summary>
        /// GUIDs already logged as missing. HashSet.Add returns false on a repeat, so each unserved
        /// service is logged only on its first request, however often it is asked for.
        /// </summary>
        private readonly HashSet<Guid> mReportedMissing = new HashSet<Guid>();

        #endregion

        /// <summary>
        /// Registers a service under ServiceType.GUID, the key that both lookup paths use. The
        /// indexer overwrites any earlier entry for that GUID.
        /// </summary>
        public void Add(Type ServiceType, object Service)
        {
            mServices[ServiceType.GUID] = Service;
        }

        /// <summary>
        /// Managed lookup. An unregistered type gives null without logging; only QueryService
        /// records misses.
        /// </summary>
        public object GetService(Type ServiceType)
        {
            object service;
            return mServices.TryGetValue(ServiceType.GUID, out service) ? service : null;
        }

        /// <summary>
        /// The riid argument is not read. A registered service always comes back as its IUnknown
        /// pointer, whatever interface was requested.
        /// </summary>
        public int QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
        {
            object service;
            if (!mServices.TryGetValue(guidService, out service))
            {
                // Visual Studio answers a service it does not have with E_NOINTERFACE; the caller copes.
                if (mReportedMissing.Add(guidService))
                {
                    // NameOf scans whole assemblies, but this runs only on the first miss per
                    // GUID, so the reflection cost is paid once per service.
                    Log.Info("service not served: " + NameOf(guidService));
                }
                ppvObject = IntPtr.Zero;
                return VSConstants.E_NOINTERFACE;
            }
            // Marshal.GetIUnknownForObject returns a pointer that already holds a reference. The
            // caller receives that reference and is responsible for releasing it.
            ppvObject = Marshal.GetIUnknownForObject(service);
            return VSConstants.S_OK;
        }

        /// <summary>
        /// Names a service Guid for the log from the Visual Studio interop types that carry it.
        /// </summary>
        private static string NameOf(Guid ServiceGuid)
        {
            // Looks only at interfaces in the interop assemblies of SVsShell, EnvDTE.DTE and the
            // OLE IServiceProvider. A service GUID that no interface there carries falls through
            // to the raw GUID.
            foreach (Type assemblyType in new[] { typeof(SVsShell), typeof(EnvDTE.DTE), typeof(IOleServiceProvider) })
            {
                // Matches on the Guid attribute of each interface type, so the name logged is the
                // first interface found with that GUID, in assembly order.
                Type match = assemblyType.Assembly.GetTypes().FirstOrDefault(TypeTemp => TypeTemp.IsInterface && TypeTemp.GUID == ServiceGuid);
                if (match != null)
                {
                    return match.Name;
                }
            }
            // The "B" format is the braced form, such as {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx},
            // so an unnamed service is still identifiable in the log.
            return ServiceGuid.ToString("B");
        }
    }

    /// <summary>
    /// SVsShell: the few shell properties that the package framework reads.
    /// </summary>
    internal class VsShell : IVsShell
    {
        /// <summary>
        /// Answers only two properties. Every other id fails, so callers must handle a failing
        /// HRESULT instead of a value.
        /// </summary>
        public int GetProperty(int propid, out object pvar)
        {
            switch ((__VSSPROPID)propid)
            {
                case __VSSPROPID.VSSPROPID_Zombie:
                    // Reporting false tells readers of this property that the shell is already out
                    // of its zombie (not yet fully started) state, so they act at once instead of
                    // waiting for a property change.
                    pvar = false;
                    return VSConstants.S_OK;
                case __VSSPROPID.VSSPROPID_InstallDirectory:
                    // The install directory is the host's own base directory, so any file a reader
                    // expects beside the shell is looked for next to the host's executable.
                    pvar = AppDomain.CurrentDomain.BaseDirectory;
                    return VSConstants.S_OK;
            }
            // The out value is set to null before the error return, so a caller that ignores the
            // HRESULT gets null, not a stale value.
            pvar = null;
            return VSConstants.E_NOTIMPL;
        }

        /// <summary>
        /// The sink is not stored, so no property change is ever sent to it. Every caller gets
        /// cookie 1.
        /// </summary>
        public int AdviseShellPropertyChanges(IVsShellPropertyEvents pSink, out uint pdwCookie)
        {
            pdwCookie = 1;
            return VSConstants.S_OK;
        }

        /// <summary>
        /// Accepts any cookie, matching the advise above, which kept nothing.
        /// </summary>
        public int UnadviseShellPropertyChanges(uint dwCookie) => VSConstants.S_OK;
        public int AdviseBroadcastMessages(IVsBroadcastMessageEvents pSink, out uint pdwCookie)
        {
            // As with property events, the sink is dropped and the cookie is always 1.
            pdwCookie = 1;
            return VSConstants.S_OK;
        }

        /// <summary>
        /// Any cookie is accepted, since nothing was registered.
        /// </summary>
        public int UnadviseBroadcastMessages(uint dwCookie) => VSConstants.S_OK;

        public int GetPackageEnum(out IEnumPackages ppenum) => throw new NotImplementedException();
        public int SetProperty(int propid, object var) => throw new NotImplementedException();
        public int LoadPackage(ref Guid guidPackage, out IVsPackage ppPackage) => throw new NotImplementedException();
        public int LoadPackageString(ref Guid guidPackage, uint resid, out string pbstrOut) => throw new NotImplementedException();
        public int LoadUILibrary(ref Guid guidPackage, uint dwExFlags, out IntPtr phinstOut) => throw new NotImplementedException();
        public int IsPackageInstalled(ref Guid guidPackage, out int pfInstalled) => throw new NotImplementedException();
        public int IsPackageLoaded(ref Guid guidPackage, out IVsPackage ppPackage) => throw new NotImplementedException();
    }

    /// <summary>
    /// SVsActivityLog: the framework's entries go to the host's log.
    /// </summary>
    internal class ActivityLog : IVsActivityLog
    {
        /// <summary>
        /// Every entry becomes an info line, whatever actType says (error, warning or information).
        /// The type does not appear in the text.
        /// </summary>
        public int LogEntry(uint actType, string pszSource, string pszDescription)
        {
            Log.Info("activity log: " + pszSource + ": " + pszDescription);
            return VSConstants.S_OK;
        }

        public int LogEntryGuid(uint actType, string pszSource, string pszDescription, Guid guid) => throw new NotImplementedException();
        public int LogEntryHr(uint actType, string pszSource, string pszDescription, int hr) => throw new NotImplementedException();
        public int LogEntryGuidHr(uint actType, string pszSource, string pszDescription, Guid guid, int hr) => throw new NotImplementedException();
        public int LogEntryPath(uint actType, string pszSource, string pszDescription, string pszPath) => throw new NotImplementedException();
        public int LogEntryGuidPath(uint actType, string pszSource, string pszDescription, Guid guid, string pszPath) => throw new NotImplementedException();
        public int LogEntryHrPath(uint actType, string pszSource, string pszDescription, int hr, string pszPath) => throw new NotImplementedException();
        public int LogEntryGuidHrPath(uint actType, string pszSource, string pszDescription, Guid guid, int hr, string pszPath) => throw new NotImplementedException();
    }

    /// <summary>
    /// SVsTaskSchedulerService: the joinable task context of the UI thread, which the framework's
    /// ThreadHelper and its tool window collection use.
    /// </summary>
    internal class TaskSchedulerService : IVsTaskSchedulerService, IVsTaskSchedulerService2
    {
        /// <summary>
        /// The parameterless JoinableTaskContext takes the thread and SynchronizationContext
        /// current at construction as its main thread. This service must therefore be created on
        /// the UI thread.
        /// </summary>
        private readonly Microsoft.VisualStudio.Threading.JoinableTaskContext mContext = new Microsoft.VisualStudio.Threading.JoinableTaskContext();

        /// <summary>
        /// Always the same context object, so every reader shares one main-thread scheduler.
        /// </summary>
        public object GetAsyncTaskContext() => mContext;

        public object GetTaskScheduler(uint context) => throw new NotImplementedException();
        public IVsTask CreateTask(uint context, IVsTaskBody pTaskBody) => throw new NotImplementedException();
        public IVsTask CreateTaskEx(uint context, uint options, IVsTaskBody pTaskBody, object pAsyncState) => throw new NotImplementedException();
        public IVsTask ContinueWhenAllCompleted(uint context, uint dwTasks, IVsTask[] pDependentTasks, IVsTaskBody pTaskBody) => throw new NotImplementedException();
        public IVsTask ContinueWhenAllCompletedEx(uint context, uint dwTasks, IVsTask[] pDependentTasks, uint options, IVsTaskBody pTaskBody, object pAsyncState) => throw new NotImplementedException();
        public IVsTaskCompletionSource CreateTaskCompletionSource() => throw new NotImplementedException();
        public IVsTaskCompletionSource CreateTaskCompletionSourceEx(uint options, object AsyncState) => throw new NotImplementedException();
    }

    /// <summary>
    /// SVsUIShell: tool windows in forms of their own, message boxes, the dialog owner.
    /// </summary>
    internal class VsUIShell : IVsUIShell
    {
        /// <summary>
        /// The shell's own provider. A tool window is sited with it when CreateToolWindow gets no
        /// provider of its own.
        /// </summary>
        private readonly IOleServiceProvider mSite;

        public VsUIShell(IOleServiceProvider Site)
        {
            mSite = Site;
        }

        /// <summary>
        /// Only the pane, caption and provider are used. Flags, window id, persistence slot and
        /// default position are not read, so each call makes a new frame, even for a slot already
        /// created. No form exists until the frame's Show.
        /// </summary>
        public int CreateToolWindow(uint grfCTW, uint dwToolWindowId, object punkTool, ref Guid rclsidTool, ref Guid rguidPersistenceSlot, ref Guid rguidAutoActivate, IOleServiceProvider psp, string pszCaption, int[] pfDefaultPosition, out IVsWindowFrame ppWindowFrame)
        {
            Log.Info("tool window created: " + pszCaption);
            // The caller's provider takes precedence. The frame keeps it and passes it to the
            // pane's SetSite on first show.
            ppWindowFrame = new WindowFrame(punkTool, pszCaption, psp ?? mSite);
            return VSConstants.S_OK;
        }

        /// <summary>
        /// Shows a modal WinForms message box owned by the main form. Default button, help file,
        /// context id and fSysAlert are not read.
        /// </summary>
        public int ShowMessageBox(uint dwCompRole, ref Guid rclsidComp, string pszTitle, string pszText, string pszHelpFile, uint dwHelpContextID, OLEMSGBUTTON msgbtn, OLEMSGDEFBUTTON msgdefbtn, OLEMSGICON msgicon, int fSysAlert, out int pnResult)
        {
            Log.Info("message box: " + pszTitle + ": " + pszText);
            MessageBoxButtons buttons;
            // Button sets with no case here, such as abort/retry/ignore or retry/cancel, fall back
            // to a single OK button.
            switch (msgbtn)
            {
                case OLEMSGBUTTON.OLEMSGBUTTON_OKCANCEL: buttons = MessageBoxButtons.OKCancel; break;
                case OLEMSGBUTTON.OLEMSGBUTTON_YESNO: buttons = MessageBoxButtons.YesNo; break;
                case OLEMSGBUTTON.OLEMSGBUTTON_YESNOCANCEL: buttons = MessageBoxButtons.YesNoCancel; break;
                default: buttons = MessageBoxButtons.OK; break;
            }
            // Both information and no-icon requests map to the Information icon. Only critical,
            // warning and query get their own.
            MessageBoxIcon icon = msgicon == OLEMSGICON.OLEMSGICON_CRITICAL ? MessageBoxIcon.Error
                : msgicon == OLEMSGICON.OLEMSGICON_WARNING ? MessageBoxIcon.Warning
                : msgicon == OLEMSGICON.OLEMSGICON_QUERY ? MessageBoxIcon.Question : MessageBoxIcon.Information;
            // DialogResult and the IDOK... answers share their values (OK = 1 ... No = 7).
            pnResult = (int)MessageBox.Show(MainForm.Instance, pszText, pszTitle, buttons, icon);
            // Casting the stored int back to DialogResult makes the log show a name such as Yes
            // instead of a number.
            Log.Info("message box answered: " + (DialogResult)pnResult);
            return VSConstants.S_OK;
        }

        public int GetDialogOwnerHwnd(out IntPtr phwnd)
        {
            // Zero when the main form does not exist yet. Dialogs shown then have no owner window.
            phwnd = MainForm.Instance != null ? MainForm.Instance.Handle : IntPtr.Zero;
            return VSConstants.S_OK;
        }

        /// <summary>
        /// Modeless state is not tracked. The call always succeeds and changes nothing.
        /// </summary>
        public int EnableModeless(int fEnable) => VSConstants.S_OK;
        public int SetWaitCursor()
        {
            // Cursor.Current lasts only until WinForms next sets the cursor, for example on mouse
            // movement. Nothing here restores it.
            Cursor.Current = Cursors.WaitCursor;
            return VSConstants.S_OK;
        }

        /// <summary>
        /// There is no command UI to refresh, so both immediate and deferred requests just succeed.
        /// </summary>
        public int UpdateCommandUI(int fImmediateUpdate) => VSConstants.S_OK;

        public int GetToolWindowEnum(out IEnumWindowFrames ppenum) => throw new NotImplementedException();
        public int GetDocumentWindowEnum(out IEnumWindowFrames ppenum) => throw new NotImplementedException();
        public int FindToolWindow(uint grfFTW, ref Guid rguidPersistenceSlot, out IVsWindowFrame ppWindowFrame) => throw new NotImplementedException();
        public int CreateDocumentWindow(uint grfCDW, string pszMkDocument, IVsUIHierarchy pUIH, uint itemid, IntPtr punkDocView, IntPtr punkDocData, ref Guid rguidEditorType, string pszPhysicalView, ref Guid rguidCmdUI, IOleServiceProvider psp, string pszOwnerCaption, string pszEditorCaption, int[] pfDefaultPosition, out IVsWindowFrame ppWindowFrame) => throw new NotImplementedException();
        /// <summary>
        /// Only the description is logged. The HRESULT, help keyword and source are dropped, and
        /// nothing is kept for GetErrorInfo or ReportErrorInfo.
        /// </summary>
        public int SetErrorInfo(int hr, string pszDescription, uint dwReserved, string pszHelpKeyword, string pszSource)
        {
            Log.Info("error info: " + pszDescription);
            return VSConstants.S_OK;
        }

        public int ReportErrorInfo(int hr) => throw new NotImplementedException();
        public int SaveDocDataToFile(VSSAVEFLAGS grfSave, object pPersistFile, string pszUntitledPath, out string pbstrDocumentNew, out int pfCanceled) => throw new NotImplementedException();
        public int SetupToolbar(IntPtr hwnd, IVsToolWindowToolbar ptwt, out IVsToolWindowToolbarHost pptwth) => throw new NotImplementedException();
        public int SetForegroundWindow() => throw new NotImplementedException();
        public int TranslateAcceleratorAsACmd(MSG[] pMsg) => throw new NotImplementedException();
        public int UpdateDocDataIsDirtyFeedback(uint docCookie, int fDirty) => throw new NotImplementedException();
        public int RefreshPropertyBrowser(int dispid) => throw new NotImplementedException();
        public int PostExecCommand(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, ref object pvaIn) => throw new NotImplementedException();
        public int ShowContextMenu(uint dwCompRole, ref Guid rclsidActive, int nMenuId, POINTS[] pos, IOleCommandTarget pCmdTrgtActive) => throw new NotImplementedException();
        public int SetMRUComboText(ref Guid pguidCmdGroup, uint dwCmdID, string lpszText, int fAddToList) => throw new NotImplementedException();
        public int SetToolbarVisibleInFullScreen(Guid[] pguidCmdGroup, uint dwToolbarId, int fVisibleInFullScreen) => throw new NotImplementedException();
        public int FindToolWindowEx(uint grfFTW, ref Guid rguidPersistenceSlot, uint dwToolWinId, out IVsWindowFrame ppWindowFrame) => throw new NotImplementedException();
        public int GetAppName(out string pbstrAppName) => throw new NotImplementedException();
        public int GetVSSysColor(VSSYSCOLOR dwSysColIndex, out uint pdwRGBval) => throw new NotImplementedException();
        public int SetMRUComboTextW(Guid[] pguidCmdGroup, uint dwCmdID, string pwszText, int fAddToList) => throw new NotImplementedException();
        public int PostSetFocusMenuCommand(ref Guid pguidCmdGroup, uint nCmdID) => throw new NotImplementedException();
        public int GetCurrentBFNavigationItem(out IVsWindowFrame ppWindowFrame, out string pbstrData, out object ppunk) => throw new NotImplementedException();
        public int AddNewBFNavigationItem(IVsWindowFrame pWindowFrame, string bstrData, object punk, int fReplaceCurrent) => throw new NotImplementedException();
        public int OnModeChange(DBGMODE dbgmodeNew) => throw new NotImplementedException();
        public int GetErrorInfo(out string pbstrErrText) => throw new NotImplementedException();
        public int GetOpenFileNameViaDlg(VSOPENFILENAMEW[] pOpenFileName) => throw new NotImplementedException();
        public int GetSaveFileNameViaDlg(VSSAVEFILENAMEW[] pSaveFileName) => throw new NotImplementedException();
        public int GetDirectoryViaBrowseDlg(VSBROWSEINFOW[] pBrowse) => throw new NotImplementedException();
        public int CenterDialogOnWindow(IntPtr hwndDialog, IntPtr hwndParent) => throw new NotImplementedException();
        public int GetPreviousBFNavigationItem(out IVsWindowFrame ppWindowFrame, out string pbstrData, out object ppunk) => throw new NotImplementedException();
        public int GetNextBFNavigationItem(out IVsWindowFrame ppWindowFrame, out string pbstrData, out object ppunk) => throw new NotImplementedException();
        public int GetURLViaDlg(string pszDlgTitle, string pszStaticLabel, string pszHelpTopic, out string pbstrURL) => throw new NotImplementedException();
        public int RemoveAdjacentBFNavigationItem(RemoveBFDirection rdDir) => throw new NotImplementedException();
        public int RemoveCurrentNavigationDupes(RemoveBFDirection rdDir) => throw new NotImplementedException();
    }

    /// <summary>
    /// SVsRegisterEditors: keeps the package's editor factories, which ItemOperations.OpenFile asks
    /// for an editor by the file extensions that the package's ProvideEditorExtension attributes name.
    /// </summary>
    internal class RegisterEditors : IVsRegisterEditors
    {
        /// <summary>
        /// A list rather than a dictionary, so registering the same editor GUID twice keeps both
        /// entries. Find returns the earlier one.
        /// </summary>
        private readonly List<KeyValuePair<Guid, IVsEditorFactory>> mFactories = new List<KeyValuePair<Guid, IVsEditorFactory>>();

        public int RegisterEditor(ref Guid rguidEditor, IVsEditorFactory pVsPF, out uint pdwCookie)
        {
            // pVsPF.GetType() is called before the add, so a null factory throws here and is never
            // stored.
            Log.Info("editor factory registered: " + pVsPF.GetType().FullName + " " + rguidEditor.ToString("B"));
            mFactories.Add(new KeyValuePair<Guid, IVsEditorFactory>(rguidEditor, pVsPF));
            // The cookie is the 1-based position of the new entry: the first registration gets 1,
            // the second 2.
            pdwCookie = (uint)mFactories.Count;
            return VSConstants.S_OK;
        }

        /// <summary>
        /// The factory stays in the list, so Find still returns it after this call.
        /// </summary>
        public int UnregisterEditor(uint dwCookie) => VSConstants.S_OK;

        public IVsEditorFactory Find(Guid EditorGuid)
        {
            // Returns null when no factory was registered under EditorGuid. ItemOperations callers
            // must handle that case.
            return mFactories.Where(Pair => Pair.Key == EditorGuid).Select(Pair => Pair.Value).FirstOrDefault();
        }
    }

    /// <summary>
    /// A tool window or document window: a form that hosts the pane's WinForms control.
    /// </summary>
    internal class WindowFrame : IVsWindowFrame, IVsWindowFrame2
    {
        #region Fields

        /// <summary>
        /// The pane object exactly as CreateToolWindow received it. Its kind decides how
        /// PaneControl finds the control and what OnClosed tells it.
        /// </summary>
        private readonly object mPane;
        private readonly IOleServiceProvider mSite;
        /// <summary>
        /// The frame's property bag, keyed by __VSFPROPID value. The constructor seeds caption and
        /// DocView; any id set later is returned as stored.
        /// </summary>
        private readonly Dictionary<int, object> mProperties = new Dictionary<int, object>();
        /// <summary>
        /// Notification sinks keyed by the cookie Advise returned. Notify reads from here.
        /// </summary>
        private readonly Dictionary<uint, IVsWindowFrameNotify> mListeners = new Dictionary<uint, IVsWindowFrameNotify>();
        /// <summary>
        /// Built lazily by Show and rebuilt when the previous form has been disposed, which closing
        /// a modeless form does.
        /// </summary>
        private Form mForm;
        /// <summary>
        /// Ensures the pane's SetSite runs only once, even though the form can be rebuilt after
        /// every close.
        /// </summary>
        private bool mSited;

        #endregion

        public WindowFrame(object Pane, string Caption, IOleServiceProvider Site)
        {
            mPane = Pane;
            mSite = Site;
            // Both seeded properties are readable through GetProperty before the frame is ever
            // shown.
            mProperties[(int)__VSFPROPID.VSFPROPID_Caption] = Caption;
            mProperties[(int)__VSFPROPID.VSFPROPID_DocView] = Pane;
        }

        /// <summary>
        /// Raised last in OnClosed, after listeners, the pane and any document data have been told.
        /// </summary>
        public event EventHandler Closed;

        public string Caption
        {
            // An as-cast, so a caption property set to a non-string reads as null here and in the
            // form title.
            get { return mProperties[(int)__VSFPROPID.VSFPROPID_Caption] as string; }
        }

        public object Pane => mPane;
        public Form Form => mForm;

        /// <summary>
        /// Builds the form only on first show or after a close. Later calls reuse it and only show
        /// and activate it again.
        /// </summary>
        public int Show()
        {
            // A closed modeless form is disposed, so this check is what makes Show after a close
            // create a fresh form.
            if (mForm == null || mForm.IsDisposed)
            {
                // Called before the form exists, so the pane is sited before its control is placed
                // in a window.
                Control control = PaneControl();
                // Every frame opens at 700 by 500 pixels, centred on the screen. No saved position
                // is used.
                mForm = new Form { Text = Caption, Size = new Size(700, 500), StartPosition = FormStartPosition.CenterScreen };
                // A pane with no WinForms control still gets a form, which simply shows empty.
                if (control != null)
                {
                    control.Dock = DockStyle.Fill;
                    mForm.Controls.Add(control);
                }
                // Both the user's close box and CloseFrame end up in OnClosed through this
                // handler, so the closing steps live in one place.
                mForm.FormClosed += (sender, e) => OnClosed();
            }
            // Owned by the main form, so the window stays above it. With no main form yet, the
            // owner is null and the form is unowned.
            mForm.Show(MainForm.Instance);
            // Activate brings an already visible form to the front when Show is called again.
            mForm.Activate();
            Log.Info("window shown: " + Caption);
            // Listeners get WinShown on every call, including repeat shows of a visible window.
            Notify(__FRAMESHOW.FRAMESHOW_WinShown);
            return VSConstants.S_OK;
        }

        /// <summary>
        /// Delegates to Show, so this also activates the window.
        /// </summary>
        public int ShowNoActivate() => Show();

        public int Hide()
        {
            // Hides but keeps the form. No listener is told, and the next Show reuses it.
            if (mForm != null)
            {
                mForm.Hide();
            }
            return VSConstants.S_OK;
        }

        /// <summary>
        /// S_FALSE before the first Show and after Hide. A closed, disposed form also reports not
        /// visible.
        /// </summary>
        public int IsVisible() => mForm != null && mForm.Visible ? VSConstants.S_OK : VSConstants.S_FALSE;

        public int IsOnScreen(out int pfOnScreen)
        {
            // On screen is treated the same as visible. There is no separate check for being
            // covered or off the desktop.
            pfOnScreen = IsVisible() == VSConstants.S_OK ? 1 : 0;
            return VSConstants.S_OK;
        }

        /// <summary>
        /// The save options are not read. Exactly one OnClosed runs per call, either through the
        /// form's FormClosed handler or directly.
        /// </summary>
        public int CloseFrame(uint grfSaveOptions)
        {
            if (mForm != null && !mForm.IsDisposed)
            {
                mForm.Close();
            }
            else
            {
                // A frame never shown, or already closed, still runs OnClosed, so listeners and
                // the pane get the close notice. A second CloseFrame notifies them again.
                OnClosed();
            }
            return VSConstants.S_OK;
        }

        public int GetProperty(int propid, out object pvar)
        {
            // TryGetValue leaves pvar null for an unknown id, and E_NOTIMPL reports it.
            return mProperties.TryGetValue(propid, out pvar) ? VSConstants.S_OK : VSConstants.E_NOTIMPL;
        }

        public int SetProperty(int propid, object var)
        {
            // Any id is stored, including ones the frame never reads. Only the caption has a
            // visible effect.
            mProperties[propid] = var;
            if (propid == (int)__VSFPROPID.VSFPROPID_Caption && mForm != null)
            {
                // A caption change also retitles a form that is already built. An unbuilt form
                // picks it up from Caption at its next Show.
                mForm.Text = var as string;
            }
            return VSConstants.S_OK;
        }

        public int GetGuidProperty(int propid, out Guid pguid)
        {
            // GUID properties are not kept. Reads always fail with an empty GUID.
            pguid = Guid.Empty;
            return VSConstants.E_NOTIMPL;
        }

        /// <summary>
        /// Accepted and dropped, so a later GetGuidProperty still fails.
        /// </summary>
        public int SetGuidProperty(int propid, ref Guid rguid) => VSConstants.S_OK;

        public int Advise(IVsWindowFrameNotify pNotify, out uint pdwCookie)
        {
            // Cookies count up from the current number of listeners: the first Advise gets 1, the
            // second 2.
            pdwCookie = (uint)mListeners.Count + 1;
            mListeners[pdwCookie] = pNotify;
            return VSConstants.S_OK;
        }

        public int Unadvise(uint dwCookie)
        {
            // An unknown cookie is ignored.
            mListeners.Remove(dwCookie);
            return VSConstants.S_OK;
        }

        public int ActivateOwnerDockedWindow() => throw new NotImplementedException();
        public int SetFramePos(VSSETFRAMEPOS dwSFP, ref Guid rguidRelativeTo, int x, int y, int cx, int cy) => throw new NotImplementedException();
        public int GetFramePos(VSSETFRAMEPOS[] pdwSFP, out Guid pguidRelativeTo, out int px, out int py, out int pcx, out int pcy) => throw new NotImplementedException();
        public int QueryViewInterface(ref Guid riid, out IntPtr ppv) => throw new NotImplementedException();

        /// <summary>
        /// Sites the pane as the shell does before it is shown, and takes the control it hosts: the
        /// pane's Window for WinForms panes.
        /// </summary>
        private Control PaneControl()
        {
            // Only an IVsWindowPane is sited. A pane that is just a control skips straight to the
            // control lookup.
            IVsWindowPane windowPane = mPane as IVsWindowPane;
            if (windowPane != null && !mSited)
            {
                mSited = true;
                // Uses the provider chosen when the frame was created: the caller's, or the
                // shell's own.
                windowPane.SetSite(mSite);
            }
            WindowPane pane = mPane as WindowPane;
            // A managed WindowPane hands over its Window. Any other pane is tried as an
            // IWin32Window itself. The result is null when that window is not a WinForms Control.
            return (pane != null ? pane.Window : mPane as IWin32Window) as Control;
        }

        private void Notify(__FRAMESHOW Show)
        {
            // Iterates over a copy, so a listener that calls Unadvise from OnShow does not break
            // the loop.
            foreach (IVsWindowFrameNotify listener in mListeners.Values.ToList())
            {
                listener.OnShow((int)Show);
            }
        }

        private void OnClosed()
        {
            // Runs for every close path. The order is log, listeners, pane, document data, then
            // the Closed event.
            Log.Info("window closed: " + Caption);
            // Listeners hear of the close before the pane does.
            Notify(__FRAMESHOW.FRAMESHOW_WinClosed);
            IVsWindowFrameNotify3 notify = mPane as IVsWindowFrameNotify3;
            if (notify != null)
            {
                // The pane gets zero save options, since nothing here offers to save.
                notify.OnClose(0);
            }
            (mPane as IVsPersistDocData)?.Close();
            // Closed comes last, so handlers see a frame whose pane and document data have already
            // been closed.
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }
}
