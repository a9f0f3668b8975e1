using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace MyXtraForms
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frmTextInput : frmOKCancelBase
	{
		// Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this._TableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this._LabelControl1 = new DevExpress.XtraEditors.LabelControl();
			this._TextEdit1 = new DevExpress.XtraEditors.TextEdit();
			this._TableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._TextEdit1.Properties)).BeginInit();
			this.SuspendLayout();
			//
			//TableLayoutPanel2
			//
			this._TableLayoutPanel2.ColumnCount = 1;
			this._TableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this._TableLayoutPanel2.Controls.Add(this._LabelControl1, 0, 0);
			this._TableLayoutPanel2.Controls.Add(this._TextEdit1, 0, 1);
			this._TableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this._TableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			this._TableLayoutPanel2.Name = "TableLayoutPanel2";
			this._TableLayoutPanel2.Padding = new System.Windows.Forms.Padding(7, 7, 7, 0);
			this._TableLayoutPanel2.RowCount = 2;
			this._TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
			this._TableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25f));
			this._TableLayoutPanel2.Size = new System.Drawing.Size(277, 70);
			this._TableLayoutPanel2.TabIndex = 1;
			//
			//LabelControl1
			//
			this._LabelControl1.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this._LabelControl1.Location = new System.Drawing.Point(105, 10);
			this._LabelControl1.Name = "LabelControl1";
			this._LabelControl1.Size = new System.Drawing.Size(66, 13);
			this._LabelControl1.TabIndex = 0;
			this._LabelControl1.Text = "LabelControl1";
			//
			//TextEdit1
			//
			this._TextEdit1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this._TextEdit1.Location = new System.Drawing.Point(10, 48);
			this._TextEdit1.Name = "TextEdit1";
			this._TextEdit1.Size = new System.Drawing.Size(257, 20);
			this._TextEdit1.TabIndex = 1;
			//
			//frmTextInput
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(277, 105);
			this.Controls.Add(this._TableLayoutPanel2);
			this.Name = "frmTextInput";
			this.Text = "frmTextInput";
			this.Controls.SetChildIndex(this._TableLayoutPanel2, 0);
			this._TableLayoutPanel2.ResumeLayout(false);
			this._TableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._TextEdit1.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		private System.Windows.Forms.TableLayoutPanel _TableLayoutPanel2;

		internal virtual System.Windows.Forms.TableLayoutPanel TableLayoutPanel2 {
			get { return _TableLayoutPanel2; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _TableLayoutPanel2 = value; }
		}
		private DevExpress.XtraEditors.LabelControl _LabelControl1;

		internal virtual DevExpress.XtraEditors.LabelControl LabelControl1 {
			get { return _LabelControl1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _LabelControl1 = value; }
		}
		private DevExpress.XtraEditors.TextEdit _TextEdit1;

		internal virtual DevExpress.XtraEditors.TextEdit TextEdit1 {
			get { return _TextEdit1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set { _TextEdit1 = value; }
		}
	}
}
