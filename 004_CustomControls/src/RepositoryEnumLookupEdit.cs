/*
 * Repository item behind EnumLookupEdit that fills a lookup dropdown from an enum. Register adds
 * the editor to DevExpress's registry. Setting EnumType, or calling a SetEnumValues overload,
 * builds a list of value/display pairs and binds it as the data source. Display names come from
 * the EnumDisplayValue attribute or, without one, from the member name split into words.
 * MaxDropDownRows caps the dropdown's row count, SortOrder sets the single column's sort, and the
 * popup width follows the editor's.
 */
using System.Linq;

[DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
public class RepositoryEnumLookupEdit : DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit
{
    internal const string EditorName = "EnumLookupEdit";
    static RepositoryEnumLookupEdit()
    {
        Register();
    }
    private System.Type mEnumType;

    /// <summary>
    /// Read only when SetEnumValues runs, so changing it afterwards takes effect on the next fill.
    /// </summary>
    private int mMaxDropDownRows = 10;

    /// <summary>
    /// Used for the column created on the first fill, and pushed to that column when changed later.
    /// </summary>
    private DevExpress.Data.ColumnSortOrder mSortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

    public RepositoryEnumLookupEdit()
    {
    }

    public static void Register()
    {
        DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors.Add(
            new DevExpress.XtraEditors.Registrator.EditorClassInfo(
                EditorName,
                typeof(EnumLookupEdit),
                typeof(RepositoryEnumLookupEdit),
                typeof(DevExpress.XtraEditors.ViewInfo.LookUpEditViewInfo),
                new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true, DevExpress.XtraEditors.Registrator.EditImageIndexes.LookUpEdit));
    }

    public override string EditorTypeName
    {
        get
        {
            return EditorName;
        }
    }

    public System.Type EnumType
    {
        get { return mEnumType; }
        set
        {
            // Finds by reflection the generic SetEnumValues overload whose first parameter is
            // named "List", closes it over the new type and passes it a List of every member,
            // which also sets mEnumType; assigning the current type does nothing.
            if (!object.Equals(EnumType, value))
            {
                System.Collections.Generic.List<System.Reflection.MethodInfo> TheMethods = base.GetType().GetMethods().ToList();
                for (int i = 0; i < TheMethods.Count; i++)
                {
                    System.Reflection.MethodInfo TheMethod = TheMethods[i];
                    if (TheMethod.Name == "SetEnumValues")
                    {
                        System.Collections.Generic.List<System.Reflection.ParameterInfo> Parameters = TheMethod.GetParameters().ToList();
                        if (Parameters.Count > 0)
                        {
                            if (Parameters[0].Name == "List")
                            {
                                TheMethod = TheMethod.MakeGenericMethod(value);
                                dynamic newList = System.Activator.CreateInstance(
                                                        Parameters[0].ParameterType.GetGenericTypeDefinition().MakeGenericType(value)
                                                    );

                                foreach (var TheValue in System.Enum.GetValues(value))
                                {
                                    newList.Add(TheValue);
                                }
                                TheMethod.Invoke(this, new object[] { newList });
                                break;
                            }
                        }

                    }

                }

            }
        }

    }

    public void SetEnumValues<EnumType>(EnumType FlagEnumValue)
    {
        EnumType[] TheValues = (EnumType[])System.Enum.GetValues(typeof(EnumType));
        System.Collections.Generic.List<EnumType> Input = new System.Collections.Generic.List<EnumType>();
        for (int i = 0; i <= (TheValues.Length) - 1; i++)
        {

            // Keeps each member whose bits all lie in the mask, such as 1 and 2 in a mask of 3,
            // plus any zero member; values outside Int32 make Convert.ToInt32 throw.
            if ((System.Convert.ToInt32(TheValues[i]) & System.Convert.ToInt32(FlagEnumValue)) == System.Convert.ToInt32(TheValues[i]))
            {
                Input.Add(TheValues[i]);
            }

        }
        SetEnumValues(Input);

    }

    public int MaxDropDownRows
    {
        get { return mMaxDropDownRows; }
        set { mMaxDropDownRows = value; }
    }

    /// <summary>
    /// Row object for the data source: ValueMember and DisplayMember name its Value and
    /// DisplayValue properties, and ToString returns the display text.
    /// </summary>
    private class LookupEditEnumValue
    {
        private object mValue;
        private string mDisplayValue;

        public LookupEditEnumValue(object Value, string DisplayValue)
        {
            mValue = Value;
            mDisplayValue = DisplayValue;
        }


        public object Value
        {
            get { return mValue; }
        }

        public string DisplayValue
        {
            get { return mDisplayValue; }
        }

        public override string ToString()
        {
            return DisplayValue;
        }
    }

    public void SetEnumValues<EnumType>(System.Collections.Generic.List<EnumType> List)
    {
        // The old data source is cleared before the members and columns change, and the new list
        // is bound only at the end.
        DataSource = null;
        System.Collections.Generic.List<LookupEditEnumValue> TheValues = new System.Collections.Generic.List<LookupEditEnumValue>();

        this.DisplayMember = "DisplayValue";
        this.ValueMember = "Value";
        // A column is added only on the first fill, so later calls keep the existing column and
        // its sort order.
        if (this.Columns.Count == 0)
        {
            this.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayValue", "Value", 0, DevExpress.Utils.FormatType.None, null, true, DevExpress.Utils.HorzAlignment.Default, SortOrder));
        }
        this.ShowFooter = false;
        this.ShowHeader = false;
        mEnumType = typeof(EnumType);
        System.Reflection.FieldInfo[] TheFields = typeof(EnumType).GetFields();

        foreach (EnumType TheValue in List)
        {
            foreach (System.Reflection.FieldInfo TheField in TheFields)
            {
                // Values that are not a single defined member, such as flag combinations, get no
                // row.
                if (TheField.Name == System.Enum.Format(typeof(EnumType), TheValue, "G"))
                {
                    CustomControls.EnumDisplayValue Attribute = System.Attribute.GetCustomAttribute(
                            TheField,
                            typeof(CustomControls.EnumDisplayValue)
                        ) as CustomControls.EnumDisplayValue;
                    if (Attribute != null)
                    {
                        TheValues.Add(new LookupEditEnumValue(System.Enum.Parse(mEnumType, TheField.Name), Attribute.DisplayName));
                    }
                    else
                    {
                        // The fallback splits the name into words, so "FirstName" shows as "First
                        // Name".
                        TheValues.Add(new LookupEditEnumValue(System.Enum.Parse(mEnumType, TheField.Name), CustomControls.EnumDisplayValue.GetDisplayName(TheField.Name)));

                    }
                }
            }
        }

        // The dropdown shows one row per value, up to the cap: 4 values with the default 10 give 4
        // rows, and 25 values give 10.
        if (TheValues.Count < MaxDropDownRows)
        {
            DropDownRows = TheValues.Count;
        }
        else
        {
            DropDownRows = MaxDropDownRows;
        }
        this.DataSource = TheValues;
    }

    public override DevExpress.XtraEditors.BaseEdit CreateEditor()
    {
        DevExpress.XtraEditors.BaseEdit TheBaseEdit = base.CreateEditor();
        // The popup width follows the width of the editor just created.
        this.PopupWidth = TheBaseEdit.Width;
        return TheBaseEdit;
    }

    public DevExpress.Data.ColumnSortOrder SortOrder
    {
        get { return mSortOrder; }
        set
        {
            mSortOrder = value;
            // Before the first fill there is no column, so only the field changes, and the column
            // picks the value up when it is created.
            if (this.Columns.Count > 0)
            {
                this.Columns[0].SortOrder = value;
            }
        }
    }


}
