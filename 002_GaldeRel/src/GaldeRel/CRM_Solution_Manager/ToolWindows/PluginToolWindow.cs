using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using BitFactory.Logging;

using DevExpress;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using EnvDTE;
using EnvDTE80;

using Microsoft.Win32;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.VisualStudio.CommandBars;

namespace GaldeRel.CRM_Solution_Manager.ToolWindows
{
    /// <summary>
    /// This class implements the tool window exposed by this package and hosts a user control.
    ///
    /// In Visual Studio tool windows are composed of a frame (implemented by the shell) and a pane, 
    /// usually implemented by the package implementer.
    ///
    /// This class derives from the ToolWindowPane class provided from the MPF in order to use its 
    /// implementation of the IVsWindowPane interface.
    /// </summary>
    [Guid(GuidList.guidPluginsToolWindowPersistanceString)]
    public class PluginToolWindow : ToolWindowPane
    {
        private PluginsControl control = null;

        // This is the user control hosted by the tool window; it is exposed to the base class 
        // using the Window property. Note that, even if this class implements IDispose, we are
        // not calling Dispose on this object. This is because ToolWindowPane calls Dispose on 
        // the object returned by the Window property.

        /// <summary>
        /// Standard constructor for the tool window.
        /// </summary>
        public PluginToolWindow() :
            base(null)
        {
            // Set the window title reading it from the resources.
            this.Caption = Resources.CRMPluginsToolWindowTitle;
            // Set the image that will appear on the tab of the window frame
            // when docked with an other window
            // The resource ID correspond to the one defined in the resx file
            // while the Index is the offset in the bitmap strip. Each image in
            // the strip being 16x16.
            this.BitmapResourceID = 301;
            // BitmapIndex selects the second 16x16 image in the strip that resource 301 points to;
            // index 0 is the first.
            this.BitmapIndex = 1;

            // The plug-in view is created with Guid.Empty and is never replaced, so this pane
            // always hosts that one instance.
            this.control = new PluginsControl(Guid.Empty);
        }

        /// <summary>
        /// This property returns the handle to the user control that should
        /// be hosted in the Tool Window.
        /// </summary>
        override public IWin32Window Window
        {
            get
            {
                // The shell hosts this control in the frame and ToolWindowPane disposes it, so the
                // pane keeps no separate cleanup of its own.
                return this.control;
            }
        }
    }
}
