using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using CRM_Solution_Manager_Common;
using GaldeRel.Crm.Common2011.Metadata;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace GaldeRel.CRM_Solution_Manager
{
    /// <summary>
    /// The document of a .crmsitemap file, opened by SitemapEditorFactory: both its view (the SitemapEditor, set
    /// up against the organization the user is logged on to) and its data (the sitemap XML, loaded from and saved
    /// to the file). Every edit in the editor edits the XML, which makes the document dirty until it is saved.
    /// </summary>
    [ComVisible(true)]
    public sealed class SitemapEditorPane : WindowPane, IVsPersistDocData, IPersistFileFormat
    {
        #region Fields

        private const string FileFormat = "Sitemap (*.crmsitemap)\n*.crmsitemap\n";

        private readonly SitemapEditor mEditor;
        private XDocument mDocument;
        private string mFileName;
        private bool mIsDirty;

        #endregion

        #region Constructor

        public SitemapEditorPane(CRM_Solution_ManagerPackage Package)
            : base(Package)
        {
            mEditor = new SitemapEditor();
        }

        #endregion

        #region WindowPane Members

        public override IWin32Window Window
        {
            get { return mEditor; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mEditor.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Document

        /// <summary>
        /// Shows the document in the editor, set up for the organization logged on to. Without a connection or its
        /// metadata the editor stays disabled and empty; the document is still kept and saved as it was loaded.
        /// </summary>
        private void ShowDocument(XDocument Document)
        {
            if (mDocument != null)
            {
                mDocument.Changed -= Document_Changed;
            }
            mDocument = Document;
            mIsDirty = false;

            ConnectionInfo Connection = CRM_Solution_ManagerPackage.ConnectionInfo;
            OrganizationMetadata Metadata = Connection != null ? CRM_Solution_ManagerPackage.CurrentOrganizationMetadata : null;
            mEditor.SetupEditor(Metadata != null ? Connection : null, Metadata, CRM_Solution_ManagerPackage.GetSkinName());
            if (Metadata != null)
            {
                mEditor.Document = mDocument;
            }

            mDocument.Changed += Document_Changed;
        }

        private void Document_Changed(object sender, XObjectChangeEventArgs e)
        {
            mIsDirty = true;
        }

        /// <summary>
        /// Commits the edit under way in the editor, then writes the document.
        /// </summary>
        private void WriteDocument(string FileName)
        {
            if (mEditor.Document != null)
            {
                mEditor.CloseActiveEditors();
                mEditor.EndDataUpdate();
            }
            mDocument.Save(FileName);
        }

        #endregion

        #region IVsPersistDocData Members

        public int GetGuidEditorType(out Guid pClassID)
        {
            return GetClassID(out pClassID);
        }

        public int IsDocDataDirty(out int pfDirty)
        {
            return IsDirty(out pfDirty);
        }

        public int SetUntitledDocPath(string pszDocDataPath)
        {
            return InitNew(0);
        }

        public int LoadDocData(string pszMkDocument)
        {
            return Load(pszMkDocument, 0, 0);
        }

        /// <summary>
        /// Saves to the document's file; Save As and Save Copy As let the shell ask for the file name first.
        /// </summary>
        public int SaveDocData(VSSAVEFLAGS dwSave, out string pbstrMkDocumentNew, out int pfSaveCanceled)
        {
            pbstrMkDocumentNew = null;
            pfSaveCanceled = 0;

            if (dwSave == VSSAVEFLAGS.VSSAVE_Save || dwSave == VSSAVEFLAGS.VSSAVE_SilentSave)
            {
                int Result = Save(mFileName, 1, 0);
                if (ErrorHandler.Succeeded(Result))
                {
                    pbstrMkDocumentNew = mFileName;
                }
                return Result;
            }

            IVsUIShell UIShell = (IVsUIShell)GetService(typeof(SVsUIShell));
            return UIShell.SaveDocDataToFile(dwSave, this, mFileName, out pbstrMkDocumentNew, out pfSaveCanceled);
        }

        public int Close()
        {
            return VSConstants.S_OK;
        }

        public int OnRegisterDocData(uint docCookie, IVsHierarchy pHierNew, uint itemidNew)
        {
            return VSConstants.S_OK;
        }

        public int RenameDocData(uint grfAttribs, IVsHierarchy pHierNew, uint itemidNew, string pszMkDocumentNew)
        {
            mFileName = pszMkDocumentNew;
            return VSConstants.S_OK;
        }

        public int IsDocDataReloadable(out int pfReloadable)
        {
            pfReloadable = 1;
            return VSConstants.S_OK;
        }

        public int ReloadDocData(uint grfFlags)
        {
            return Load(mFileName, 0, 0);
        }

        #endregion

        #region IPersistFileFormat Members

        public int GetClassID(out Guid pClassID)
        {
            pClassID = typeof(SitemapEditorFactory).GUID;
            return VSConstants.S_OK;
        }

        public int IsDirty(out int pfIsDirty)
        {
            pfIsDirty = mIsDirty ? 1 : 0;
            return VSConstants.S_OK;
        }

        /// <summary>
        /// A new document is an empty sitemap.
        /// </summary>
        public int InitNew(uint nFormatIndex)
        {
            ShowDocument(new XDocument(new XElement("SiteMap")));
            return VSConstants.S_OK;
        }

        public int Load(string pszFilename, uint grfMode, int fReadOnly)
        {
            if (string.IsNullOrEmpty(pszFilename))
            {
                return VSConstants.E_INVALIDARG;
            }
            mFileName = pszFilename;
            ShowDocument(XDocument.Load(pszFilename));
            return VSConstants.S_OK;
        }

        /// <summary>
        /// With fRemember set (or no file name), the document takes the file as its own and is no longer dirty;
        /// otherwise a copy is written.
        /// </summary>
        public int Save(string pszFilename, int fRemember, uint nFormatIndex)
        {
            string FileName = string.IsNullOrEmpty(pszFilename) ? mFileName : pszFilename;
            WriteDocument(FileName);
            if (fRemember != 0 || string.IsNullOrEmpty(pszFilename))
            {
                mFileName = FileName;
                mIsDirty = false;
            }
            return VSConstants.S_OK;
        }

        public int SaveCompleted(string pszFilename)
        {
            return VSConstants.S_OK;
        }

        public int GetCurFile(out string ppszFilename, out uint pnFormatIndex)
        {
            ppszFilename = mFileName;
            pnFormatIndex = 0;
            return VSConstants.S_OK;
        }

        public int GetFormatList(out string ppszFormatList)
        {
            ppszFormatList = FileFormat;
            return VSConstants.S_OK;
        }

        #endregion
    }
}
