// Stand-in for DevExpress.XtraWaitForm.WaitForm: the base of a wait form shown by SplashScreenManager, told its
// caption and description through SetCaption and SetDescription.
using DevExpress.XtraEditors;

namespace DevExpress.XtraWaitForm
{
    public class WaitForm : XtraForm
    {
        public virtual void SetCaption(string Caption)
        {
            Text = Caption;
        }

        public virtual void SetDescription(string Description)
        {
        }
    }
}
