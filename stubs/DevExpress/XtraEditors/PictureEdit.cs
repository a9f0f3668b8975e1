// Stand-in for DevExpress.XtraEditors.PictureEdit: shows the Image held as its EditValue (an image or its bytes).
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PictureEdit : BaseEdit
    {
        private readonly PictureBox mPictureBox;

        public PictureEdit()
        {
            // The picture is always zoomed here, whereas a DevExpress PictureEdit takes its size
            // mode from Properties.SizeMode.
            mPictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            Controls.Add(mPictureBox);
            ForwardEvents(mPictureBox);
        }

        public override string EditorTypeName
        {
            get { return "PictureEdit"; }
        }

        public new RepositoryItemPictureEdit Properties
        {
            get { return (RepositoryItemPictureEdit)base.Properties; }
        }

        public Image Image
        {
            get { return mPictureBox.Image; }
            set { EditValue = value; }
        }

        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            if (mPictureBox == null)
            {
                return;
            }
            Image Image = EditValue as Image;
            byte[] Bytes = EditValue as byte[];
            if (Image == null && Bytes != null && Bytes.Length > 0)
            {
                Image = Image.FromStream(new MemoryStream(Bytes));
            }
            mPictureBox.Image = Image;
            if (Properties.Appearance.Options.UseBackColor)
            {
                mPictureBox.BackColor = Properties.Appearance.BackColor;
            }
            mPictureBox.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }
}
