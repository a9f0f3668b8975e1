/*
 * Shows the saved backup revisions of one linked file and previews the selected revision. The
 * constructor picks which tabs show for the file type and, for text types, installs a syntax
 * highlighter. Load finds or creates the backup file, reads its notes, turns each note's file name
 * into a date, binds the rows to the tree list and focuses the top row. A focus change fetches
 * that note's body the first time it is viewed, caches it on the row, and renders it as a picture,
 * a browser page and/or plain text. The dialog closes with OK for revert, Yes for Save As (with
 * SaveAsName set) or Cancel.
 */
namespace CRM_Solution_Manager.Forms
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraRichEdit.API.Native;
    using Microsoft.Xrm.Sdk;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using GaldeRel.Crm.Common2011;
    using GaldeRel.CRM_Solution_Manager;
    using GaldeRel.CRM_Solution_Manager.Helpers;
    using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
    using BitFactory.Logging;
    using CRM_Solution_Manager_Common.ProxyClasses;

    public partial class frmPreviousVersions : XtraForm
    {
        /// <summary>
        /// One row of the history list. DatePublished feeds the "Date Published" column through its
        /// FieldName. Content and IsLoaded cache the note body after the first view, and NoteId is
        /// the note to fetch.
        /// </summary>
        internal class HistoryItem
        {
            public DateTime DatePublished { get; set; }
            public string Content { get; set; }
            public bool IsLoaded { get; set; }
            public Guid NoteId { get; set; }
        }

        /// <summary>
        /// Builds the controls; the other constructor chains here so the tab pages exist before it
        /// hides them.
        /// </summary>
        public frmPreviousVersions()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Uses the package-wide logger rather than one owned by the form.
        /// </summary>
        public Logger Logger
        {
            get { return GaldeRel.CRM_Solution_Manager.CRM_Solution_ManagerPackage.Logger; }
        }

        /// <summary>
        /// Sets tab visibility by file type. For JS, the Image and Design tabs are hidden along
        /// with the tab header, leaving only Source. ClassicWebpage keeps Source and Design with
        /// headers. An unknown type throws NotSupportedException, which the catch below only logs,
        /// so the form still opens with all tabs. mService is assigned before the try, so it is set
        /// even then.
        /// </summary>
        public frmPreviousVersions(IOrganizationService Service, FileLinkBase File)
            : this()
        {
            Logger.LogInfo("Revert to previous version dialog opened.");
            mService = Service;

            try
            {
                this.mFile = File;
                switch (mFile.FileType)
                {
                    case eResourceType.Image:
                    case eResourceType.LogoJPG:
                    case eResourceType.LogoPNG:
                    case eResourceType.StaticImage:
                        this.XtraTabPageDesign.PageVisible = false;
                        XtraTabPageSource.PageVisible = false;
                        this.xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
                        break;
                    case eResourceType.ClassicWebpage:
                    case eResourceType.CSS:
                    case eResourceType.CustomScript:
                    case eResourceType.HTML:
                    case eResourceType.JS:
                    case eResourceType.RichText:
                    case eResourceType.WebResourceSet:
                    case eResourceType.XML:
                    case eResourceType.Report:
                    case eResourceType.UserChart:
                    case eResourceType.SystemChart:
                    case eResourceType.XSL:
                        //Get the Syntax Highlight Service
                        RichEditControl.GetService<DevExpress.XtraRichEdit.Services.ISyntaxHighlightService>();
                        // GetService's return value is not used. Any registered highlighter is
                        // removed before the new one is added, so the editor uses the one built
                        // for this file type.
                        SyntaxHighlightService syntaxHighlightService = new SyntaxHighlightService(RichEditControl, mFile.FileType);
                        RichEditControl.RemoveService(typeof(DevExpress.XtraRichEdit.Services.ISyntaxHighlightService));
                        RichEditControl.AddService(typeof(DevExpress.XtraRichEdit.Services.ISyntaxHighlightService), syntaxHighlightService);
                        this.XtraTabPageImage.PageVisible = false;
                        if (mFile.FileType != eResourceType.ClassicWebpage)
                        {
                            this.XtraTabPageDesign.PageVisible = false;
                            xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
                        }
                        break;
                    // Solution types keep only the Image tab, but nothing is ever loaded into it
                    // for them, so PictureEdit shows its "No Preview Available" null text.
                    case eResourceType.DeployedSolution:
                    case eResourceType.ManagedSolution:
                        this.XtraTabPageDesign.PageVisible = false;
                        this.XtraTabPageSource.PageVisible = false;
                        this.xtraTabControl1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// Connection used both to find the backup file and to fetch each note body.
        /// </summary>
        private IOrganizationService mService;

        private void frmPreviousVersions_Load(Object sender, System.EventArgs e)
        {
            try
            {
                Logger.LogInfo("Revert to previous version form loaded for CRM entity: " + mFile.CRMId + "; type: " + mFile.FileType);
                if (mFile != null)
                {
                    // Each revision is a note attached to the backup record.
                    BackupFile backup = mFile.FindOrCreateBackupFile(mService);
                    var backuprevisions = backup.GetNotes_Regarding(mService, "filename");

                    var rows = from NoteTemp in backuprevisions
                               select new HistoryItem
                               {
                                   // A name of the form yyyyMMdd.HHmmss.txt loses ".txt" and the
                                   // rest is parsed exactly. Any other name throws FormatException
                                   // once ToList runs the query; the catch below logs it and the
                                   // list stays unbound.
                                   DatePublished = DateTime.ParseExact(NoteTemp.FileName.Replace(".txt", ""), "yyyyMMdd.HHmmss", null),
                                   NoteId = NoteTemp.Id
                               };
                    // ToList fixes the row objects, so the Content and IsLoaded caching on them
                    // survives; a bound query could yield fresh HistoryItem objects on each
                    // enumeration.
                    TreeListHistoryItems.DataSource = rows.ToList();
                    // ForceInitialize builds the nodes now so visible index 0 exists. The column
                    // sorts descending, so that node is the newest revision.
                    TreeListHistoryItems.ForceInitialize();
                    TreeListHistoryItems.SetFocusedNode(TreeListHistoryItems.GetNodeByVisibleIndex(0));
                }
                // Sets the line-number gutter for the initial zoom.
                UpdatePaddings();
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        /// <summary>
        /// The data row behind the focused node; callers check it for null.
        /// </summary>
        internal HistoryItem SelectedHistoryItem
        {
            get { return ((HistoryItem)TreeListHistoryItems.GetDataRecordByNode(TreeListHistoryItems.FocusedNode)); }
        }

        private void TreeListHistoryItems_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            // The previous preview's stream is released before a new one replaces it.
            DisposeOfMemoryStream();

            var HistoryItem = SelectedHistoryItem;
            if (HistoryItem != null)
            {
                // Only the first view of a row calls the service; later views reuse the cached,
                // prettified content.
                if (!HistoryItem.IsLoaded)
                {
                    var note = mService.RetrieveProxy<Note>(HistoryItem.NoteId, "documentbody");
                    HistoryItem.Content = CRMEntityHelper.GetPrettyContent(mFile.FileType, note.Document);
                    HistoryItem.IsLoaded = true;
                }
                // Empty content only clears the editor text; the picture and browser keep what
                // they showed before.
                if (HistoryItem.Content != null && !String.IsNullOrEmpty(HistoryItem.Content))
                {
                    switch (mFile.FileType)
                    {
                        case eResourceType.DeployedSolution:
                        case eResourceType.ManagedSolution:
                            //nothing to do here
                        break;
                        case eResourceType.Image:
                        case eResourceType.LogoJPG:
                        case eResourceType.LogoPNG:
                        case eResourceType.StaticImage:
                            // Image content is base64. The stream is kept in a field rather than a
                            // using block because Image.FromStream needs its stream open for as
                            // long as the image is used.
                            mMemoryStream = new MemoryStream(Convert.FromBase64String(HistoryItem.Content));
                            PictureEdit.Image = Image.FromStream(mMemoryStream);
                            break;
                        case eResourceType.ClassicWebpage:
                        case eResourceType.CSS:
                        case eResourceType.CustomScript:
                        case eResourceType.HTML:
                        case eResourceType.JS:
                        case eResourceType.RichText:
                            var DecodedContent = Convert.FromBase64String(HistoryItem.Content);
                            mMemoryStream = new MemoryStream(DecodedContent);
                            // The browser and the editor each read their own stream over the
                            // same decoded content.
                            webBrowser1.DocumentStream = mMemoryStream;
                            // This second stream is disposed as soon as LoadDocument returns,
                            // while mMemoryStream stays alive in the field for the browser until
                            // the next selection or closing.
                            using (var editorStream = new MemoryStream(DecodedContent))
                                RichEditControl.Document.LoadDocument(editorStream, DocumentFormat.PlainText);
                            break;
                        case eResourceType.WebResourceSet:
                        case eResourceType.XML:
                        case eResourceType.Report:
                        case eResourceType.UserChart:
                        case eResourceType.SystemChart:
                        case eResourceType.XSL:
                            // These types hold plain text, not base64, so the text is written into
                            // the stream instead of decoded.
                            mMemoryStream = new MemoryStream();
                            using (var writer = new StreamWriter(mMemoryStream))
                            {
                                // Content could possibly contain strings of unsupported Unicode characters, which could fail on loading text stream
                                // This wont cause any issues for XML
                                writer.Write(HistoryItem.Content);
                                writer.Flush();
                                // Rewinds after writing; without this LoadDocument would start at
                                // the end and load nothing. Disposing the writer at the end of the
                                // block also closes mMemoryStream, after the editor has read it.
                                mMemoryStream.Position = 0;
                                RichEditControl.Document.LoadDocument(mMemoryStream, DocumentFormat.PlainText);
                            }
                            break;
                        default:
                            // Types not listed here throw out of the handler.
                            throw new NotSupportedException();
                    }
                }
                else
                    RichEditControl.Document.Text = string.Empty;
            }

            // Restores the cursor set at the start of the handler.
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Releases the last preview's stream when the dialog closes.
        /// </summary>
        private void frmPreviousVersions_FormClosing(object sender, FormClosingEventArgs e)
        {
            DisposeOfMemoryStream();
        }

        /// <summary>
        /// The field is not cleared afterwards, so a later call disposes the same stream again,
        /// which MemoryStream permits.
        /// </summary>
        private void DisposeOfMemoryStream()
        {
            if (mMemoryStream != null)
                mMemoryStream.Dispose();
        }

        /// <summary>
        /// Enables line numbers in every view and colors them with the system highlight color.
        /// </summary>
        private void RichEditControl_InitializeDocument(object sender, EventArgs e)
        {
            RichEditControl.Views.SimpleView.AllowDisplayLineNumbers = true;
            RichEditControl.Views.DraftView.AllowDisplayLineNumbers = true;
            RichEditControl.Views.PrintLayoutView.AllowDisplayLineNumbers = true;
            RichEditControl.Document.CharacterStyles["Line Number"].ForeColor = SystemColors.Highlight;

            //Update document properties
            Document document = RichEditControl.Document;
            // BeginUpdate batches the changes below; the finally always calls EndUpdate, even
            // after a failure.
            document.BeginUpdate();
            try
            {
                document.DefaultCharacterProperties.FontName = "Consolas";
                document.DefaultCharacterProperties.FontSize = 10;
                foreach (Section section in document.Sections)
                {
                    // A 75-inch page keeps long source lines on one line instead of wrapping.
                    section.Page.Width = DevExpress.Office.Utils.Units.InchesToDocumentsF(75);

                    section.LineNumbering.Start = 1;
                    section.LineNumbering.CountBy = 1;
                    // Numbers every line from 1, 50 units from the text, continuing across
                    // sections.
                    section.LineNumbering.Distance = 50;
                    section.LineNumbering.RestartType = LineNumberingRestart.Continuous;
                }
                // Width of four spaces in the default font, used as the tab step.
                SizeF charSize = RichEditControl.MeasureSingleLineString("    ", document.DefaultCharacterProperties);
                //Make uniform tabs and selection tabs
                TabInfoCollection documentParagraphTabs = document.Paragraphs[0].BeginUpdateTabs(true);
                try
                {
                    // Adds 30 tab stops at multiples of that width. If four spaces measure 28, the
                    // stops fall at 28, 56, up to 840. Only the first paragraph gets these stops.
                    for (int i = 1; i <= 30; i++)
                    {
                        TabInfo tab = new TabInfo();
                        tab.Position = i * charSize.Width;
                        documentParagraphTabs.Add(tab);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                }
                finally
                {
                    document.Paragraphs[0].EndUpdateTabs(documentParagraphTabs);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
            finally
            {
                document.EndUpdate();
            }
        }

        /// <summary>
        /// Leaves SaveAsName unset; the caller sees Cancel.
        /// </summary>
        private void SimpleButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void SimpleButtonRevert_Click(object sender, EventArgs e)
        {
            // Only Yes closes the dialog; No or Cancel keep it open on the current selection.
            if (XtraMessageBox.Show("Are you sure you want to overwrite the existing file?" + Environment.NewLine + 
                    "You will lose any changes to the current file.", "Replace existing file",
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // OK tells the caller to revert, as opposed to Yes from Save As.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void RichEditControl_ZoomChanged(object sender, EventArgs e)
        {
            UpdatePaddings();
        }

        /// <summary>
        /// Scales the left gutter with zoom so the line numbers stay clear of the text. At zoom 1.5
        /// the padding is (int)(1.5 * 50) = 75; at 0.8 it is 40.
        /// </summary>
        private void UpdatePaddings()
        {
            RichEditControl.Views.SimpleView.Padding = new Padding((int)(RichEditControl.Views.SimpleView.ZoomFactor * 50), 4, 0, 0);
            RichEditControl.Views.DraftView.Padding = new Padding((int)(RichEditControl.Views.DraftView.ZoomFactor * 50), 4, 0, 0);
        }

        /// <summary>
        /// Set in the constructor and read by every handler that renders or names content.
        /// </summary>
        private FileLinkBase mFile;
        /// <summary>
        /// The preview stream currently in use; each new selection replaces it and it is disposed
        /// on focus change and close.
        /// </summary>
        private MemoryStream mMemoryStream;
        /// <summary>
        /// Set only when Save As completes.
        /// </summary>
        private String mSaveAsName;

        private void SimpleButtonSaveAs_Click(object sender, EventArgs e)
        {
            // If the name dialog returns anything but OK, this form stays open.
            var formSaveAsName = new GaldeRel.CRM_Solution_Manager.Forms.frmSaveAsName(mFile);
            if (formSaveAsName.ShowDialog() == DialogResult.OK)
            {
                this.mSaveAsName = formSaveAsName.SaveAsName;
                // Yes, not OK, so the caller can tell Save As apart from revert.
                this.DialogResult = DialogResult.Yes;
                this.Close();
            }
        }

        /// <summary>
        /// Null unless the dialog closed through Save As.
        /// </summary>
        public string SaveAsName
        {
            get { return mSaveAsName; }
        }
    }
}
