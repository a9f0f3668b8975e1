// Stand-in for DevExpress.XtraEditors.BaseControl and IStyleController: the base of every editor and styled
// control, with its style controller, look and feel, menu manager and super tooltip (shown as a plain tooltip).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// What gives controls a common style (a LayoutControl); styles are not drawn here.
    /// </summary>
    public interface IStyleController
    {
    }

    public class BaseControl : Control, ISupportInitialize
    {
        private static ToolTip mToolTip;
        private SuperToolTip mSuperTip;

        public BaseControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            LookAndFeel = new UserLookAndFeel();
        }

        /// <summary>
        /// Docks the inner controls once the control exists (Mono lays out a plain Control's docked children only
        /// when asked).
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PerformLayout();
        }

        public IStyleController StyleController { get; set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public IDXMenuManager MenuManager { get; set; }

        /// <summary>
        /// Shown as a tooltip while the pointer rests on the control.
        /// </summary>
        public SuperToolTip SuperTip
        {
            get { return mSuperTip; }
            set
            {
                mSuperTip = value;
                HookToolTip(this);
            }
        }

        /// <summary>
        /// Child controls that show the control (a text box inside an editor) show its tooltip as well.
        /// </summary>
        protected void HookToolTip(Control Target)
        {
            Target.MouseEnter -= ShowSuperTip;
            Target.MouseEnter += ShowSuperTip;
        }

        private void ShowSuperTip(object Sender, EventArgs e)
        {
            if (mSuperTip == null)
            {
                return;
            }
            if (mToolTip == null)
            {
                mToolTip = new ToolTip();
            }
            mToolTip.SetToolTip((Control)Sender, mSuperTip.ToString());
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }
    }
}
