using System;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Microsoft.Win32;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace GaldeRel.CRM_Solution_Manager
{
    /// <summary>
    /// Creates an instance of the sitemap editor
    /// </summary>
    [Guid(GuidList.guidCRM_Solution_ManagerSitemapEditorFactoryString)]
    public sealed class SitemapEditorFactory : IVsEditorFactory, IDisposable
    {
        #region Fields

        private CRM_Solution_ManagerPackage editorPackage;
        private ServiceProvider vsServiceProvider;

        #endregion

        #region Constructor, Destructor

        public SitemapEditorFactory(CRM_Solution_ManagerPackage package)
        {
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Entering {0} constructor", ToString()));
            this.editorPackage = package;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // dispose the serviceprovider
            if (this.vsServiceProvider != null)
            {
                // Dispose is a no-op when SetSite was never called.
                vsServiceProvider.Dispose();
            }
        }

        #endregion

        #region IVsEditorFactory Members

        public int SetSite(Microsoft.VisualStudio.OLE.Interop.IServiceProvider psp)
        {
            // Each call wraps a new provider and replaces the previous one without disposing it;
            // only the last one is released in Dispose.
            vsServiceProvider = new ServiceProvider(psp);
            return VSConstants.S_OK;
        }

        public object GetService(Type serviceType)
        {
            // Throws NullReferenceException if called before SetSite has supplied a provider.
            return this.vsServiceProvider.GetService(serviceType);
        }

        /// <summary>
        /// Maps the logical view to a physical view.
        /// </summary>
        public int MapLogicalView(ref Guid rguidLogicalView, out string pbstrPhysicalView)
        {
            pbstrPhysicalView = null;		// initialize out parameter

            // we support only a physical view
            if (VSConstants.LOGVIEWID_Primary == rguidLogicalView)		// primary view uses NULL as pbstrPhysicalView
            {
                return VSConstants.S_OK;
            }

            return VSConstants.E_NOTIMPL;
        }

        /// <summary>
        /// Close the IVsEditorFactory instance. If Microsoft.VisualStudio.Shell.ServiceProvider was used in SetSite,
        /// it will be sited to null at this time.
        /// </summary>
        public int Close()
        {
            return VSConstants.S_OK;
        }

        /// <summary>
        /// Creates the editor instance. One instance per invocation
        /// </summary>
        /// <param name="grfCreateDoc">Flags for CreateDocument</param>
        /// <param name="pszMkDocument">Path to MK document</param>
        /// <param name="pvHier">The pvHier.</param>
        /// <param name="itemid">The itemid.</param>
        /// <param name="punkDocDataExisting">Interface to the existing doc data if being open</param>
        /// <param name="ppunkDocView">Out param. Created Pane</param>
        /// <param name="ppunkDocData">Out param. Created doc data</param>
        /// <param name="pbstrEditorCaption">Out param. Caption shown on the editor</param>
        /// <param name="pguidCmdUI">Out Param.</param>
        /// <param name="pgrfCDW">Out param</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public int CreateEditorInstance(uint grfCreateDoc, string pszMkDocument,
            string pszPhysicalView, IVsHierarchy pvHier, uint itemid, IntPtr punkDocDataExisting,
            out IntPtr ppunkDocView, out IntPtr ppunkDocData, out string pbstrEditorCaption,
            out Guid pguidCmdUI, out int pgrfCDW)
        {
            Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "Entering {0} CreateEditorInstace()", ToString()));

            // Initialize out parameters
            ppunkDocView = IntPtr.Zero;
            ppunkDocData = IntPtr.Zero;
            pguidCmdUI = GuidList.guidCRM_Solution_ManagerSitemapEditorFactory;
            pgrfCDW = 0;
            pbstrEditorCaption = null;

            // Validate inputs
            if ((grfCreateDoc & (VSConstants.CEF_OPENFILE | VSConstants.CEF_SILENT)) == 0)
            {
                return VSConstants.E_INVALIDARG;
            }
            // Reusing doc data already open in another editor is refused, so the shell will not
            // share a buffer with this editor.
            if (punkDocDataExisting != IntPtr.Zero)
            {
                return VSConstants.VS_E_INCOMPATIBLEDOCDATA;
            }

            // The same pane object serves as both document view and document data, so each open
            // gets its own instance.
            SitemapEditorPane pane = new SitemapEditorPane(this.editorPackage);
            // Each GetIUnknownForObject call adds a COM reference that the shell takes over and
            // releases.
            ppunkDocView = Marshal.GetIUnknownForObject(pane);
            ppunkDocData = Marshal.GetIUnknownForObject(pane);
            // An empty caption adds nothing after the file name shown on the tab.
            pbstrEditorCaption = "";    //leave the caption empty

            return VSConstants.S_OK;
        }

        #endregion
    }
}
