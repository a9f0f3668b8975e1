/*
 * Lists the local printers through WMI and lets the user choose a printer, page range, copies,
 * collation and pages per sheet, writing each choice into the settings object given to the
 * constructor. The constructor stores that object, and Load fills the pages-per-sheet list and the
 * printer combo, then calls UpdateFromPrinterSettings to select the matching printer and copy
 * collate and copies into the controls. Choosing a printer writes its name back and refreshes the
 * labels. The Properties button pushes the control values out, runs the driver's
 * document-properties dialog through winspool and pulls the values back. OK pushes the values out
 * again and keeps the dialog open if that throws.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace MyXtraForms
{
    [DesignerGenerated()]
    public class frmPrintDialog : frmOKCancelBase
    {
        /// <summary>
        /// Numbered to match the integer PrinterStatus codes of WMI's Win32_Printer, because Load
        /// casts that integer straight to this type. A code outside 1 to 7 still casts, and
        /// Enum.Format then shows it as the bare number in the status label.
        /// </summary>
        private enum ePrinterStatus
        {
            Other = 1,
            Unknown = 2,
            Online = 3,
            Printing = 4,
            WarmingUp = 5,
            Stopped = 6,
            Offline = 7
        }

        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here. The image collections were
            // created with it, so they go too.
            if (disposing && components is not null)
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
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrintDialog));
            var SuperToolTip1 = new DevExpress.Utils.SuperToolTip();
            var ToolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            var ToolTipItem2 = new DevExpress.Utils.ToolTipItem();
            SimpleButtonPrinterProperties = new DevExpress.XtraEditors.SimpleButton();
            LayoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            ImageComboBoxEditPagesPerSheet = new DevExpress.XtraEditors.ImageComboBoxEdit();
            CheckEditCollate = new DevExpress.XtraEditors.CheckEdit();
            PictureEditCollate = new DevExpress.XtraEditors.PictureEdit();
            SpinEditNumberOfCopies = new DevExpress.XtraEditors.SpinEdit();
            ImageComboBoxEditPrinter = new DevExpress.XtraEditors.ImageComboBoxEdit();
            ImageCollectionPrintersLarge = new DevExpress.Utils.ImageCollection(components);
            ImageCollectionPrintersSmall = new DevExpress.Utils.ImageCollection(components);
            TextEditPageRange = new DevExpress.XtraEditors.TextEdit();
            RadioGroupPageRange = new DevExpress.XtraEditors.RadioGroup();
            LayoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            LayoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            LayoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            SimpleLabelItem1 = new DevExpress.XtraLayout.SimpleLabelItem();
            SimpleLabelItem3 = new DevExpress.XtraLayout.SimpleLabelItem();
            SimpleLabelItemLocation = new DevExpress.XtraLayout.SimpleLabelItem();
            SimpleLabelItemStatus = new DevExpress.XtraLayout.SimpleLabelItem();
            LayoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            SimpleLabelItem2 = new DevExpress.XtraLayout.SimpleLabelItem();
            SimpleLabelItemDriverType = new DevExpress.XtraLayout.SimpleLabelItem();
            LayoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            LayoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            EmptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            LayoutControlItemPageRange = new DevExpress.XtraLayout.LayoutControlItem();
            LayoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            LayoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            LayoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            LayoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            EmptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            LayoutControlGroupZoom = new DevExpress.XtraLayout.LayoutControlGroup();
            LayoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            EmptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)LayoutControl1).BeginInit();
            LayoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ImageComboBoxEditPagesPerSheet.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CheckEditCollate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PictureEditCollate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)SpinEditNumberOfCopies.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ImageComboBoxEditPrinter.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ImageCollectionPrintersLarge).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ImageCollectionPrintersSmall).BeginInit();
            ((System.ComponentModel.ISupportInitialize)TextEditPageRange.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RadioGroupPageRange.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlGroup1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlGroup2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)SimpleLabelItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)SimpleLabelItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)SimpleLabelItemLocation).BeginInit();
            ((System.ComponentModel.ISupportInitialize)SimpleLabelItemStatus).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)SimpleLabelItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)SimpleLabelItemDriverType).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlGroup3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlItem3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)EmptySpaceItem2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlItemPageRange).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlGroup4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlItem5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlItem6).BeginInit();
            ((System.ComponentModel.ISupportInitialize)EmptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlGroupZoom).BeginInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlItem7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)EmptySpaceItem3).BeginInit();
            SuspendLayout();
            SimpleButtonPrinterProperties.Location = new Point(418, 44);
            SimpleButtonPrinterProperties.Name = "SimpleButtonPrinterProperties";
            SimpleButtonPrinterProperties.Size = new Size(73, 22);
            SimpleButtonPrinterProperties.StyleController = LayoutControl1;
            SimpleButtonPrinterProperties.TabIndex = 1;
            SimpleButtonPrinterProperties.Text = "Properties";
            // 
            // LayoutControl1
            // 
            LayoutControl1.Controls.Add(ImageComboBoxEditPagesPerSheet);
            LayoutControl1.Controls.Add(CheckEditCollate);
            LayoutControl1.Controls.Add(PictureEditCollate);
            LayoutControl1.Controls.Add(SpinEditNumberOfCopies);
            LayoutControl1.Controls.Add(ImageComboBoxEditPrinter);
            LayoutControl1.Controls.Add(TextEditPageRange);
            LayoutControl1.Controls.Add(SimpleButtonPrinterProperties);
            LayoutControl1.Controls.Add(RadioGroupPageRange);
            LayoutControl1.Dock = DockStyle.Fill;
            LayoutControl1.Location = new Point(5, 5);
            LayoutControl1.Name = "LayoutControl1";
            LayoutControl1.Root = LayoutControlGroup1;
            LayoutControl1.Size = new Size(515, 363);
            LayoutControl1.TabIndex = 2;
            LayoutControl1.Text = "LayoutControl1";
            // 
            // ImageComboBoxEditPagesPerSheet
            // 
            ImageComboBoxEditPagesPerSheet.Location = new Point(114, 313);
            ImageComboBoxEditPagesPerSheet.Name = "ImageComboBoxEditPagesPerSheet";
            ImageComboBoxEditPagesPerSheet.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            ImageComboBoxEditPagesPerSheet.Size = new Size(136, 20);
            ImageComboBoxEditPagesPerSheet.StyleController = LayoutControl1;
            ImageComboBoxEditPagesPerSheet.TabIndex = 10;
            // 
            // CheckEditCollate
            // 
            CheckEditCollate.Anchor = AnchorStyles.None;
            CheckEditCollate.Location = new Point(423, 227);
            CheckEditCollate.Name = "CheckEditCollate";
            CheckEditCollate.Properties.Caption = "Collate";
            CheckEditCollate.Size = new Size(68, 19);
            CheckEditCollate.StyleController = LayoutControl1;
            CheckEditCollate.TabIndex = 8;
            // 
            // PictureEditCollate
            // 
            PictureEditCollate.EditValue = My.Resources.Resources.NoCollation;
            PictureEditCollate.Location = new Point(266, 208);
            PictureEditCollate.Name = "PictureEditCollate";
            PictureEditCollate.Properties.AllowFocused = false;
            PictureEditCollate.Properties.Appearance.BackColor = Color.Transparent;
            PictureEditCollate.Properties.Appearance.Options.UseBackColor = true;
            PictureEditCollate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            PictureEditCollate.Properties.ReadOnly = true;
            PictureEditCollate.Properties.ShowMenu = false;
            PictureEditCollate.Size = new Size(153, 57);
            PictureEditCollate.StyleController = LayoutControl1;
            PictureEditCollate.TabIndex = 7;
            // 
            // SpinEditNumberOfCopies
            // 
            SpinEditNumberOfCopies.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            SpinEditNumberOfCopies.Location = new Point(356, 184);
            SpinEditNumberOfCopies.Name = "SpinEditNumberOfCopies";
            SpinEditNumberOfCopies.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            SpinEditNumberOfCopies.Properties.IsFloatValue = false;
            SpinEditNumberOfCopies.Properties.Mask.EditMask = "N00";
            SpinEditNumberOfCopies.Properties.MaxValue = new decimal(new int[] { 10000000, 0, 0, 0 });
            SpinEditNumberOfCopies.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            SpinEditNumberOfCopies.Size = new Size(63, 20);
            SpinEditNumberOfCopies.StyleController = LayoutControl1;
            SpinEditNumberOfCopies.TabIndex = 6;
            // 
            // ImageComboBoxEditPrinter
            // 
            ImageComboBoxEditPrinter.Location = new Point(61, 44);
            ImageComboBoxEditPrinter.Name = "ImageComboBoxEditPrinter";
            ImageComboBoxEditPrinter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            ImageComboBoxEditPrinter.Properties.LargeImages = ImageCollectionPrintersLarge;
            ImageComboBoxEditPrinter.Properties.SmallImages = ImageCollectionPrintersSmall;
            ImageComboBoxEditPrinter.Size = new Size(353, 20);
            ImageComboBoxEditPrinter.StyleController = LayoutControl1;
            ImageComboBoxEditPrinter.TabIndex = 4;
            // 
            // ImageCollectionPrintersLarge
            // 
            ImageCollectionPrintersLarge.ImageSize = new Size(32, 32);
            ImageCollectionPrintersLarge.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("ImageCollectionPrintersLarge.ImageStream");
            ImageCollectionPrintersLarge.Images.SetKeyName(0, "Printer_Default_New_32.png");
            ImageCollectionPrintersLarge.Images.SetKeyName(1, "Printer_Default_Offline_32.png");
            ImageCollectionPrintersLarge.Images.SetKeyName(2, "Printer_New_32.png");
            ImageCollectionPrintersLarge.Images.SetKeyName(3, "Printer_Offline_32.png");
            // 
            // ImageCollectionPrintersSmall
            // 
            ImageCollectionPrintersSmall.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("ImageCollectionPrintersSmall.ImageStream");
            ImageCollectionPrintersSmall.Images.SetKeyName(0, "Default_Printer_16.png");
            ImageCollectionPrintersSmall.Images.SetKeyName(1, "Default_Printer_16.png");
            ImageCollectionPrintersSmall.Images.SetKeyName(2, "Printer_16.png");
            ImageCollectionPrintersSmall.Images.SetKeyName(3, "Printer_16.png");
            // 
            // TextEditPageRange
            // 
            TextEditPageRange.Location = new Point(117, 239);
            TextEditPageRange.Name = "TextEditPageRange";
            TextEditPageRange.Properties.Mask.EditMask = @"(([0-9]+|[0-9]+\-[0-9]+)\,?)+";
            TextEditPageRange.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            TextEditPageRange.Properties.Mask.UseMaskAsDisplayFormat = true;
            TextEditPageRange.Size = new Size(121, 20);
            TextEditPageRange.StyleController = LayoutControl1;
            ToolTipTitleItem4.Text = "Page Range";
            ToolTipItem2.LeftIndent = 6;
            ToolTipItem2.Text = "Type page numbers and/or page\r\nranges separated by commas counting\r\nfrom the start of the document. For " + "\r\nexample, type 1, 3, 5-12.";
            SuperToolTip1.Items.Add(ToolTipTitleItem4);
            SuperToolTip1.Items.Add(ToolTipItem2);
            TextEditPageRange.SuperTip = SuperToolTip1;
            TextEditPageRange.TabIndex = 9;
            // 
            // RadioGroupPageRange
            // 
            RadioGroupPageRange.Location = new Point(24, 184);
            RadioGroupPageRange.MaximumSize = new Size(89, 82);
            RadioGroupPageRange.Name = "RadioGroupPageRange";
            RadioGroupPageRange.Properties.Appearance.BackColor = Color.Transparent;
            RadioGroupPageRange.Properties.Appearance.Options.UseBackColor = true;
            RadioGroupPageRange.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            RadioGroupPageRange.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "All Pages"), new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Current Page"), new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Page Range") });
            RadioGroupPageRange.Size = new Size(89, 81);
            RadioGroupPageRange.StyleController = LayoutControl1;
            RadioGroupPageRange.TabIndex = 5;
            // 
            // LayoutControlGroup1
            // 
            LayoutControlGroup1.CustomizationFormText = "LayoutControlGroup1";
            LayoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            LayoutControlGroup1.GroupBordersVisible = false;
            LayoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { LayoutControlGroup2, LayoutControlGroup3, LayoutControlGroup4, LayoutControlGroupZoom });
            LayoutControlGroup1.Location = new Point(0, 0);
            LayoutControlGroup1.Name = "Root";
            LayoutControlGroup1.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            LayoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            LayoutControlGroup1.Size = new Size(515, 363);
            LayoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            LayoutControlGroup1.Text = "Root";
            LayoutControlGroup1.TextVisible = false;
            // 
            // LayoutControlGroup2
            // 
            LayoutControlGroup2.CustomizationFormText = "Printer";
            LayoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { LayoutControlItem1, SimpleLabelItem1, SimpleLabelItem3, SimpleLabelItemLocation, SimpleLabelItemStatus, LayoutControlItem2, SimpleLabelItem2, SimpleLabelItemDriverType });
            LayoutControlGroup2.Location = new Point(0, 0);
            LayoutControlGroup2.Name = "LayoutControlGroup2";
            LayoutControlGroup2.Size = new Size(495, 140);
            LayoutControlGroup2.Text = "Printer";
            // 
            // LayoutControlItem1
            // 
            LayoutControlItem1.Control = ImageComboBoxEditPrinter;
            LayoutControlItem1.CustomizationFormText = "Printer";
            LayoutControlItem1.Location = new Point(0, 0);
            LayoutControlItem1.Name = "LayoutControlItem1";
            LayoutControlItem1.Size = new Size(394, 24);
            LayoutControlItem1.Text = "Printer";
            LayoutControlItem1.TextSize = new Size(32, 13);
            LayoutControlItem1.TextToControlDistance = 5;
            // 
            // SimpleLabelItem1
            // 
            SimpleLabelItem1.CustomizationFormText = "Status";
            SimpleLabelItem1.Location = new Point(0, 24);
            SimpleLabelItem1.Name = "SimpleLabelItem1";
            SimpleLabelItem1.Size = new Size(56, 24);
            SimpleLabelItem1.Text = "Status";
            SimpleLabelItem1.TextSize = new Size(50, 20);
            // 
            // SimpleLabelItem3
            // 
            SimpleLabelItem3.CustomizationFormText = "Location";
            SimpleLabelItem3.Location = new Point(0, 48);
            SimpleLabelItem3.Name = "SimpleLabelItem3";
            SimpleLabelItem3.Size = new Size(56, 24);
            SimpleLabelItem3.Text = "Location";
            SimpleLabelItem3.TextSize = new Size(50, 20);
            // 
            // SimpleLabelItemLocation
            // 
            SimpleLabelItemLocation.CustomizationFormText = "LabelSimpleLabelItemLocation";
            SimpleLabelItemLocation.Location = new Point(56, 48);
            SimpleLabelItemLocation.Name = "SimpleLabelItemLocation";
            SimpleLabelItemLocation.Size = new Size(338, 24);
            SimpleLabelItemLocation.Text = "LabelSimpleLabelItemLocation";
            SimpleLabelItemLocation.TextSize = new Size(50, 20);
            // 
            // SimpleLabelItemStatus
            // 
            SimpleLabelItemStatus.CustomizationFormText = "LabelSimpleLabelItemStatus";
            SimpleLabelItemStatus.Location = new Point(56, 24);
            SimpleLabelItemStatus.Name = "SimpleLabelItemStatus";
            SimpleLabelItemStatus.Size = new Size(338, 24);
            SimpleLabelItemStatus.Text = "LabelSimpleLabelItemStatus";
            SimpleLabelItemStatus.TextSize = new Size(50, 20);
            // 
            // LayoutControlItem2
            // 
            LayoutControlItem2.Control = SimpleButtonPrinterProperties;
            LayoutControlItem2.CustomizationFormText = "LayoutControlItem2";
            LayoutControlItem2.Location = new Point(394, 0);
            LayoutControlItem2.MaxSize = new Size(77, 26);
            LayoutControlItem2.MinSize = new Size(77, 26);
            LayoutControlItem2.Name = "LayoutControlItem2";
            LayoutControlItem2.Size = new Size(77, 96);
            LayoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            LayoutControlItem2.Text = "LayoutControlItem2";
            LayoutControlItem2.TextSize = new Size(0, 0);
            LayoutControlItem2.TextToControlDistance = 0;
            LayoutControlItem2.TextVisible = false;
            // 
            // SimpleLabelItem2
            // 
            SimpleLabelItem2.CustomizationFormText = "Type";
            SimpleLabelItem2.Location = new Point(0, 72);
            SimpleLabelItem2.Name = "SimpleLabelItem2";
            SimpleLabelItem2.Size = new Size(56, 24);
            SimpleLabelItem2.Text = "Type";
            SimpleLabelItem2.TextSize = new Size(50, 20);
            // 
            // SimpleLabelItemDriverType
            // 
            SimpleLabelItemDriverType.CustomizationFormText = "LabelSimpleLabelItemDriverType";
            SimpleLabelItemDriverType.Location = new Point(56, 72);
            SimpleLabelItemDriverType.Name = "SimpleLabelItemDriverType";
            SimpleLabelItemDriverType.Size = new Size(338, 24);
            SimpleLabelItemDriverType.Text = "LabelSimpleLabelItemDriverType";
            SimpleLabelItemDriverType.TextSize = new Size(50, 20);
            // 
            // LayoutControlGroup3
            // 
            LayoutControlGroup3.CustomizationFormText = "Page Range";
            LayoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { LayoutControlItem3, EmptySpaceItem2, LayoutControlItemPageRange });
            LayoutControlGroup3.Location = new Point(0, 140);
            LayoutControlGroup3.Name = "LayoutControlGroup3";
            LayoutControlGroup3.Size = new Size(242, 129);
            LayoutControlGroup3.Text = "Page Range";
            // 
            // LayoutControlItem3
            // 
            LayoutControlItem3.Control = RadioGroupPageRange;
            LayoutControlItem3.CustomizationFormText = "LayoutControlItem3";
            LayoutControlItem3.Location = new Point(0, 0);
            LayoutControlItem3.MaxSize = new Size(93, 86);
            LayoutControlItem3.MinSize = new Size(93, 24);
            LayoutControlItem3.Name = "LayoutControlItem3";
            LayoutControlItem3.Size = new Size(93, 85);
            LayoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            LayoutControlItem3.Text = "LayoutControlItem3";
            LayoutControlItem3.TextSize = new Size(0, 0);
            LayoutControlItem3.TextToControlDistance = 0;
            LayoutControlItem3.TextVisible = false;
            // 
            // EmptySpaceItem2
            // 
            EmptySpaceItem2.CustomizationFormText = "EmptySpaceItem2";
            EmptySpaceItem2.Location = new Point(93, 0);
            EmptySpaceItem2.MaxSize = new Size(0, 55);
            EmptySpaceItem2.MinSize = new Size(10, 55);
            EmptySpaceItem2.Name = "EmptySpaceItem2";
            EmptySpaceItem2.Size = new Size(125, 55);
            EmptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            EmptySpaceItem2.Text = "EmptySpaceItem2";
            EmptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // LayoutControlItemPageRange
            // 
            LayoutControlItemPageRange.Control = TextEditPageRange;
            LayoutControlItemPageRange.CustomizationFormText = "LayoutControlItemPageRange";
            LayoutControlItemPageRange.Location = new Point(93, 55);
            LayoutControlItemPageRange.Name = "LayoutControlItemPageRange";
            LayoutControlItemPageRange.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 8);
            LayoutControlItemPageRange.Size = new Size(125, 30);
            LayoutControlItemPageRange.Text = "LayoutControlItemPageRange";
            LayoutControlItemPageRange.TextSize = new Size(0, 0);
            LayoutControlItemPageRange.TextToControlDistance = 0;
            LayoutControlItemPageRange.TextVisible = false;
            LayoutControlItemPageRange.TrimClientAreaToControl = false;
            // 
            // LayoutControlGroup4
            // 
            LayoutControlGroup4.CustomizationFormText = "Copies";
            LayoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { LayoutControlItem4, LayoutControlItem5, LayoutControlItem6, EmptySpaceItem1 });
            LayoutControlGroup4.Location = new Point(242, 140);
            LayoutControlGroup4.Name = "LayoutControlGroup4";
            LayoutControlGroup4.Size = new Size(253, 129);
            LayoutControlGroup4.Text = "Copies";
            // 
            // LayoutControlItem4
            // 
            LayoutControlItem4.Control = SpinEditNumberOfCopies;
            LayoutControlItem4.CustomizationFormText = "Number of copies";
            LayoutControlItem4.Location = new Point(0, 0);
            LayoutControlItem4.Name = "LayoutControlItem4";
            LayoutControlItem4.Size = new Size(157, 24);
            LayoutControlItem4.Text = "Number of copies";
            LayoutControlItem4.TextSize = new Size(85, 20);
            LayoutControlItem4.TextToControlDistance = 5;
            // 
            // LayoutControlItem5
            // 
            LayoutControlItem5.Control = PictureEditCollate;
            LayoutControlItem5.CustomizationFormText = "LayoutControlItem5";
            LayoutControlItem5.Location = new Point(0, 24);
            LayoutControlItem5.Name = "LayoutControlItem5";
            LayoutControlItem5.Size = new Size(157, 61);
            LayoutControlItem5.Text = "LayoutControlItem5";
            LayoutControlItem5.TextSize = new Size(0, 0);
            LayoutControlItem5.TextToControlDistance = 0;
            LayoutControlItem5.TextVisible = false;
            // 
            // LayoutControlItem6
            // 
            LayoutControlItem6.Control = CheckEditCollate;
            LayoutControlItem6.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            LayoutControlItem6.CustomizationFormText = "LayoutControlItem6";
            LayoutControlItem6.Location = new Point(157, 24);
            LayoutControlItem6.Name = "LayoutControlItem6";
            LayoutControlItem6.Size = new Size(72, 61);
            LayoutControlItem6.Text = "LayoutControlItem6";
            LayoutControlItem6.TextSize = new Size(0, 0);
            LayoutControlItem6.TextToControlDistance = 0;
            LayoutControlItem6.TextVisible = false;
            LayoutControlItem6.TrimClientAreaToControl = false;
            // 
            // EmptySpaceItem1
            // 
            EmptySpaceItem1.CustomizationFormText = "EmptySpaceItem1";
            EmptySpaceItem1.Location = new Point(157, 0);
            EmptySpaceItem1.Name = "EmptySpaceItem1";
            EmptySpaceItem1.Size = new Size(72, 24);
            EmptySpaceItem1.Text = "EmptySpaceItem1";
            EmptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // LayoutControlGroupZoom
            // 
            LayoutControlGroupZoom.CustomizationFormText = "Zoom";
            LayoutControlGroupZoom.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { LayoutControlItem7, EmptySpaceItem3 });
            LayoutControlGroupZoom.Location = new Point(0, 269);
            LayoutControlGroupZoom.Name = "LayoutControlGroupZoom";
            LayoutControlGroupZoom.Size = new Size(495, 74);
            LayoutControlGroupZoom.Text = "Zoom";
            // 
            // LayoutControlItem7
            // 
            LayoutControlItem7.Control = ImageComboBoxEditPagesPerSheet;
            LayoutControlItem7.CustomizationFormText = "Pages per sheet";
            LayoutControlItem7.Location = new Point(0, 0);
            LayoutControlItem7.Name = "LayoutControlItem7";
            LayoutControlItem7.Size = new Size(230, 30);
            LayoutControlItem7.Text = "Pages per sheet";
            LayoutControlItem7.TextSize = new Size(85, 20);
            LayoutControlItem7.TextToControlDistance = 5;
            // 
            // EmptySpaceItem3
            // 
            EmptySpaceItem3.CustomizationFormText = "EmptySpaceItem3";
            EmptySpaceItem3.Location = new Point(230, 0);
            EmptySpaceItem3.Name = "EmptySpaceItem3";
            EmptySpaceItem3.Size = new Size(241, 30);
            EmptySpaceItem3.Text = "EmptySpaceItem3";
            EmptySpaceItem3.TextSize = new Size(0, 0);
            // 
            // frmPrintDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new Size(525, 408);
            Controls.Add(LayoutControl1);
            Name = "frmPrintDialog";
            Text = "Print";
            Controls.SetChildIndex(LayoutControl1, 0);
            ((System.ComponentModel.ISupportInitialize)LayoutControl1).EndInit();
            LayoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ImageComboBoxEditPagesPerSheet.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)CheckEditCollate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)PictureEditCollate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)SpinEditNumberOfCopies.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ImageComboBoxEditPrinter.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ImageCollectionPrintersLarge).EndInit();
            ((System.ComponentModel.ISupportInitialize)ImageCollectionPrintersSmall).EndInit();
            ((System.ComponentModel.ISupportInitialize)TextEditPageRange.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)RadioGroupPageRange.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlGroup1).EndInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlGroup2).EndInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)SimpleLabelItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)SimpleLabelItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)SimpleLabelItemLocation).EndInit();
            ((System.ComponentModel.ISupportInitialize)SimpleLabelItemStatus).EndInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)SimpleLabelItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)SimpleLabelItemDriverType).EndInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlGroup3).EndInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlItem3).EndInit();
            ((System.ComponentModel.ISupportInitialize)EmptySpaceItem2).EndInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlItemPageRange).EndInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlGroup4).EndInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlItem5).EndInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlItem6).EndInit();
            ((System.ComponentModel.ISupportInitialize)EmptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlGroupZoom).EndInit();
            ((System.ComponentModel.ISupportInitialize)LayoutControlItem7).EndInit();
            ((System.ComponentModel.ISupportInitialize)EmptySpaceItem3).EndInit();
            ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton _SimpleButtonPrinterProperties;

        /// <summary>
        /// Each wrapped-control property setter detaches its handler from the old instance before
        /// attaching it to the new one. Swapping a control therefore never leaves a double
        /// subscription or one on a stale control, and InitializeComponent's first assignment is
        /// what hooks the handler up.
        /// </summary>
        internal virtual DevExpress.XtraEditors.SimpleButton SimpleButtonPrinterProperties
        {
            get
            {
                return _SimpleButtonPrinterProperties;
            }

            // Synchronized locks the form instance while the handler is moved from the old control
            // to the new one.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_SimpleButtonPrinterProperties is not null)
                {
                    _SimpleButtonPrinterProperties.Click -= SimpleButton1_Click;
                }

                _SimpleButtonPrinterProperties = value;
                if (_SimpleButtonPrinterProperties is not null)
                {
                    _SimpleButtonPrinterProperties.Click += SimpleButton1_Click;
                }
            }
        }

        internal virtual DevExpress.XtraLayout.LayoutControl LayoutControl1 { get; set; }

        internal virtual DevExpress.XtraLayout.LayoutControlGroup LayoutControlGroup1 { get; set; }

        internal virtual DevExpress.XtraLayout.LayoutControlItem LayoutControlItem2 { get; set; }

        private DevExpress.XtraEditors.ImageComboBoxEdit _ImageComboBoxEditPrinter;

        internal virtual DevExpress.XtraEditors.ImageComboBoxEdit ImageComboBoxEditPrinter
        {
            get
            {
                return _ImageComboBoxEditPrinter;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_ImageComboBoxEditPrinter is not null)
                {
                    _ImageComboBoxEditPrinter.EditValueChanged -= ImageComboBoxEditPrinter_EditValueChanged;
                }

                _ImageComboBoxEditPrinter = value;
                if (_ImageComboBoxEditPrinter is not null)
                {
                    // Hooked before Load adds any items, so selecting an item in
                    // UpdateFromPrinterSettings runs the handler.
                    _ImageComboBoxEditPrinter.EditValueChanged += ImageComboBoxEditPrinter_EditValueChanged;
                }
            }
        }

        internal virtual DevExpress.XtraLayout.LayoutControlItem LayoutControlItem1 { get; set; }

        internal virtual DevExpress.Utils.ImageCollection ImageCollectionPrintersLarge { get; set; }

        internal virtual DevExpress.Utils.ImageCollection ImageCollectionPrintersSmall { get; set; }

        internal virtual DevExpress.XtraLayout.SimpleLabelItem SimpleLabelItem1 { get; set; }

        internal virtual DevExpress.XtraLayout.SimpleLabelItem SimpleLabelItemStatus { get; set; }

        internal virtual DevExpress.XtraLayout.SimpleLabelItem SimpleLabelItem3 { get; set; }

        internal virtual DevExpress.XtraLayout.SimpleLabelItem SimpleLabelItemLocation { get; set; }

        private DevExpress.XtraEditors.RadioGroup _RadioGroupPageRange;

        internal virtual DevExpress.XtraEditors.RadioGroup RadioGroupPageRange
        {
            get
            {
                return _RadioGroupPageRange;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_RadioGroupPageRange is not null)
                {
                    _RadioGroupPageRange.SelectedIndexChanged -= RadioGroupPageRange_SelectedIndexChanged;
                }

                _RadioGroupPageRange = value;
                if (_RadioGroupPageRange is not null)
                {
                    _RadioGroupPageRange.SelectedIndexChanged += RadioGroupPageRange_SelectedIndexChanged;
                }
            }
        }

        internal virtual DevExpress.XtraLayout.LayoutControlGroup LayoutControlGroup2 { get; set; }

        internal virtual DevExpress.XtraLayout.LayoutControlGroup LayoutControlGroup3 { get; set; }

        internal virtual DevExpress.XtraLayout.LayoutControlItem LayoutControlItem3 { get; set; }

        private DevExpress.XtraEditors.CheckEdit _CheckEditCollate;

        internal virtual DevExpress.XtraEditors.CheckEdit CheckEditCollate
        {
            get
            {
                return _CheckEditCollate;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_CheckEditCollate is not null)
                {
                    _CheckEditCollate.EditValueChanged -= CheckEditCollate_EditValueChanged;
                }

                _CheckEditCollate = value;
                if (_CheckEditCollate is not null)
                {
                    _CheckEditCollate.EditValueChanged += CheckEditCollate_EditValueChanged;
                }
            }
        }

        internal virtual DevExpress.XtraEditors.PictureEdit PictureEditCollate { get; set; }

        internal virtual DevExpress.XtraEditors.SpinEdit SpinEditNumberOfCopies { get; set; }

        internal virtual DevExpress.XtraLayout.LayoutControlGroup LayoutControlGroup4 { get; set; }

        internal virtual DevExpress.XtraLayout.LayoutControlItem LayoutControlItem4 { get; set; }

        internal virtual DevExpress.XtraLayout.LayoutControlItem LayoutControlItem5 { get; set; }

        internal virtual DevExpress.XtraLayout.LayoutControlItem LayoutControlItem6 { get; set; }

        internal virtual DevExpress.XtraLayout.EmptySpaceItem EmptySpaceItem1 { get; set; }

        private DevExpress.XtraEditors.TextEdit _TextEditPageRange;

        internal virtual DevExpress.XtraEditors.TextEdit TextEditPageRange
        {
            get
            {
                return _TextEditPageRange;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_TextEditPageRange is not null)
                {
                    _TextEditPageRange.EditValueChanged -= TextEditPageRange_EditValueChanged;
                }

                _TextEditPageRange = value;
                if (_TextEditPageRange is not null)
                {
                    _TextEditPageRange.EditValueChanged += TextEditPageRange_EditValueChanged;
                }
            }
        }

        internal virtual DevExpress.XtraLayout.EmptySpaceItem EmptySpaceItem2 { get; set; }

        internal virtual DevExpress.XtraLayout.LayoutControlItem LayoutControlItemPageRange { get; set; }

        internal virtual DevExpress.XtraLayout.SimpleLabelItem SimpleLabelItem2 { get; set; }

        internal virtual DevExpress.XtraLayout.SimpleLabelItem SimpleLabelItemDriverType { get; set; }

        internal virtual DevExpress.XtraEditors.ImageComboBoxEdit ImageComboBoxEditPagesPerSheet { get; set; }

        internal virtual DevExpress.XtraLayout.LayoutControlGroup LayoutControlGroupZoom { get; set; }

        internal virtual DevExpress.XtraLayout.LayoutControlItem LayoutControlItem7 { get; set; }

        internal virtual DevExpress.XtraLayout.EmptySpaceItem EmptySpaceItem3 { get; set; }

        /// <summary>
        /// Starts true to match the zoom group, which is visible as designed; AllowPagesPerSheet
        /// compares against this before resizing.
        /// </summary>
        private bool mAllowPagesPerSheet;
        /// <summary>
        /// The caller's object, which the form changes through its properties and never replaces,
        /// so the caller sees every change through its own reference.
        /// </summary>
        private PrinterSettings mPrinterSettings;

        /// <summary>
        /// Only subscribes to Load and the base class's OnOKPressed and stores the settings; the
        /// lists and the WMI query wait for Load.
        /// </summary>
        public frmPrintDialog(ref PrinterSettings PrinterSettings)
        {
            Load += frmPrintDialog_Load;
            OnOKPressed += frmPrintDialog_OnOKPressed;

            // This call is required by the designer.
            InitializeComponent();
            mPrinterSettings = PrinterSettings;
            mAllowPagesPerSheet = true;
        }

        private void frmPrintDialog_Load(object sender, EventArgs e)
        {
            // Setting this fires CheckEditCollate_EditValueChanged, which shows the collate image;
            // UpdateFromPrinterSettings later overwrites it with the stored Collate value.
            CheckEditCollate.Checked = true;
            ImageComboBoxEditPagesPerSheet.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("1 Page", ePagesPerSheet.One));
            ImageComboBoxEditPagesPerSheet.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("2 Pages", ePagesPerSheet.Two));
            ImageComboBoxEditPagesPerSheet.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("4 Pages", ePagesPerSheet.Four));
            ImageComboBoxEditPagesPerSheet.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("6 Pages", ePagesPerSheet.Six));
            ImageComboBoxEditPagesPerSheet.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("8 Pages", ePagesPerSheet.Eight));
            ImageComboBoxEditPagesPerSheet.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("16 Pages", ePagesPerSheet.Sixteen));
            // Pages per sheet is never read back from the settings, so each load starts at "1
            // Page", whose value is ePagesPerSheet.One, the value UpdatePrinterSettings converts
            // to an integer.
            ImageComboBoxEditPagesPerSheet.SelectedIndex = 0;

            // Get the printers
            object oWMI = Interaction.GetObject(@"winmgmts://localhost");
            // Late-bound call to InstancesOf on the WMI service object, returning one COM object
            // per installed printer; properties below are read by name for the same reason.
            object colPrinters = NewLateBinding.LateGet(oWMI, null, "InstancesOf", new object[] { "win32_Printer" }, null, null, null);

            foreach (var Printer_1 in (IEnumerable)colPrinters)
            {
                {
                    Printer printer = new();
                    // Name, PrinterStatus and Default are read without null checks. Default is
                    // kept as text, for example "True", and turned back into a bool with
                    // Conversions.ToBoolean when picking the icon.
                    var withBlock = NewLateBinding.LateGet(Printer_1, null, "Name", new object[] { }, null, null, null);
                    printer.PrinterName = Conversions.ToString(withBlock);
                    var withBlock1 = NewLateBinding.LateGet(Printer_1, null, "PrinterStatus", new object[] { }, null, null, null);
                    printer.Status = (ePrinterStatus)Conversions.ToInteger(withBlock1);
                    var withBlock2 = NewLateBinding.LateGet(Printer_1, null, "Default", new object[] { }, null, null, null);
                    printer.IsDefault = Conversions.ToString(withBlock2);
                    var withBlock3 = NewLateBinding.LateGet(Printer_1, null, "DriverName", new object[] { }, null, null, null);
                    // DriverName, Location and PortName may come back null or DBNull; in that case
                    // the Printer field stays null.
                    if (withBlock3 is not null && !ReferenceEquals(withBlock3, DBNull.Value))
                    {
                        printer.DriverType = Conversions.ToString(withBlock3);
                    }

                    var withBlock4 = NewLateBinding.LateGet(Printer_1, null, "Location", new object[] { }, null, null, null);
                    if (withBlock4 is not null && !ReferenceEquals(withBlock4, DBNull.Value))
                    {
                        printer.Location = Conversions.ToString(withBlock4);
                    }

                    var withBlock5 = NewLateBinding.LateGet(Printer_1, null, "PortName", new object[] { }, null, null, null);
                    if (withBlock5 is not null && !ReferenceEquals(withBlock5, DBNull.Value))
                    {
                        printer.PortName = Conversions.ToString(withBlock5);
                    }

                    // The item shows the printer name and carries the Printer object as its value,
                    // which the selection handler and UpdateFromPrinterSettings cast back.
                    var printerItem = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(printer.PrinterName, printer);
                    {
                        // The indices follow the image collections' order: 0 default, 1 default
                        // offline, 2 normal, 3 offline. Other, Unknown and Offline get an offline
                        // icon, and every other status gets a normal one; for example, a
                        // non-default printer reporting 7 gets index 3.
                        switch (printer.Status)
                        {
                            case ePrinterStatus.Other:
                            case ePrinterStatus.Unknown:
                            case ePrinterStatus.Offline:
                                {
                                    if (Conversions.ToBoolean(printer.IsDefault))
                                    {
                                        printerItem.ImageIndex = 1;
                                    }
                                    else
                                    {
                                        printerItem.ImageIndex = 3;
                                    }

                                    break;
                                }

                            default:
                                {
                                    if (Conversions.ToBoolean(printer.IsDefault))
                                    {
                                        printerItem.ImageIndex = 0;
                                    }
                                    else
                                    {
                                        printerItem.ImageIndex = 2;
                                    }

                                    break;
                                }
                        }
                    }

                    ImageComboBoxEditPrinter.Properties.Items.Add(printerItem);
                }
            }

            // Must run after the combo is filled, because it selects by matching names against the
            // items just added.
            UpdateFromPrinterSettings();
        }

        /// <summary>
        /// Shows or hides the zoom group and grows or shrinks the form by the group's height minus
        /// one, so the dialog does not keep empty space. Nothing happens unless the value changes,
        /// so setting false twice shrinks only once.
        /// </summary>
        public bool AllowPagesPerSheet
        {
            get
            {
                return mAllowPagesPerSheet;
            }

            set
            {
                const bool SHOW = true;
                if (mAllowPagesPerSheet != value)
                {
                    mAllowPagesPerSheet = value;
                    switch (mAllowPagesPerSheet)
                    {
                        case var @case when @case == SHOW:
                            {
                                // In both branches the group's height is read while it is visible:
                                // here after making it visible, and below before hiding it.
                                LayoutControlGroupZoom.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                                Height += LayoutControlGroupZoom.Height - 1;
                                break;
                            }

                        default:
                            {
                                Height -= LayoutControlGroupZoom.Height - 1;
                                LayoutControlGroupZoom.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the same object passed to the constructor, including all changes made by this
        /// form.
        /// </summary>
        public PrinterSettings PrinterSettings
        {
            get
            {
                return mPrinterSettings;
            }
        }

        /// <summary>
        /// Assumes EditValue holds a Printer. The name is written into the settings first, because
        /// MaximumCopies read at the end then refers to the new printer; for example, a printer
        /// reporting 999 limits the copies spin to 999.
        /// </summary>
        private void ImageComboBoxEditPrinter_EditValueChanged(object sender, EventArgs e)
        {
            mPrinterSettings.PrinterName = ((Printer)ImageComboBoxEditPrinter.EditValue).PrinterName;
            SimpleLabelItemStatus.Text = Enum.Format(typeof(ePrinterStatus), ((Printer)ImageComboBoxEditPrinter.EditValue).Status, "G");
            string state = ((Printer)ImageComboBoxEditPrinter.EditValue).Location;
            // With no WMI location, the port name is shown instead, so the Location label still
            // says where the printer is.
            if (string.IsNullOrEmpty(state))
            {
                state = ((Printer)ImageComboBoxEditPrinter.EditValue).PortName;
            }

            SimpleLabelItemLocation.Text = state;
            SimpleLabelItemDriverType.Text = ((Printer)ImageComboBoxEditPrinter.EditValue).DriverType;
            SpinEditNumberOfCopies.Properties.MaxValue = new decimal(mPrinterSettings.MaximumCopies);
        }

        /// <summary>
        /// Control values are pushed into the settings first so the driver dialog opens with them,
        /// and the settings are read back afterwards so the form shows what the driver changed. The
        /// window handle makes the driver dialog owned by this form.
        /// </summary>
        private void SimpleButton1_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            UpdatePrinterSettings();
            OpenPrinterPropertiesDialog(mPrinterSettings, Handle.ToInt64());
            UpdateFromPrinterSettings();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Names are compared case-sensitively, since CompareString is called with text comparison
        /// off. If no item matches, the current selection is left as it is, while collate and
        /// copies are still copied in.
        /// </summary>
        private void UpdateFromPrinterSettings()
        {
            foreach (DevExpress.XtraEditors.Controls.ImageComboBoxItem printerItem in ImageComboBoxEditPrinter.Properties.Items)
            {
                if (Operators.CompareString(((Printer)printerItem.Value).PrinterName, mPrinterSettings.PrinterName, false) == 0)
                {
                    ImageComboBoxEditPrinter.SelectedItem = printerItem;
                    break;
                }
            }

            CheckEditCollate.Checked = mPrinterSettings.Collate;
            SpinEditNumberOfCopies.EditValue = mPrinterSettings.Copies;
        }

        /// <summary>
        /// Writes the controls into the settings; PrintRange is not set here because the radio
        /// handler sets it on every change. The spin allows up to 10000000, but ToShort throws
        /// OverflowException above 32767, which the OK handler reports. PageRanges receives the raw
        /// text, for example "1,3,5-12", without parsing.
        /// </summary>
        private void UpdatePrinterSettings()
        {
            mPrinterSettings.Collate = CheckEditCollate.Checked;
            mPrinterSettings.Copies = Conversions.ToShort(SpinEditNumberOfCopies.EditValue);
            mPrinterSettings.PagesPerSheet = (ePagesPerSheet)Conversions.ToInteger(ImageComboBoxEditPagesPerSheet.EditValue);
            mPrinterSettings.PageRanges = TextEditPageRange.Text;
        }

        /// <summary>
        /// DocumentPropertiesW reads or edits a printer's DEVMODE. Mode 0 returns the buffer size
        /// needed, and mode 14 combines DM_IN_BUFFER, DM_IN_PROMPT and DM_OUT_BUFFER to show the
        /// dialog and write the result.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int DocumentProperties(IntPtr hwnd, IntPtr hPrinter, [MarshalAs(UnmanagedType.LPWStr)] string pDeviceName, IntPtr pDevModeOutput, IntPtr pDevModeInput, int fMode);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        private static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        private static extern bool GlobalFree(IntPtr hMem);

        /// <summary>
        /// GetHdevmode gives a global memory handle holding the DEVMODE, and locking it yields the
        /// pointer used as the dialog's input. The first call sizes the output buffer and the
        /// second shows the driver dialog.
        /// </summary>
        public static bool OpenPrinterPropertiesDialog(PrinterSettings printerSettings, long Handle)
        {
            bool openPrinterPropertiesDialog = default;
            try
            {
                IntPtr hDevMode = printerSettings.GetHdevmode(printerSettings.DefaultPageSettings);
                IntPtr pDevMode = GlobalLock(hDevMode);
                int size = DocumentProperties((IntPtr)Handle, IntPtr.Zero, printerSettings.PrinterName, IntPtr.Zero, pDevMode, 0);
                IntPtr devModeData = Marshal.AllocHGlobal(size);
                int ret = DocumentProperties((IntPtr)Handle, IntPtr.Zero, printerSettings.PrinterName, devModeData, pDevMode, 14);
                GlobalUnlock(hDevMode);
                // A return of 1 means the user pressed OK. Only then is the edited DEVMODE applied
                // to both the printer settings and their default page settings, so cancelling
                // leaves them unchanged.
                if (ret == 1)
                {
                    printerSettings.SetHdevmode(devModeData);
                    printerSettings.DefaultPageSettings.SetHdevmode(devModeData);
                }
                // Both buffers are released after use: the global handle from GetHdevmode and the
                // one from AllocHGlobal.
                GlobalFree(hDevMode);
                Marshal.FreeHGlobal(devModeData);
            }
            catch (Exception ex)
            {
                // Any exception during the native calls is caught and shown here rather than
                // passed back to the caller.
                XtraMessageBox.Show("There was an error opening the printer settings.\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return openPrinterPropertiesDialog;
        }

        /// <summary>
        /// If copying the values out throws, for example on a copy count too large for a short, the
        /// message is shown and the event is marked cancelled.
        /// </summary>
        private void frmPrintDialog_OnOKPressed(object sender, CancelEventArgs e)
        {
            try
            {
                UpdatePrinterSettings();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Only switches the preview picture; the checkbox value reaches the settings in
        /// UpdatePrinterSettings.
        /// </summary>
        private void CheckEditCollate_EditValueChanged(object sender, EventArgs e)
        {
            const bool COLLATE = true;
            if (!CheckEditCollate.Checked)
            {
                PictureEditCollate.Image = My.Resources.Resources.NoCollation;
            }
            else if (CheckEditCollate.Checked == COLLATE)
            {
                PictureEditCollate.Image = My.Resources.Resources.Collate;
            }
        }

        /// <summary>
        /// The last page-range option the user picked themselves, starting at 0 (All Pages); typing
        /// in the range box restores it when the text is cleared.
        /// </summary>
        private int mPreviousPageRangeSelection;
        /// <summary>
        /// True only while TextEditPageRange's handler switches to Page Range, so that automatic
        /// switch is not remembered as the user's choice.
        /// </summary>
        private bool mIsChangingPageRange;

        private void RadioGroupPageRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!mIsChangingPageRange)
            {
                mPreviousPageRangeSelection = RadioGroupPageRange.SelectedIndex;
            }

            // Indices follow the radio items' order: All Pages, Current Page, Page Range.
            switch (RadioGroupPageRange.SelectedIndex)
            {
                case 0:
                    {
                        mPrinterSettings.PrintRange = PrintRange.AllPages;
                        break;
                    }

                case 1:
                    {
                        mPrinterSettings.PrintRange = PrintRange.CurrentPage;
                        break;
                    }

                case 2:
                    {
                        mPrinterSettings.PrintRange = PrintRange.SomePages;
                        break;
                    }
            }
        }

        /// <summary>
        /// Typing a range selects Page Range without recording it, and clearing the text goes back
        /// to the remembered option. For example, picking Current Page (1) and typing "1-3" selects
        /// 2 with 1 still remembered, and deleting the text returns to 1.
        /// </summary>
        private void TextEditPageRange_EditValueChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(TextEditPageRange.Text))
            {
                RadioGroupPageRange.SelectedIndex = mPreviousPageRangeSelection;
            }
            else
            {
                mIsChangingPageRange = true;
                RadioGroupPageRange.SelectedIndex = 2;
                mIsChangingPageRange = false;
            }
        }

        /// <summary>
        /// Holds one WMI printer's values for a combo item; the Location, PortName and DriverType
        /// fields stay null when WMI reported nothing.
        /// </summary>
        private class Printer
        {
            private string _PrinterName;

            public string PrinterName
            {
                get
                {
                    return _PrinterName;
                }

                set
                {
                    _PrinterName = value;
                }
            }

            private ePrinterStatus _Status;

            public ePrinterStatus Status
            {
                get
                {
                    return _Status;
                }

                set
                {
                    _Status = value;
                }
            }

            private string _IsDefault;

            public string IsDefault
            {
                get
                {
                    return _IsDefault;
                }

                set
                {
                    _IsDefault = value;
                }
            }

            private string _Location;

            public string Location
            {
                get
                {
                    return _Location;
                }

                set
                {
                    _Location = value;
                }
            }

            private string _PortName;

            public string PortName
            {
                get
                {
                    return _PortName;
                }

                set
                {
                    _PortName = value;
                }
            }

            private string _DriverType;

            public string DriverType
            {
                get
                {
                    return _DriverType;
                }

                set
                {
                    _DriverType = value;
                }
            }
        }
    }
}
