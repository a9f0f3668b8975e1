/*
 * Shows a fixed-size upgrade notice whose links open web pages and whose Close button returns OK.
 * The designer starts the form at zero opacity, so the Shown handler fades it in once.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VisualEffects;
using VisualEffects.Animations.Effects;
using VisualEffects.Easing;

namespace GaldeRel.CRM_Solution_Manager.Forms
{
    public partial class frmUpgradeToV3 : XtraForm
    {
        /// <summary>
        /// Makes the fade run only on the first Shown event.
        /// </summary>
        private bool HasFadedIn;
        public frmUpgradeToV3()
        {
            InitializeComponent();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // The designer hides the control box, so this button is how the dialog gets dismissed.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void frmUpgradeToV3_Shown(object sender, EventArgs e)
        {
            if (!HasFadedIn)
            {
                HasFadedIn = true;
                // Without this the form stays at the designer's zero opacity and is never seen.
                Animator.Animate(this, new FormFadeEffect(), EasingFunctions.SineEaseIn, 100, 500);
            }
        }

        private void hyperlinkLabelControl1_Click(object sender, EventArgs e)
        {
            Process.Start("http://upgrade-info.example/VersionHistory.aspx");
        }

        private void hyperlinkLabelControlUpgradeOptions_Click(object sender, EventArgs e)
        {
            Process.Start("http://upgrade-info.example/Purchase.aspx");
        }
    }
}
