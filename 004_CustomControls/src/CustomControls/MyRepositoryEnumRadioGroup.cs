/*
 * Repository item behind MyEnumRadioGroup. Register adds the editor name, control type, this type,
 * view-info and painter to DevExpress's editor registry, and the UserRepositoryItem attribute
 * names that method for DevExpress to call. Items come from an enum: assigning EnumType lists all
 * members, while the SetEnumValues overloads take a flag mask or an explicit list. Each item's
 * value is the enum member, and its caption is the EnumDisplayValue name or, without one, the
 * member name as written.
 */
namespace CustomControls
{
    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
    public class MyRepositoryEnumRadioGroup : DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup
    {
        /// <summary>
        ///  Gets the editor's name.
        /// </summary>
        internal const string EditorName = "MyEnumRadioGroup";
        static MyRepositoryEnumRadioGroup()
        {
            Register();
        }
        public MyRepositoryEnumRadioGroup()
        {
        }
        public static void Register()
        {
            DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors.Add(
                new DevExpress.XtraEditors.Registrator.EditorClassInfo(
                    EditorName,
                    typeof(MyEnumRadioGroup),
                    typeof(MyRepositoryEnumRadioGroup),
                    typeof(DevExpress.XtraEditors.ViewInfo.RadioGroupViewInfo),
                    new DevExpress.XtraEditors.Drawing.RadioGroupPainter(),
                    true,
                    DevExpress.XtraEditors.Registrator.EditImageIndexes.RadioGroup
                    )
                );
        }

        public override string EditorTypeName
        {
            get
            {
                return EditorName;
            }
        }
        private System.Type mEnumType;
        public System.Type EnumType
        {
            get
            {
                return mEnumType;
            }
            set
            {
                // Assigning the current type does nothing. mEnumType itself is updated only inside
                // SetEnumValues, which the reflective call below reaches.
                if (!object.Equals(EnumType, value))
                {

                    System.Reflection.MethodInfo[] TheMethods = base.GetType().GetMethods();

                    foreach (System.Reflection.MethodInfo TheMethod in TheMethods)
                    {
                        // The generic method has to be closed over a Type known only at run time,
                        // so it is found by reflection. Requiring a first parameter named "List"
                        // picks the list overload, not the flag overload, whose parameter is
                        // FlagEnumValue.
                        if (TheMethod.Name == "SetEnumValues")
                        {
                            System.Reflection.ParameterInfo[] Parameters = TheMethod.GetParameters();

                            if (Parameters.Length > 0)
                            {
                                if (Parameters[0].Name == "List")
                                {
                                    var NewMethod = TheMethod.MakeGenericMethod(value);

                                    // Builds a List<T> of the new enum type and fills it with
                                    // every value Enum.GetValues returns, so setting EnumType
                                    // shows all members.
                                    dynamic newList = System.Activator.CreateInstance(
                                                            Parameters[0].ParameterType.GetGenericTypeDefinition().MakeGenericType(value)
                                                        );
                                    foreach (var TheValue in System.Enum.GetValues(value))
                                    {
                                        newList.Add(TheValue);
                                    }
                                    NewMethod.Invoke(this, new object[] { newList });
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

                // A member is kept when all its bits are set in the mask. With None=0, Read=1,
                // Write=2, Exec=4 and a mask of 3, None, Read and Write are kept and Exec is
                // dropped; a zero member is always kept. Convert.ToInt32 throws OverflowException
                // for members outside the Int32 range.
                if ((System.Convert.ToInt32(TheValues[i]) & System.Convert.ToInt32(FlagEnumValue)) == System.Convert.ToInt32(TheValues[i]))
                {
                    Input.Add(TheValues[i]);
                }

            }
            SetEnumValues(Input);

        }
        public void SetEnumValues<EnumType>(System.Collections.Generic.List<EnumType> List)
        {
            // Existing items are cleared first, so each call replaces the group's contents.
            this.Items.Clear();
            mEnumType = typeof(EnumType);
            System.Reflection.FieldInfo[] TheFields = typeof(EnumType).GetFields();

            foreach (EnumType TheValue in List)
            {
                foreach (System.Reflection.FieldInfo TheField in TheFields)
                {
                    // Only a value whose formatted name equals a field gets an item. Flag
                    // combinations and undefined numbers in the list therefore add nothing, while
                    // a value listed twice adds two items.
                    if (TheField.Name == System.Enum.Format(typeof(EnumType), TheValue, "G"))
                    {
                        EnumDisplayValue Attribute = System.Attribute.GetCustomAttribute(
                                TheField,
                                typeof(EnumDisplayValue)
                            ) as EnumDisplayValue;
                        if (Attribute != null)
                        {
                            Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(
                                    System.Enum.Parse(typeof(EnumType), TheField.Name),
                                    Attribute.DisplayName
                                ));
                        }
                        else
                        {
                            Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(
                                    System.Enum.Parse(typeof(EnumType), TheField.Name),
                                    TheField.Name
                                ));
                        }
                    }
                }
            }



        }

    }
}
