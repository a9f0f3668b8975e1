/*
 * Runs each custom editor and dialog with no user present. The editors sit on a plain form and get
 * their values set in code, and every result is written to the console. Before ShowDialog, each
 * dialog gets a scripted list of steps from PlayUser, which drives it from timers that tick inside
 * the modal loop. Find locates controls by the names the dialogs give them, and PressOK clicks the
 * OK button that frmOKCancelBase creates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CRM_Solution_Manager_Common;
using CustomControls;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using MyXtraForms;

namespace ControlsExample
{
    /// <summary>
    /// Opens each custom control and dialog as a screen of the program does, does the user's part
    /// from a timer (there is nobody at the screen), and prints what each gives back.
    /// </summary>
    internal static class Program
    {
        private class Folder
        {
            public string Id { get; set; }
            public string ParentId { get; set; }
            public string Name { get; set; }
        }

        [STAThread]
        private static void Main()
        {
            // Exceptions thrown in UI event handlers, including the timed steps inside a dialog,
            // are printed here instead of ending the program, so a dialog that rejects input still
            // lets the run go on.
            Application.ThreadException += (sender, e) => Console.WriteLine("  (the dialog reported: " + e.Exception.Message + ")");

            EnumLookupEdit Lookup = new EnumLookupEdit { Width = 200 };
            MyEnumRadioGroup Radio = new MyEnumRadioGroup { Top = 30, Size = new Size(200, 80) };
            MyVersionEdit Version = new MyVersionEdit { Top = 120, Width = 200 };
            MyTreeList Tree = new MyTreeList { Left = 210, Size = new Size(250, 200) };
            Tree.Columns.Add(new TreeListColumn { FieldName = "Name", Caption = "Name", Visible = true, VisibleIndex = 0 });
            Tree.KeyFieldName = "Id";
            Tree.ParentFieldName = "ParentId";
            Tree.OptionsView.ShowCheckBoxes = true;
            Form Screen = new Form { ClientSize = new Size(470, 210), Text = "Controls" };
            Screen.Controls.AddRange(new Control[] { Lookup, Radio, Version, Tree });
            Screen.Show();

            Lookup.Properties.SetEnumValues(new List<eLanguageCode> { eLanguageCode.English_UnitedStates, eLanguageCode.German_Germany });
            Lookup.EditValue = eLanguageCode.German_Germany;
            Console.WriteLine("EnumLookupEdit shows \"" + Lookup.Text + "\", EditValue " + Lookup.EditValue);

            Radio.Properties.SetEnumValues(eSku.OnPremise | eSku.Live);
            Radio.SelectedIndex = 1;
            Console.WriteLine("MyEnumRadioGroup offers " + string.Join(", ", Radio.Properties.Items.Cast<DevExpress.XtraEditors.Controls.RadioGroupItem>().Select(i => i.Description)) + "; EditValue " + Radio.EditValue);

            Version.Text = "6.1.1.132";
            // The second value is not a version, so the printed Version shows what the edit kept
            // after invalid text.
            Version.Text = "not a version";
            Console.WriteLine("MyVersionEdit kept " + Version.Version + " after \"not a version\" was typed");

            Tree.DataSource = new List<Folder> { new Folder { Id = "1", Name = "Scripts" }, new Folder { Id = "2", ParentId = "1", Name = "account.js" }, new Folder { Id = "3", Name = "Reports" } };
            Tree.SelectAll();
            Console.WriteLine("MyTreeList checked " + string.Join(", ", Tree.CheckedNodes.Select(n => n.GetDisplayText(0))));
            Tree.UnSelectAll();
            Console.WriteLine("MyTreeList after clearing: " + Tree.CheckedNodes.Count + " checked");

            frmTextInput Input = new frmTextInput("Log on", "Password:", true);
            // OK is pressed once before any text is entered, so the dialog's handling of an empty
            // entry shows in the output before the text is typed and OK is pressed again. PlayUser
            // must be set up before ShowDialog, because its steps start from the Shown event and
            // ShowDialog returns only when the dialog closes.
            PlayUser(Input, () => PressOK(Input), () => Find<TextEdit>(Input, "TextEdit1").Text = "s3cret", () => PressOK(Input));
            Console.WriteLine("frmTextInput returned " + Input.ShowDialog() + " with \"" + Input.EditValueText + "\"");

            MyXtraForms.PrinterSettings Settings = new MyXtraForms.PrinterSettings();
            // Settings is passed by reference, so what is printed after ShowDialog is whatever the
            // dialog left in it.
            frmPrintDialog Print = new frmPrintDialog(ref Settings);
            PlayUser(Print,
                () => Find<ImageComboBoxEdit>(Print, "ImageComboBoxEditPagesPerSheet").EditValue = ePagesPerSheet.Four,
                () => Find<TextEdit>(Print, "TextEditPageRange").Text = "1-3,5",
                () => PressOK(Print));
            Console.WriteLine("frmPrintDialog returned " + Print.ShowDialog() + ": " + Settings.PagesPerSheet + " pages per sheet, pages " + Settings.PageRanges + ", " + Settings.PrintRange);
            Screen.Close();
        }

        private static T Find<T>(Control Parent, string Name) where T : Control
        {
            // Searches all nested controls by name; Single throws when the name matches no control
            // or more than one.
            return (T)Parent.Controls.Find(Name, true).Single();
        }

        private static void PressOK(Form Dialog)
        {
            // PerformClick goes through the OK button's Click handler, so the dialog's OnOKPressed
            // checks run just as for a real click.
            Find<SimpleButton>(Dialog, "SimpleButtonOK").PerformClick();
        }

        /// <summary>
        /// Runs the steps one per tick once the dialog is up, and answers any message box with OK.
        /// </summary>
        private static void PlayUser(Form Dialog, params Action[] Steps)
        {
            Queue<Action> Pending = new Queue<Action>(Steps);
            Timer StepTimer = new Timer { Interval = 200 };
            Timer BoxTimer = new Timer { Interval = 100 };
            StepTimer.Tick += (sender, e) =>
            {
                // The step timer is stopped while a step runs, so a step that opens a message box,
                // whose modal loop keeps timers ticking, is not re-entered. It restarts only after
                // the step returns and stays stopped once the queue is empty. Three steps run
                // roughly 200, 400 and 600 ms after Shown, plus the time each step takes.
                StepTimer.Stop();
                if (Pending.Count > 0)
                {
                    Pending.Dequeue()();
                    StepTimer.Start();
                }
            };
            // This separate, faster timer answers message boxes even while a step is still blocked
            // inside one.
            BoxTimer.Tick += (sender, e) =>
            {
                XtraMessageBoxForm Box = Application.OpenForms.OfType<XtraMessageBoxForm>().FirstOrDefault();
                if (Box != null)
                {
                    Console.WriteLine("  message box: " + Box.MessageText);
                    Box.PerformClick(DialogResult.OK);
                }
            };
            // Starting on Shown means that no step runs before the dialog is on screen.
            Dialog.Shown += (sender, e) =>
            {
                StepTimer.Start();
                BoxTimer.Start();
            };
            // The timers are disposed with the dialog, so they stop ticking once it has closed.
            Dialog.FormClosed += (sender, e) =>
            {
                StepTimer.Dispose();
                BoxTimer.Dispose();
            };
        }
    }
}
