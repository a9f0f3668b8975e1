using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BitFactory.Logging;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using CRM_Solution_Manager.Helpers;

namespace GaldeRel.CRM_Solution_Manager.ToolWindows
{

    /// <summary>
    /// CRM Solution Manager explorer tool window pane.
    /// </summary>
    [Guid(GuidList.guidCRMSolutionManagerExplorerToolWindowPersistanceString)]
    public class CRMSolutionManagerExplorerToolWindow : ToolWindowPane
    {

        #region Local Variables

        /// <summary>
        /// User Control that handle all tool logic.
        /// </summary>
        private CRMSolutionManagerExplorerControl control;

        #endregion

        #region Constructor

        /// <summary>
        /// Standard constructor for the tool window.
        /// </summary>
        public CRMSolutionManagerExplorerToolWindow() :
            base(null)
        {
            CRM_Solution_ManagerPackage.Logger.LogInfo("CRMSolutionManagerExplorerToolWindow()");

            // Set the window title reading it from the resources.
            this.Caption = Resources.CRMSolutionManagerToolWindowTitle;

            // Set the image that will appear on the tab of the window frame
            this.BitmapResourceID = 301;
            this.BitmapIndex = 1;

            // This is the user control hosted by the tool window; Note that, even if this class implements IDispose, we are not calling it.
            // That is because ToolWindowPane calls Dispose on the object we return from the Window property.
            CRM_Solution_ManagerPackage.Logger.LogInfo("Creating the tool window control");

            // A failure here is logged and swallowed, so control stays null and the Window getter
            // then returns null instead of throwing.
            try
            {
                // The pane never disposes this control itself; the base ToolWindowPane disposes
                // whatever the Window property returns.
                control = new CRMSolutionManagerExplorerControl();
            }
            catch (Exception e)
            {
                // The message goes through LogInfo and the exception follows separately, so both
                // entries must be read together.
                CRM_Solution_ManagerPackage.Logger.LogInfo("Error creating CRMSolutionManagerExplorerControl");
                CRM_Solution_ManagerPackage.Logger.LogException(e);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// This property returns the handle to the user control that should be hosted in the Tool Window.
        /// </summary>
        override public IWin32Window Window
        {
            get
            {
                // The cast succeeds on null, so a failed construction reaches the caller as a null
                // window.
                return (IWin32Window)this.control;
            }
        }

        #endregion
    }
}
