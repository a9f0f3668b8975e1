/*
 * Keeps a System.Version in step with the text of a DevExpress text editor. Each proposed edit
 * value is parsed into Version inside OnEditValueChanging, with mIsUpdatingVersion set so that the
 * Version setter stores the value without writing Text back. Setting Version from outside instead
 * rewrites Text, and text that cannot be parsed cancels the change.
 */
#region

using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

#endregion

namespace CustomControls
{
    public class MyVersionEdit : TextEdit
    {
        private bool mIsUpdatingVersion;
        private Version mVersion;

        static MyVersionEdit()
        {
            MyRepositoryVersionEdit.Register();
        }

        public MyVersionEdit()
        {
        }

        public override string EditorTypeName
        {
            get { return "MyVersionEdit"; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Specifies settings specific to the current editor.")]
        [Category("Properties")]
        public MyRepositoryVersionEdit Properties
        {
            get { return (MyRepositoryVersionEdit) base.Properties; }
        }

        protected override void OnEditValueChanging(ChangingEventArgs e)
        {
            base.OnEditValueChanging(e);
            mIsUpdatingVersion = true;

            if (e.NewValue != null && (string) e.NewValue != string.Empty)
            {
                try
                {
                // The Version string constructor rejects a single number, so input such as "5" is
                // built from its parsed integer as 5.0.
                if (((string) e.NewValue).IndexOf(".") < 0)
                {
                    Version = new Version(int.Parse((string) e.NewValue), 0);
                }
                else if (((string) e.NewValue).LastIndexOf(".") == ((string) e.NewValue).Length - 1)
                {
                    // A trailing dot, as in "1.2." while the user is still typing, is completed to
                    // "1.2.0".
                    Version = new Version((string) e.NewValue + "0");
                }
                else
                {
                    Version = new Version((string) e.NewValue);
                }
                }
                catch (FormatException)
                {
                    // Non-numeric text, negative or missing parts, and numbers beyond int range
                    // all cancel the change, and the previous Version stays in place.
                    e.Cancel = true;
                }
                catch (ArgumentException)
                {
                    e.Cancel = true;
                }
                catch (OverflowException)
                {
                    e.Cancel = true;
                }
            }
            else
            {
                Version = null;
            }

            mIsUpdatingVersion = false;
        }

        public Version Version
        {
            get
            {
                return mVersion;
            }
            set
            {
                mVersion = value;

                // This is skipped while the edit value is changing, because Text already holds the
                // value that is being parsed.
                if (!mIsUpdatingVersion)
                {
                    if (mVersion != null)
                    {
                        // All parts the Version defines are written.
                        Text = mVersion.ToString();
                    }
                    else
                    {
                        Text = null;
                    }
                }
            }
        }
    }
}
