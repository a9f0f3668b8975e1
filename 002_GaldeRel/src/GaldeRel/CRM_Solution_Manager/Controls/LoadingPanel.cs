using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace GaldeRel.CRM_Solution_Manager.Controls
{
    /// <summary>
    /// A "Loading..." overlay laid over a control from its creation until it is disposed.
    /// </summary>
    public class LoadingPanel : IDisposable
    {
        #region Properties
        private Label mOverlay = null;
        #endregion

        #region Constructors
        public LoadingPanel(Control Owner, UserLookAndFeel LookAndFeel)
        {
            mOverlay = new Label() { Text = "Loading...", TextAlign = ContentAlignment.MiddleCenter, BackColor = SystemColors.Control };

            // Over the owner, in its parent where it has one, so that the owner's own layout is left alone.
            if (Owner.Parent != null)
            {
                mOverlay.Bounds = Owner.Bounds;
                mOverlay.Anchor = Owner.Anchor;
                Owner.Parent.Controls.Add(mOverlay);
            }
            else
            {
                mOverlay.Dock = DockStyle.Fill;
                Owner.Controls.Add(mOverlay);
            }

            mOverlay.BringToFront();
        }
        #endregion

        #region Methods
        public void Dispose()
        {
            if (mOverlay != null)
            {
                if (mOverlay.Parent != null)
                    mOverlay.Parent.Controls.Remove(mOverlay);

                mOverlay.Dispose();
                mOverlay = null;
            }
        }
        #endregion
    }
}
