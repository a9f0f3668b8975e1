/// <summary>
/// Lookup editor whose editor name and typed Properties lead to RepositoryEnumLookupEdit; its
/// static constructor registers that editor pairing before first use.
/// </summary>
public class EnumLookupEdit : DevExpress.XtraEditors.LookUpEdit
{
    static EnumLookupEdit()
    {
        RepositoryEnumLookupEdit.Register();
    }

    public EnumLookupEdit()
    {
    }

    public override string EditorTypeName
    {
        get
        {
            return RepositoryEnumLookupEdit.EditorName;
        }
    }


    public new RepositoryEnumLookupEdit Properties
    {
        get
        {
            return base.Properties as RepositoryEnumLookupEdit;
        }
    }
}
