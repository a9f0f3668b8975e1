/*
 * Drives modal dialogs from inside their own message loops. UserScript runs queued steps one per
 * timer tick and answers any XtraMessageBoxForm with OK while recording its text, so a test can
 * call ShowDialog and assert once it returns. Its static helpers find controls by name, pump
 * messages until a condition holds, find an open form by type and read private fields by
 * reflection. The two tests use it to fill frmTextInput and frmPrintDialog and then check what
 * each dialog hands back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MyXtraForms;
using Xunit;

namespace CRMSolutionManager.Tests
{
    /// <summary>
    /// Plays the user's part while a dialog is shown modally: runs each step from a timer, and
    /// answers every message box with OK, keeping its text.
    /// </summary>
    internal class UserScript : IDisposable
    {
        private readonly Queue<Action> mSteps;
        /// <summary>
        /// Steps run 100 ms apart. The Tick handler stops this timer before running a step and
        /// starts it again afterwards, so a slow step (one that calls WaitFor, say) is never
        /// overlapped by the next tick.
        /// </summary>
        private readonly System.Windows.Forms.Timer mStepTimer = new System.Windows.Forms.Timer { Interval = 100 };
        /// <summary>
        /// Polls every 50 ms for the whole life of the object, independently of the step queue, so
        /// message boxes are answered whichever step raised them.
        /// </summary>
        private readonly System.Windows.Forms.Timer mBoxTimer = new System.Windows.Forms.Timer { Interval = 50 };
        public readonly List<string> MessageBoxes = new List<string>();

        public UserScript(params Action[] Steps)
        {
            mSteps = new Queue<Action>(Steps);
            mStepTimer.Tick += (sender, e) =>
            {
                mStepTimer.Stop();
                // When the queue is empty the timer stays stopped. The script never closes the
                // dialog itself, so the last step must end it (for example by pressing OK), or
                // ShowDialog never returns.
                if (mSteps.Count > 0)
                {
                    mSteps.Dequeue()();
                    mStepTimer.Start();
                }
            };
            mBoxTimer.Tick += (sender, e) =>
            {
                // Only the first open message box is handled per tick; a second one waits for a
                // later tick.
                XtraMessageBoxForm Box = Application.OpenForms.OfType<XtraMessageBoxForm>().FirstOrDefault();
                if (Box != null)
                {
                    MessageBoxes.Add(Box.MessageText);
                    Box.PerformClick(DialogResult.OK);
                }
            };
            mStepTimer.Start();
            mBoxTimer.Start();
        }

        public static T Find<T>(Control Parent, string Name) where T : Control
        {
            // Searches nested controls too. Single throws when no control or more than one control
            // has that name, so a renamed control fails the test at once instead of being skipped.
            return (T)Parent.Controls.Find(Name, true).Single();
        }

        public static void PressOK(Form Dialog)
        {
            Find<SimpleButton>(Dialog, "SimpleButtonOK").PerformClick();
        }

        /// <summary>
        /// Lets the screens work until the condition holds (a minute at most).
        /// </summary>
        public static void WaitFor(Func<bool> Condition)
        {
            // Returns after a minute even if the condition is still false, so callers see the
            // failure in their own assertions rather than hanging.
            DateTime Until = DateTime.Now.AddMinutes(1);
            while (!Condition() && DateTime.Now < Until)
            {
                // DoEvents lets the dialog's message loop run timers and BeginInvoke callbacks
                // while the step waits on that same thread; the short sleep keeps the loop from
                // spinning.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static T Open<T>() where T : Form
        {
            // Returns null when no form of that type is open.
            return Application.OpenForms.OfType<T>().FirstOrDefault();
        }

        public static T Field<T>(object Owner, string Name)
        {
            // Finds only non-public instance fields declared on the runtime type. For an unknown
            // name GetField returns null, and the GetValue call then throws.
            return (T)Owner.GetType().GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Owner);
        }

        public void Dispose()
        {
            mStepTimer.Dispose();
            mBoxTimer.Dispose();
        }
    }

    public class DialogTests
    {
        [Fact]
        public void TextInputRefusesAnEmptyValueAndReturnsTheTypedOne()
        {
            using (frmTextInput Dialog = new frmTextInput("Log on", "Password:", true))
            using (UserScript User = new UserScript(
                () => UserScript.PressOK(Dialog),
                () => UserScript.Find<TextEdit>(Dialog, "TextEdit1").Text = "s3cret",
                () => UserScript.PressOK(Dialog)))
            {
                // The script presses OK with the box empty, which raises one message box, then
                // types the value and presses OK again; hence exactly one recorded message.
                Assert.Equal(DialogResult.OK, Dialog.ShowDialog());
                Assert.Single(User.MessageBoxes);
                Assert.Equal("s3cret", Dialog.EditValueText);
                // The dialog was built with true as its third argument, and the test expects the
                // text box to mask input with '*'.
                Assert.Equal('*', UserScript.Find<TextEdit>(Dialog, "TextEdit1").Properties.PasswordChar);
            }
        }

        [Fact]
        public void PrintDialogReturnsPagesPerSheetAndPageRangeWhenItsPrinterQueryFails()
        {
            var Failures = new List<Exception>();
            // Exceptions thrown inside the dialog's message loop go to Application.ThreadException
            // instead of ending the test; they are collected so they can be counted.
            ThreadExceptionEventHandler Handler = (sender, e) => Failures.Add(e.Exception);
            Application.ThreadException += Handler;
            try
            {
                var Settings = new MyXtraForms.PrinterSettings();
                using (frmPrintDialog Dialog = new frmPrintDialog(ref Settings))
                using (UserScript User = new UserScript(
                    () => UserScript.Find<ImageComboBoxEdit>(Dialog, "ImageComboBoxEditPagesPerSheet").EditValue = ePagesPerSheet.Four,
                    () => UserScript.Find<TextEdit>(Dialog, "TextEditPageRange").Text = "1-3,5",
                    () => UserScript.PressOK(Dialog)))
                {
                    Assert.Equal(DialogResult.OK, Dialog.ShowDialog());
                    // No WMI here: loading the printer list fails as the code's late-bound query does.
                    Assert.Single(Failures);
                    Assert.Equal(ePagesPerSheet.Four, Settings.PagesPerSheet);
                    Assert.Equal("1-3,5", Settings.PageRanges);
                    // Typing a page range is expected to switch the print range to SomePages.
                    Assert.Equal(System.Drawing.Printing.PrintRange.SomePages, Settings.PrintRange);
                }
            }
            finally
            {
                // The handler is static state on Application, so it is removed even when an
                // assertion fails.
                Application.ThreadException -= Handler;
            }
        }
    }
}
