/*
 * A DevExpress radio group whose editor name and typed Properties lead to
 * MyRepositoryEnumRadioGroup; its static constructor registers that pairing before any instance is
 * made, and instances start with a transparent background.
 */
namespace CustomControls
{
    public class MyEnumRadioGroup : DevExpress.XtraEditors.RadioGroup
    {
        static MyEnumRadioGroup()
        {
            MyRepositoryEnumRadioGroup.Register();
        }

        public MyEnumRadioGroup()
        {
            BackColor = System.Drawing.Color.Transparent;
        }

        public override string EditorTypeName
        {
            get
            {
                return MyRepositoryEnumRadioGroup.EditorName;
            }
        }


        public new MyRepositoryEnumRadioGroup Properties
        {
            get
            {
                return base.Properties as MyRepositoryEnumRadioGroup;
            }
        }
    }
}
