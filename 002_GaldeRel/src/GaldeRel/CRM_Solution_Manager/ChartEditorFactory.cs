using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace GaldeRel.CRM_Solution_Manager
{
	/// <summary>
	/// Represents a factory for creating editors for CRM_Solution_Manager. 
	/// </summary>
	[Guid("D9BDD5B3-EFFB-4F59-B2C2-A301BEFA9980")]
	public sealed class ChartEditorFactory : IVsEditorFactory, IDisposable
	{
		#region Fields
		/// <summary>
		/// Given to every pane this factory creates.
		/// </summary>
		private CRM_Solution_ManagerPackage editorPackage;
        private ServiceProvider vsServiceProvider;
		#endregion

		#region Constructors
        /// <summary>
		/// Initializes a new instance of the <see cref="ChartEditorFactory"/> class.
		/// </summary>
		/// <param name="package">Owner package, not null.</param>
		public ChartEditorFactory(CRM_Solution_ManagerPackage package)
		{
			System.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Entering {0} constructor", this.ToString()));
			this.editorPackage = package;
		}
		#endregion

		#region IVsEditorFactory Members

        public void Dispose()
        {
            if (vsServiceProvider != null)
                vsServiceProvider.Dispose();
        }

        public int SetSite(Microsoft.VisualStudio.OLE.Interop.IServiceProvider psp)
        {
            // Each call creates a new provider; any earlier one is replaced without being
            // disposed.
            vsServiceProvider = new ServiceProvider(psp);
            return VSConstants.S_OK;
        }

        public object GetService(Type serviceType)
        {
            // Throws until SetSite has been called.
            return vsServiceProvider.GetService(serviceType);
        }

        
        public int MapLogicalView(ref Guid rguidLogicalView, out string pbstrPhysicalView)
        {
            pbstrPhysicalView = null;
            // Only the primary logical view is supported, with the default physical view, so
            // pbstrPhysicalView stays null.
            if (VSConstants.LOGVIEWID_Primary == rguidLogicalView)
                return VSConstants.S_OK;

            return VSConstants.E_NOTIMPL;
        }
        public int Close()
        {
            return VSConstants.S_OK;
        }
		/// <summary>
		/// Used by the editor factory to create an editor instance. the environment first determines the 
		/// editor factory with the highest priority for opening the file and then calls 
		/// IVsEditorFactory.CreateEditorInstance. If the environment is unable to instantiate the document data 
		/// in that editor, it will find the editor with the next highest priority and attempt to so that same 
		/// thing.
		/// </summary>
		/// <param name="grfCreateDoc">Flags determining when to create the editor. Typically, one of the 
		/// following:
		///						grfCreateDoc can have one of the following values:
		///                           CTRLINFO_EDITOR_MUST_PRELOAD   0x10000000 this means multi instance of the editor type are not supported
		///                           CTRLINFO_BUY_MUST_PRELOAD      0x20000000</param>
		/// <param name="pszMkDocument">path to the file to be opened</param>
		/// <param name="pszPhysicalView">name of the physical view</param>
		/// <param name="pvHier">pointer to the IVsHierarchy interface</param>
		/// <param name="itemid">Item identifier of this editor instance</param>
		/// <param name="punkDocDataExisting">This parameter is used to determine if a document buffer 
		/// (DocData object) has already been created</param>
		/// <param name="ppunkDocView">Pointer to the IUnknown interface for the DocView object</param>
		/// <param name="ppunkDocData">Pointer to the IUnknown interface for the DocData object </param>
		/// <param name="pbstrEditorCaption">Caption mask to be used by the editor</param>
		/// <param name="pguidCmdUI">the Command UI Guid. Any UI element that is visible in the editor has to use 
		/// this GUID. This is specified in the .vsct file</param>
		/// <param name="pgrfCDW">Flags for CreateDocumentWindow</param>
		/// <returns>in case of success S_OK should be returned</returns>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public int CreateEditorInstance(
						uint grfCreateDoc,
						string pszMkDocument,
						string pszPhysicalView,
						IVsHierarchy pvHier,
						uint itemid,
						System.IntPtr punkDocDataExisting,
						out System.IntPtr ppunkDocView,
						out System.IntPtr ppunkDocData,
						out string pbstrEditorCaption,
						out Guid pguidCmdUI,
						out int pgrfCDW)
		{
			System.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Entering {0} CreateEditorInstace()", this.ToString()));
			// Initialize to null
			ppunkDocView = IntPtr.Zero;
			ppunkDocData = IntPtr.Zero;
			// Command UI for the editor uses the factory's own GUID.
			pguidCmdUI = GuidList.guidCRM_Solution_ManagerChartEditorFactory;
			pgrfCDW = 0;
			pbstrEditorCaption = null;

			// Validate inputs
			if ((grfCreateDoc & (VSConstants.CEF_OPENFILE | VSConstants.CEF_SILENT)) == 0)
			{
				return VSConstants.E_INVALIDARG;
			}
			// The editor cannot share document data with another editor; an existing buffer tells
			// the environment to try another factory.
			if (punkDocDataExisting != IntPtr.Zero)
			{
				return VSConstants.VS_E_INCOMPATIBLEDOCDATA;
			}

			// Create the Document (editor)
			ChartEditorPane newEditor = new ChartEditorPane(this.editorPackage);
			// One pane object serves as both the document view and the document data.
			ppunkDocView = Marshal.GetIUnknownForObject(newEditor);
			ppunkDocData = Marshal.GetIUnknownForObject(newEditor);
			// An empty caption leaves the window title to the environment's default.
			pbstrEditorCaption = "";
			return VSConstants.S_OK;
		}
		#endregion
	}
}
