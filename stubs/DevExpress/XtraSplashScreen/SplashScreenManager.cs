// Stand-in for DevExpress.XtraSplashScreen.SplashScreenManager and SplashFormProperties: shows a wait form of the
// given type (without blocking, on the calling thread), passes it captions and descriptions, and closes it.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraSplashScreen
{
    public class SplashFormProperties
    {
        public bool UseFadeInEffect { get; set; }

        public bool UseFadeOutEffect { get; set; }
    }

    public class SplashScreenManager : Component
    {
        private readonly Type mFormType;
        private readonly Form mParentForm;
        private Form mForm;

        /// <summary>
        /// The Properties argument is ignored in this stub, so the form never fades, unlike
        /// DevExpress, which fades it in and out as the properties ask.
        /// </summary>
        public SplashScreenManager(Type WaitFormType, SplashFormProperties Properties)
        {
            mFormType = WaitFormType;
        }

        /// <summary>
        /// UseFadeIn and UseFadeOut are ignored in this stub.
        /// </summary>
        public SplashScreenManager(Form ParentForm, Type WaitFormType, bool UseFadeIn, bool UseFadeOut)
        {
            mParentForm = ParentForm;
            mFormType = WaitFormType;
        }

        public bool IsSplashFormVisible
        {
            get { return mForm != null && !mForm.IsDisposed && mForm.Visible; }
        }

        /// <summary>
        /// The form runs on the calling thread in this stub, so it repaints only when that thread
        /// is free or Refresh is called. DevExpress shows it on a thread of its own.
        /// </summary>
        public void ShowWaitForm()
        {
            if (IsSplashFormVisible)
            {
                return;
            }
            mForm = (Form)Activator.CreateInstance(mFormType);
            mForm.ShowInTaskbar = false;
            mForm.StartPosition = mParentForm != null && mParentForm.Visible ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            if (mParentForm != null && mParentForm.Visible)
            {
                mForm.Show(mParentForm);
            }
            else
            {
                mForm.TopMost = true;
                mForm.Show();
            }
            mForm.Refresh();
        }

        public void SetWaitFormCaption(string Caption)
        {
            WaitForm Form = mForm as WaitForm;
            if (Form != null && !Form.IsDisposed)
            {
                Form.SetCaption(Caption);
                Form.Refresh();
            }
        }

        public void SetWaitFormDescription(string Description)
        {
            WaitForm Form = mForm as WaitForm;
            if (Form != null && !Form.IsDisposed)
            {
                Form.SetDescription(Description);
                Form.Refresh();
            }
        }

        public void CloseWaitForm()
        {
            if (mForm != null)
            {
                if (!mForm.IsDisposed)
                {
                    mForm.Close();
                    mForm.Dispose();
                }
                mForm = null;
            }
        }

        /// <summary>
        /// Returns once the wait form is closed; it is closed on the calling thread, so it already is.
        /// </summary>
        public void WaitForSplashFormClose()
        {
            while (IsSplashFormVisible)
            {
                Application.DoEvents();
            }
        }

        protected override void Dispose(bool Disposing)
        {
            if (Disposing)
            {
                CloseWaitForm();
            }
            base.Dispose(Disposing);
        }
    }
}
