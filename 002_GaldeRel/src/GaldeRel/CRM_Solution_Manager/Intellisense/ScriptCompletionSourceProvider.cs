/*
 * MEF-exported editor parts that wire CRM script completion into JavaScript and TypeScript
 * editors. When an editable view is created and the license check passes, the listener records
 * which IVsTextView adapter belongs to the WPF view. It then attaches one
 * ScriptCompletionCommandHandler to that view through its property bag. The static
 * GetDocumentFilePath methods use that record to resolve a view's file path and cache the path for
 * each adapter. The provider creates a ScriptCompletionSource for each buffer it is asked about,
 * passing itself and the navigator service.
 */
using GaldeRel.CRM_Solution_Manager.Helpers;
using Microsoft.VisualStudio.Editor;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Operations;
using Microsoft.VisualStudio.Shell;
using System;
using Microsoft.VisualStudio.Language.Intellisense;
using System.Collections.Generic;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Adornments;
using Microsoft.VisualStudio.Utilities;
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.TextManager.Interop;

namespace GaldeRel.CRM_Solution_Manager.Intellisense
{
    [Export(typeof(IVsTextViewCreationListener))]
    [Name("CRM Script Creation Listener")]
    [ContentType("javascript")]
    [ContentType("typescript")]
    [TextViewRole(PredefinedTextViewRoles.Editable)]
    internal class ScriptTextViewCreationListener : IVsTextViewCreationListener
    {
        /// <summary>
        /// These static maps are shared by every listener instance. Entries are only ever added,
        /// never removed, in this class.
        /// </summary>
        private static Dictionary<ITextView, IVsTextView> mIVSTextView = new Dictionary<ITextView, IVsTextView>();
        private static Dictionary<IVsTextView, string> mDocumentFilePaths = new Dictionary<IVsTextView, string>();

        [Import]
        internal IVsEditorAdaptersFactoryService AdapterService = null;

        [Import]
        internal ITextStructureNavigatorSelectorService NavigatorService { get; set; }

        [Import]
        internal SVsServiceProvider ServiceProvider { get; set; }

        [Import]
        internal ICompletionBroker CompletionBroker { get; set; }

        public void VsTextViewCreated(IVsTextView textViewAdapter)
        {
            // If the license check fails, nothing is attached, and the view gets no CRM completion
            // handler.
            if (CRM_Solution_ManagerPackage.IsValidLicense(false))
            {
                IWpfTextView View = AdapterService.GetWpfTextView(textViewAdapter);
                // An adapter may have no WPF view; such views are skipped and never recorded.
                if (View == null)
                    return;

                // The ContainsKey guard stops Dictionary.Add from throwing when the same view is
                // reported again.
                if (!mIVSTextView.ContainsKey(View)) mIVSTextView.Add(View, textViewAdapter);

                Func<ScriptCompletionCommandHandler> createCommandHandler = delegate ()
                {
                    return new ScriptCompletionCommandHandler(
                        CompletionBroker,
                        textViewAdapter,                        
                        NavigatorService.GetTextStructureNavigator(View.TextBuffer),
                        View);                        
                };

                // The property is keyed by the handler's type, so each view holds at most one
                // handler. The factory runs only when the view has no handler yet.
                View.Properties.GetOrCreateSingletonProperty(createCommandHandler);                
            }
        }

        public static string GetDocumentFilePath(ITextView TextView)
        {
            // Views that never went through VsTextViewCreated resolve to an empty string.
            if (mIVSTextView.ContainsKey(TextView))
            {
                IVsTextView ViewTemp = mIVSTextView[TextView];
                return GetDocumentFilePath(ViewTemp);                
            }

            return string.Empty;
        }

        public static string GetDocumentFilePath(IVsTextView TextView)
        {
            // First cache the document view
            if (!mDocumentFilePaths.ContainsKey(TextView))
            {
                EnvDTE.ProjectItem ItemTemp = VisualStudioHelper.FindProjectItem(TextView);
                // A failed lookup is not cached, so a later call tries again. A found path is
                // cached and is returned from then on, even if the file moves.
                if (ItemTemp != null)
                {
                    mDocumentFilePaths.Add(TextView, VisualStudioHelper.GetFilePath(ItemTemp));
                }
                else
                {
                    return string.Empty;
                }
            }

            return mDocumentFilePaths[TextView];
        }
    }

    [Export(typeof(ICompletionSourceProvider))]
    [ContentType("javascript")]
    [ContentType("typescript")]
    [Name("CRM Script Completion Source Provider")]
    internal class ScriptCompletionSourceProvider : ICompletionSourceProvider
    {
        [Import]
        internal ITextStructureNavigatorSelectorService NavigatorService { get; set; }

        /// <summary>
        /// A new completion source is built on every call.
        /// </summary>
        public ICompletionSource TryCreateCompletionSource(ITextBuffer textBuffer)
        {
            return new ScriptCompletionSource(this, textBuffer, NavigatorService);
        }
    }
}
