/*
 * Sets up the settings object for the version editor. Each new instance limits input with a
 * regular-expression mask that also formats the display. The type's static constructor registers
 * the editor name with DevExpress, pairing this repository type with the MyVersionEdit control,
 * the text-edit view info and its painter.
 */
#region

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

#endregion

namespace CustomControls
{
    [UserRepositoryItem("Register")]
    public class MyRepositoryVersionEdit : RepositoryItemTextEdit
    {
        internal const string MyRepositoryVersionEditName = "MyVersionEdit";

        static MyRepositoryVersionEdit()
        {
            Register();
        }

        public MyRepositoryVersionEdit()
        {
            Mask.MaskType = MaskType.RegEx;
            Mask.EditMask = @"\d+.\d+.\d+.\d+";
            Mask.UseMaskAsDisplayFormat = true;
        }

        public static void Register()
        {
            // The name passed here matches EditorTypeName in both classes, which lets the registry
            // map between the control and its repository item.
            EditorRegistrationInfo.Default.Editors.Add(
                new EditorClassInfo(MyRepositoryVersionEditName, typeof(MyVersionEdit), typeof(MyRepositoryVersionEdit),
                    typeof(DevExpress.XtraEditors.ViewInfo.TextEditViewInfo),
                    new DevExpress.XtraEditors.Drawing.TextEditPainter(), true, default(EditImageIndexes)));
        }

        public override string EditorTypeName
        {
            get { return MyRepositoryVersionEditName; }
        }

        public override string GetDisplayText(object editValue)
        {
            return base.GetDisplayText(editValue);
        }
    }
}
