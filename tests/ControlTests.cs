/*
 * Drives the program's custom editor and tree controls on a real, shown WinForms form and checks
 * what they display and return. Host puts the controls on a 420 by 320 form, shows it and pumps
 * pending messages so the controls have handles and layout before a test reads them, and each test
 * disposes that form through using. The tree test renders the control to bitmaps and counts grey
 * pixels to tell whether the empty-list text was drawn, and clicks the column header through a
 * subclass that can call the protected mouse handler. Parallel test runs are switched off for the
 * whole assembly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CRM_Solution_Manager_Common;
using CustomControls;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CRMSolutionManager.Tests
{
    /// <summary>
    /// The custom controls on a form, used as the program's screens use them.
    /// </summary>
    public class ControlTests
    {
        internal static Form Host(params Control[] Controls)
        {
            Form Form = new Form { ClientSize = new Size(420, 320) };
            Form.Controls.AddRange(Controls);
            Form.Show();
            // Processes the messages that showing the form queued, such as layout and painting,
            // before the test reads state from the controls.
            Application.DoEvents();
            return Form;
        }

        [Fact]
        public void EnumEditorsListDisplayNamesAndGiveBackTheChosenValue()
        {
            EnumLookupEdit Lookup = new EnumLookupEdit();
            MyEnumRadioGroup Radio = new MyEnumRadioGroup { Location = new Point(0, 40), Size = new Size(200, 90) };
            using (Form Form = Host(Lookup, Radio))
            {
                // The data source must list only the two given values, in the given order, and
                // each item's text is the display name, not the enum member name.
                Lookup.Properties.SetEnumValues(new List<eLanguageCode> { eLanguageCode.English_UnitedStates, eLanguageCode.German_Germany });
                Assert.Equal(new[] { "English - United States", "German - Germany" }, ((IEnumerable)Lookup.Properties.DataSource).Cast<object>().Select(o => o.ToString()).ToArray());
                Lookup.EditValue = eLanguageCode.German_Germany;
                Assert.Equal("German - Germany", Lookup.Text);

                // The flags OnPremise | Live give three items with NoneSpecified first, as
                // asserted below, so index 2 selects Live.
                Radio.Properties.SetEnumValues(eSku.OnPremise | eSku.Live);
                Assert.Equal(new[] { "NoneSpecified", "OnPremise", "Live" }, Radio.Properties.Items.Cast<DevExpress.XtraEditors.Controls.RadioGroupItem>().Select(i => i.Description).ToArray());
                Radio.SelectedIndex = 2;
                Assert.Equal(eSku.Live, Radio.EditValue);
            }
        }

        /// <summary>
        /// Flat rows that the tree nests through KeyFieldName and ParentFieldName. An empty
        /// ParentId makes a root, so the test data gives two roots, Scripts with the child
        /// account.js, and Reports.
        /// </summary>
        private class Row
        {
            public Row(string Id, string ParentId, string Name)
            {
                this.Id = Id;
                this.ParentId = ParentId;
                this.Name = Name;
            }

            public string Id { get; set; }
            public string ParentId { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Clicks 8 pixels in from the top-left corner of the first column's header, where the
        /// header check box sits. It calls OnMouseUp directly, which only a subclass can reach, so
        /// no mouse-down or real input takes part.
        /// </summary>
        private class ClickableTree : MyTreeList
        {
            public void ClickHeaderCheckBox()
            {
                Rectangle Header = ViewInfo.ColumnsInfo[Columns[0]].Bounds;
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, Header.Left + 8, Header.Top + 8, 0));
            }
        }

        /// <summary>
        /// Pixels of the grey the empty text is drawn in, in the tree's middle band (below any rows).
        /// </summary>
        private static int GreyTextPixels(Bitmap Picture)
        {
            int Count = 0;
            for (int x = 0; x < Picture.Width; x++)
            {
                // Scans a 50-pixel band around the vertical middle. For the 250-pixel-high tree
                // below, that is rows 100 to 149.
                for (int y = Picture.Height / 2 - 25; y < Picture.Height / 2 + 25; y++)
                {
                    Color Pixel = Picture.GetPixel(x, y);
                    // Counts pure greys (R = G = B) whose level is within 29 of 116, that is 87 to
                    // 145, so a white background never counts.
                    if (Pixel.R == Pixel.G && Pixel.G == Pixel.B && Math.Abs(Pixel.R - 116) < 30)
                    {
                        Count++;
                    }
                }
            }
            return Count;
        }

        [Fact]
        public void TreeListHeaderBoxChecksAndClearsAllNodes()
        {
            ClickableTree Tree = new ClickableTree { Size = new Size(300, 250), EmptyRecordsetText = "Nothing to show" };
            Tree.Columns.Add(new TreeListColumn { FieldName = "Name", Caption = "Name", Visible = true, VisibleIndex = 0 });
            Tree.KeyFieldName = "Id";
            Tree.ParentFieldName = "ParentId";
            Tree.OptionsView.ShowCheckBoxes = true;
            using (Form Form = Host(Tree))
            {
                // Drawn before any data source is set, so this picture must show the empty text.
                Bitmap Empty = new Bitmap(Tree.Width, Tree.Height);
                Tree.DrawToBitmap(Empty, new Rectangle(Point.Empty, Tree.Size));
                Tree.DataSource = new List<Row> { new Row("1", "", "Scripts"), new Row("2", "1", "account.js"), new Row("3", "", "Reports") };
                Tree.Refresh();
                Bitmap Filled = new Bitmap(Tree.Width, Tree.Height);
                Tree.DrawToBitmap(Filled, new Rectangle(Point.Empty, Tree.Size));
                Assert.True(GreyTextPixels(Empty) > 30, "the empty text is drawn with no rows");
                Assert.True(GreyTextPixels(Filled) < 5, "no empty text once there are rows");

                // The first click must check all three nodes, the child account.js as well as the
                // two roots. The second click must clear them all.
                Tree.ClickHeaderCheckBox();
                Assert.Equal(3, Tree.CheckedNodes.Count);
                Tree.ClickHeaderCheckBox();
                Assert.Empty(Tree.CheckedNodes);

                // Nodes[1] is the second root, Reports. Checking it alone must leave CheckedNodes
                // holding just that node.
                Tree.Nodes[1].Checked = true;
                Assert.Equal(new[] { Tree.Nodes[1] }, Tree.CheckedNodes.ToArray());

                // With AllowCheckAll off no box is drawn there, so the same click checks nothing.
                Tree.Nodes[1].Checked = false;
                Tree.AllowCheckAll = false;
                Tree.ClickHeaderCheckBox();
                Assert.Empty(Tree.CheckedNodes);
            }
        }

        [Fact]
        public void VersionEditAcceptsAVersionAndRefusesOtherText()
        {
            MyVersionEdit Edit = new MyVersionEdit();
            using (Form Form = Host(Edit))
            {
                Edit.Text = "1.2.3.4";
                Assert.Equal(new Version(1, 2, 3, 4), Edit.Version);
                Edit.Text = "abc";
                Assert.Equal(new Version(1, 2, 3, 4), Edit.Version);
                Assert.Equal("1.2.3.4", Edit.Text);
                Edit.Text = "1a";
                Assert.Equal(new Version(1, 2, 3, 4), Edit.Version);
                // Setting Version writes its string form back into the text, so a two-part version
                // shows as 1.2.
                Edit.Version = new Version(1, 2);
                Assert.Equal("1.2", Edit.Text);
            }
        }
    }
}
