/*
 * Builds the source text of early-bound proxy classes with CodeDom and returns it as strings.
 * GetProxyClass makes one partial class per entity, and GetBaseClass makes the shared base those
 * classes derive from. Both go through GenerateCode with the namespace GetNamespace picks, so
 * every class lands in the same namespace. Names are made in two steps: text from a label or
 * logical name becomes an identifier, then a number is appended until no taken name matches. The
 * generated base keeps a static Type-to-logical-name map that each proxy's static constructor
 * fills, and its generic helpers read that map to know which entity to query.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Metadata;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    /// <summary>
    /// Writes early-bound proxy classes, in C# or VB, for the entities of the metadata cache: one
    /// class per entity, deriving from a BaseProxyClass written into the project beside them,
    /// with a typed property per attribute and a method per one-to-many relationship. The
    /// classes of related entities are named as the project already names them.
    /// </summary>
    internal class ProxyClassHelper
    {
        #region Constants

        /// <summary>
        /// The generated code refers to the base class by this text alone: as each proxy's base
        /// type, as the target of its static calls, and as the file name. Changing it changes all
        /// of them together.
        /// </summary>
        private const string BaseClassName = "BaseProxyClass";
        /// <summary>
        /// Every SDK type in the generated code is written by a full name built from this prefix,
        /// so the emitted files need no imports.
        /// </summary>
        private const string SdkNamespace = "Microsoft.Xrm.Sdk";

        /// <summary>
        /// Members of the base class, which a property may not hide.
        /// </summary>
        private static readonly string[] mReservedNames = { "Entity", "Id", "Properties", "GetLogicalName", "GetPropertyValue", "SetPropertyValue", "Save", "ToEntityReference", "GetRelatedOneToManyEntities" };

        #endregion

        #region Member Variables

        private EntityMetdataCollection mEntities;
        private Version mOrganizationVersion;
        /// <summary>
        /// Picks the code provider, the file extension, and whether a Visual Studio namespace is
        /// emitted; any value other than VB yields C#.
        /// </summary>
        private eProgrammingLanguage mProgrammingLanguage;
        /// <summary>
        /// Supplies the naming method and pattern for classes and properties, and the folder of the
        /// base class file.
        /// </summary>
        private OrganizationPreferences mPreferences;

        #endregion

        #region Constructor(s)

        public ProxyClassHelper(EntityMetdataCollection Entities, Version OrganizationVersion, eProgrammingLanguage ProgrammingLanguage, OrganizationPreferences Preferences)
        {
            // The arguments are stored as given; none is checked for null here.
            mEntities = Entities;
            mOrganizationVersion = OrganizationVersion;
            mProgrammingLanguage = ProgrammingLanguage;
            mPreferences = Preferences;
        }

        #endregion

        #region Naming

        private static CodeDomProvider GetProvider(eProgrammingLanguage ProgrammingLanguage)
        {
            // "VisualBasic" and "CSharp" are language names that CodeDomProvider.CreateProvider
            // accepts; a new provider is created on each call.
            return CodeDomProvider.CreateProvider(ProgrammingLanguage == eProgrammingLanguage.VB ? "VisualBasic" : "CSharp");
        }

        /// <summary>
        /// A class name for the entity that none of the names already given has: its display name
        /// (or logical name) put in the naming pattern, made a valid identifier, and numbered when
        /// taken ("Account", "Account1", ...). VB names differ only by case are taken too.
        /// </summary>
        public static string GetValidClassDisplayName(List<string> CurrentClassNames, EntityMetadata Entity, bool UseLogicalName, string Pattern, eProgrammingLanguage ProgrammingLanguage)
        {
            // The conditional binds looser than ??, so a missing or blank display label falls back
            // to the logical name only when display names are wanted.
            string Name = UseLogicalName ? Entity.LogicalName : GetLabel(Entity.DisplayName) ?? Entity.LogicalName;
            // Pattern is a composite format with the name as {0}, so "{0}Proxy" turns "Account"
            // into "AccountProxy". A pattern without {0} gives every class the same text and
            // leaves the numbering to tell them apart. A malformed pattern or a higher placeholder
            // makes string.Format throw a FormatException.
            Name = string.Format(string.IsNullOrEmpty(Pattern) ? "{0}" : Pattern, Name);
            // Uniqueness is checked on the finished identifier, so "Account-Name" and "Account
            // Name", which both clean up to "AccountName", still get distinct names.
            return GetUniqueName(GetValidIdentifier(Name, ProgrammingLanguage), CurrentClassNames, ProgrammingLanguage);
        }

        private static string GetLabel(Label Label)
        {
            if (Label == null)
            {
                return null;
            }
            // The user's own language label is preferred, else the first label in the list. A
            // whitespace-only label counts as missing, so the caller falls back to the logical
            // name.
            LocalizedLabel Localized = Label.UserLocalizedLabel ?? Label.Labels.FirstOrDefault();
            return Localized == null || string.IsNullOrWhiteSpace(Localized.Label) ? null : Localized.Label;
        }

        /// <summary>
        /// Letters and digits of the name, each word capitalized ("Account Name" and
        /// "account_name" give "AccountName"); a name that starts with a digit or is a keyword is
        /// prefixed with "_".
        /// </summary>
        private static string GetValidIdentifier(string Name, eProgrammingLanguage ProgrammingLanguage)
        {
            StringBuilder Identifier = new StringBuilder();
            // Any character that isn't a letter or digit is dropped and starts a new word. Only
            // the first letter of each word is raised and the rest keep their case, so "ACCOUNT
            // name" gives "ACCOUNTName".
            bool StartOfWord = true;
            foreach (char CharTemp in Name)
            {
                if (char.IsLetterOrDigit(CharTemp))
                {
                    Identifier.Append(StartOfWord ? char.ToUpperInvariant(CharTemp) : CharTemp);
                    StartOfWord = false;
                }
                else
                {
                    StartOfWord = true;
                }
            }
            string Result = Identifier.ToString();
            // Capitalizing already clears most C# keywords ("class" becomes "Class"). VB keywords
            // ignore case, though, so there the provider check turns "class" into "_Class". A name
            // with no letters or digits becomes "_", and "1st Name" becomes "_1stName".
            if (Result.Length == 0 || char.IsDigit(Result[0]) || !GetProvider(ProgrammingLanguage).IsValidIdentifier(Result))
            {
                Result = "_" + Result;
            }
            return Result;
        }

        private static string GetUniqueName(string Name, IEnumerable<string> TakenNames, eProgrammingLanguage ProgrammingLanguage)
        {
            // VB identifiers ignore case, so there "account" collides with "Account"; for C# the
            // comparison is exact.
            StringComparer Comparer = ProgrammingLanguage == eProgrammingLanguage.VB ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;
            HashSet<string> Taken = new HashSet<string>(TakenNames, Comparer);
            string Result = Name;
            // The number is appended to the base name each time, not to the last try. With
            // "Account" and "Account1" taken, the loop tries "Account1" and returns "Account2". A
            // name not yet taken is returned unchanged.
            for (int Number = 1; Taken.Contains(Result); Number++)
            {
                Result = Name + Number;
            }
            return Result;
        }

        /// <summary>
        /// The namespace of the project's proxy classes: the one an existing proxy file declares,
        /// else the Visual Studio project's default namespace, else the project's name.
        /// </summary>
        private string GetNamespace(ProjectBase Project)
        {
            // Only proxy files still present on disk count, and the first with a non-empty
            // namespace wins, so new classes join the namespace existing ones use.
            string Namespace = Project.Files.OfType<ProxyFile>().Where(FileTemp => System.IO.File.Exists(FileTemp.FilePath)).Select(FileTemp => FileTemp.NameSpace).FirstOrDefault(NameTemp => !string.IsNullOrEmpty(NameTemp));
            if (!string.IsNullOrEmpty(Namespace))
            {
                return Namespace;
            }
            EnvDTE.Project VisualStudioProject = VisualStudioHelper.FindVisualStudioProject(Project);
            if (VisualStudioProject == null)
            {
                // Without a Visual Studio project, the project's name (or "Proxies" when it has
                // none) is split at dots and each part made an identifier, so "my.crm tools" gives
                // "My.CrmTools".
                return string.Join(".", (Project.Name ?? "Proxies").Split('.').Select(PartTemp => GetValidIdentifier(PartTemp, mProgrammingLanguage)));
            }
            // A VB project's root namespace is implied, so its classes declare none of their own.
            return mProgrammingLanguage == eProgrammingLanguage.VB ? string.Empty : VisualStudioProject.Properties.Item("DefaultNamespace").Value.ToString();
        }

        #endregion

        #region Proxy Classes

        /// <summary>
        /// The source of the proxy class of an entity. ProxyClassNames maps the logical names of
        /// the project's entities to their class names; an entity missing from it is named afresh.
        /// </summary>
        public string GetProxyClass(ProjectBase Project, EntityMetadata Entity, Dictionary<string, string> ProxyClassNames)
        {
            string ClassName;
            // A class name already in the map is kept, so regenerating an entity doesn't rename
            // its class. An absent or empty entry gets a new name that avoids every class name in
            // the map. That new name is not written back into ProxyClassNames here.
            if (!ProxyClassNames.TryGetValue(Entity.LogicalName, out ClassName) || string.IsNullOrEmpty(ClassName))
            {
                ClassName = GetValidClassDisplayName(ProxyClassNames.Values.ToList(), Entity, mPreferences.ProxyClassNamingMethod == eProxyClassNamingMethod.LogicalName, mPreferences.ProxyClassNamingPattern, mProgrammingLanguage);
            }

            // Partial, so hand-written members can live in another file and survive regeneration.
            CodeTypeDeclaration ProxyClass = new CodeTypeDeclaration(ClassName) { IsClass = true, IsPartial = true };
            // The base type is named without a namespace. It resolves because GetBaseClass writes
            // BaseProxyClass into the namespace from the same GetNamespace call.
            ProxyClass.BaseTypes.Add(BaseClassName);
            ProxyClass.Comments.Add(new CodeCommentStatement("<summary>" + (GetLabel(Entity.DisplayName) ?? Entity.LogicalName) + " (" + Entity.LogicalName + ")</summary>", true));
            // Tags the class with the entity's logical name through the SDK's
            // EntityLogicalNameAttribute.
            ProxyClass.CustomAttributes.Add(new CodeAttributeDeclaration(new CodeTypeReference(SdkNamespace + ".Client.EntityLogicalNameAttribute"), new CodeAttributeArgument(new CodePrimitiveExpression(Entity.LogicalName))));

            CodeTypeReferenceExpression BaseClass = new CodeTypeReferenceExpression(BaseClassName);
            // The static constructor registers this class in the base class's Type-to-logical-name
            // map. It runs the first time the class is touched, and the base GetLogicalName<T>
            // forces it to run, so the map is filled before it is read.
            CodeTypeConstructor Registration = new CodeTypeConstructor();
            Registration.Statements.Add(new CodeMethodInvokeExpression(BaseClass, "RegsterProxyType", new CodeTypeOfExpression(ClassName), new CodePrimitiveExpression(Entity.LogicalName)));
            ProxyClass.Members.Add(Registration);

            // A new proxy wraps a fresh Entity of this logical name whose Id is Guid.Empty, so its
            // first Save creates the record.
            CodeConstructor NewRecord = new CodeConstructor { Attributes = MemberAttributes.Public };
            NewRecord.BaseConstructorArgs.Add(new CodeObjectCreateExpression(SdkNamespace + ".Entity", new CodePrimitiveExpression(Entity.LogicalName)));
            ProxyClass.Members.Add(NewRecord);

            // The base ToProxy reaches this one-Entity constructor through
            // Activator.CreateInstance, so it must stay public and keep this single parameter.
            CodeConstructor Wrapper = new CodeConstructor { Attributes = MemberAttributes.Public };
            Wrapper.Parameters.Add(new CodeParameterDeclarationExpression(SdkNamespace + ".Entity", "Original"));
            Wrapper.BaseConstructorArgs.Add(new CodeArgumentReferenceExpression("Original"));
            ProxyClass.Members.Add(Wrapper);

            // Gives each class a parameterless static GetLogicalName that returns its own entity's
            // name through the base GetLogicalName<ClassName>. MemberAttributes.New marks it as
            // hiding the base member of the same name.
            CodeMemberMethod LogicalName = new CodeMemberMethod { Name = "GetLogicalName", Attributes = MemberAttributes.Public | MemberAttributes.Static | MemberAttributes.New, ReturnType = new CodeTypeReference(typeof(string)) };
            LogicalName.Statements.Add(new CodeMethodReturnStatement(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(BaseClass, "GetLogicalName", new CodeTypeReference(ClassName)))));
            ProxyClass.Members.Add(LogicalName);

            // A nested Properties class holds one string constant per property, named like the
            // property and set to the attribute's logical name, for code that needs the logical
            // name as text.
            CodeTypeDeclaration PropertyNames = new CodeTypeDeclaration("Properties") { IsClass = true };
            // Member names start with the base class's members, so no property hides them, plus
            // the class name itself, which C# forbids as a member name. Every property and
            // relationship method added below joins this list.
            List<string> MemberNames = new List<string>(mReservedNames) { ClassName };
            // The primary id attribute is skipped because the base Id property already covers it.
            // Ordering by logical name keeps the output, and the numbering of clashing names, the
            // same on every run.
            foreach (AttributeMetadata Attribute in Entity.Attributes.Where(AttributeTemp => AttributeTemp.LogicalName != Entity.PrimaryIdAttribute).OrderBy(AttributeTemp => AttributeTemp.LogicalName))
            {
                string PropertyName = GetPropertyName(Attribute, MemberNames);
                // Adding the name before the next attribute is processed is what turns a second
                // "Name" into "Name1".
                MemberNames.Add(PropertyName);
                ProxyClass.Members.Add(GetProperty(Attribute, PropertyName));
                // The constant reuses the property's name without clashing because it lives in the
                // nested class.
                PropertyNames.Members.Add(new CodeMemberField(typeof(string), PropertyName) { Attributes = MemberAttributes.Public | MemberAttributes.Const, InitExpression = new CodePrimitiveExpression(Attribute.LogicalName) });
            }

            // Only relationships in which this entity is the referenced side are taken, so each
            // method lists the child records pointing at this record.
            foreach (OneToManyRelationshipMetadata Relationship in Entity.OneToManyRelationships.Where(RelationshipTemp => RelationshipTemp.ReferencedEntity == Entity.LogicalName).OrderBy(RelationshipTemp => RelationshipTemp.SchemaName))
            {
                // "contact_customer_accounts" gives "GetContactCustomerAccounts". The "_" that
                // GetValidIdentifier adds to a digit-started schema name is trimmed, so "1_rel"
                // gives "Get1Rel". The result is numbered if a property or earlier method already
                // has the name.
                string MethodName = GetUniqueName("Get" + GetValidIdentifier(Relationship.SchemaName, mProgrammingLanguage).TrimStart('_'), MemberNames, mProgrammingLanguage);
                MemberNames.Add(MethodName);
                ProxyClass.Members.Add(GetRelationshipMethod(Relationship, MethodName, ProxyClassNames));
            }
            // Properties is added after the loop so its constants are complete; its name is
            // reserved above, so no property can take it.
            ProxyClass.Members.Add(PropertyNames);

            // The class is emitted alone in its compile unit, in the namespace chosen for the
            // project.
            return GenerateCode(GetNamespace(Project), ProxyClass);
        }

        /// <summary>
        /// The display name (or logical name) of the attribute, unique in the class.
        /// </summary>
        private string GetPropertyName(AttributeMetadata Attribute, List<string> MemberNames)
        {
            // Same naming choice as for classes, minus the pattern. The result is numbered against
            // MemberNames, which holds the reserved names, the class name and every member made so
            // far.
            string Name = mPreferences.ProxyClassNamingMethod == eProxyClassNamingMethod.LogicalName ? Attribute.LogicalName : GetLabel(Attribute.DisplayName) ?? Attribute.LogicalName;
            return GetUniqueName(GetValidIdentifier(Name, mProgrammingLanguage), MemberNames, mProgrammingLanguage);
        }

        /// <summary>
        /// The SDK type the attribute's values have in an Entity.
        /// </summary>
        private static Type GetAttributeType(AttributeMetadata Attribute)
        {
            // The checks run in order and the first match wins, so a metadata type that matches
            // two of them takes the earlier one's type. Value types are nullable so that
            // GetPropertyValue's default for a missing value reads as null rather than 0 or false.
            if (Attribute is StringAttributeMetadata || Attribute is MemoAttributeMetadata || Attribute is EntityNameAttributeMetadata)
            {
                return typeof(string);
            }
            if (Attribute is MoneyAttributeMetadata)
            {
                return typeof(Microsoft.Xrm.Sdk.Money);
            }
            if (Attribute is IntegerAttributeMetadata)
            {
                return typeof(int?);
            }
            if (Attribute is DoubleAttributeMetadata)
            {
                return typeof(double?);
            }
            if (Attribute is DecimalAttributeMetadata)
            {
                return typeof(decimal?);
            }
            if (Attribute is BooleanAttributeMetadata)
            {
                return typeof(bool?);
            }
            if (Attribute is DateTimeAttributeMetadata)
            {
                return typeof(DateTime?);
            }
            if (Attribute is LookupAttributeMetadata)
            {
                return typeof(Microsoft.Xrm.Sdk.EntityReference);
            }
            if (Attribute is EnumAttributeMetadata)
            {
                return typeof(Microsoft.Xrm.Sdk.OptionSetValue);
            }
            // Any other attribute kind is typed as object, so its property still reads and writes
            // the raw value.
            return typeof(object);
        }

        /// <summary>
        /// A property reading the attribute and, when CRM lets it be set, writing it.
        /// </summary>
        private static CodeMemberProperty GetProperty(AttributeMetadata Attribute, string PropertyName)
        {
            CodeTypeReference Type = new CodeTypeReference(GetAttributeType(Attribute));
            // Final keeps the generated property non-virtual.
            CodeMemberProperty Property = new CodeMemberProperty { Name = PropertyName, Type = Type, Attributes = MemberAttributes.Public | MemberAttributes.Final };
            Property.Comments.Add(new CodeCommentStatement("<summary>" + (GetLabel(Attribute.DisplayName) ?? Attribute.LogicalName) + " (" + Attribute.LogicalName + ")</summary>", true));
            Property.CustomAttributes.Add(new CodeAttributeDeclaration(new CodeTypeReference(SdkNamespace + ".AttributeLogicalNameAttribute"), new CodeAttributeArgument(new CodePrimitiveExpression(Attribute.LogicalName))));
            // The getter calls GetPropertyValue<T> with the property's own type, so a stored value
            // of another type fails its cast at run time.
            Property.GetStatements.Add(new CodeMethodReturnStatement(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeThisReferenceExpression(), "GetPropertyValue", Type), new CodePrimitiveExpression(Attribute.LogicalName))));
            // An attribute that can be neither created nor updated gets no setter, which makes its
            // property read-only.
            if (Attribute.IsValidForCreate || Attribute.IsValidForUpdate)
            {
                // The setter passes the value as object to SetPropertyValue, which stores it under
                // the logical name. A null value is stored as null rather than removing the
                // attribute.
                Property.SetStatements.Add(new CodeMethodInvokeExpression(new CodeThisReferenceExpression(), "SetPropertyValue", new CodePrimitiveExpression(Attribute.LogicalName), new CodePropertySetValueReferenceExpression()));
            }
            return Property;
        }

        /// <summary>
        /// A method returning the records of a one-to-many relationship: as proxies when the
        /// project has a class for the related entity, else as entities.
        /// </summary>
        private static CodeMemberMethod GetRelationshipMethod(OneToManyRelationshipMetadata Relationship, string MethodName, Dictionary<string, string> ProxyClassNames)
        {
            string ChildClassName;
            // TryGetValue leaves ChildClassName null when the child entity has no class in the
            // project, which selects the untyped branch below.
            ProxyClassNames.TryGetValue(Relationship.ReferencingEntity, out ChildClassName);
            CodeTypeReference EntityList = new CodeTypeReference(typeof(List<>).FullName, new CodeTypeReference(SdkNamespace + ".Entity"));

            CodeMemberMethod Method = new CodeMemberMethod { Name = MethodName, Attributes = MemberAttributes.Public | MemberAttributes.Final };
            Method.Comments.Add(new CodeCommentStatement("<summary>The " + Relationship.ReferencingEntity + " records of the relationship " + Relationship.SchemaName + ".</summary>", true));
            Method.Parameters.Add(new CodeParameterDeclarationExpression(SdkNamespace + ".IOrganizationService", "Service"));
            CodeParameterDeclarationExpression Columns = new CodeParameterDeclarationExpression(typeof(string[]), "Columns");
            // ParamArrayAttribute makes Columns a parameter array, so callers may list column
            // names one by one or pass none.
            Columns.CustomAttributes.Add(new CodeAttributeDeclaration(new CodeTypeReference(typeof(ParamArrayAttribute))));
            Method.Parameters.Add(Columns);

            // The records come from the base class's static GetRelatedOneToManyEntities, which
            // filters the child entity's lookup attribute by this record's Id.
            CodeExpression Records = new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(BaseClassName), "GetRelatedOneToManyEntities",
                new CodeArgumentReferenceExpression("Service"), new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Id"),
                new CodePrimitiveExpression(Relationship.ReferencingEntity), new CodePrimitiveExpression(Relationship.ReferencingAttribute), new CodeArgumentReferenceExpression("Columns"));
            // Without a child class, the list of entities is returned as is. With one, the same
            // call is wrapped in ToProxies<ChildClass>, which turns each entity into that proxy
            // type.
            if (string.IsNullOrEmpty(ChildClassName))
            {
                Method.ReturnType = EntityList;
            }
            else
            {
                Method.ReturnType = new CodeTypeReference(typeof(List<>).FullName, new CodeTypeReference(ChildClassName));
                Records = new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(new CodeTypeReferenceExpression(BaseClassName), "ToProxies", new CodeTypeReference(ChildClassName)), Records);
            }
            Method.Statements.Add(new CodeMethodReturnStatement(Records));
            return Method;
        }

        #endregion

        #region Base Class

        /// <summary>
        /// Writes the base class of the proxy classes into the project's base proxy class folder
        /// and adds it to the Visual Studio project.
        /// </summary>
        public void WriteBaseClassAndExtensions(ProjectBase Project, EntityMetdataCollection Entities)
        {
            // The file name is the base class name with ".vb" or ".cs" to match the provider. It
            // sits under the preference folder appended to the project directory and is passed
            // through FileHelper.GetValidPath.
            string FilePath = FileHelper.GetValidPath(Project.DirectoryPath + mPreferences.BaseProxyClassPath + "\\" + BaseClassName + (mProgrammingLanguage == eProgrammingLanguage.VB ? ".vb" : ".cs"));
            // The file is added to the Visual Studio project only when WriteFileToDisk reports
            // true and a matching Visual Studio project is found; otherwise the project is left
            // unchanged.
            if (CRM_Solution_ManagerPackage.WriteFileToDisk(eResourceType.ProxyClass, FilePath, GetBaseClass(Project)))
            {
                EnvDTE.Project VisualStudioProject = VisualStudioHelper.FindVisualStudioProject(Project);
                if (VisualStudioProject != null)
                {
                    VisualStudioProject.ProjectItems.AddFromFile(FilePath);
                }
            }
        }

        /// <summary>
        /// The base class: it wraps an Entity, reads and writes its attributes, maps each proxy
        /// class to its entity's logical name, saves the record, and gives the extensions that
        /// turn records into proxies: ToProxy, ToProxies, RetrieveProxy and RetrieveProxies.
        /// </summary>
        internal string GetBaseClass(ProjectBase Project)
        {
            // These type references and expressions are built once and reused by several generated
            // members, so the same CodeDom object appears in more than one place in the tree.
            CodeTypeReference EntityType = new CodeTypeReference(SdkNamespace + ".Entity");
            CodeTypeReference ServiceType = new CodeTypeReference(SdkNamespace + ".IOrganizationService");
            CodeTypeReference EntityList = new CodeTypeReference(typeof(List<>).FullName, EntityType);
            CodeTypeReference NamesType = new CodeTypeReference(typeof(Dictionary<,>).FullName, new CodeTypeReference(typeof(Type)), new CodeTypeReference(typeof(string)));
            CodeTypeReference T = new CodeTypeReference("T");
            CodeTypeReferenceExpression Self = new CodeTypeReferenceExpression(BaseClassName);
            // mEntity is reached through this and mLogicalNames through the class name, matching
            // the instance field and the static field declared below.
            CodeFieldReferenceExpression EntityField = new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), "mEntity");
            CodeFieldReferenceExpression NamesField = new CodeFieldReferenceExpression(Self, "mLogicalNames");
            CodeArgumentReferenceExpression LogicalNameArgument = new CodeArgumentReferenceExpression("LogicalName");

            CodeTypeDeclaration BaseClass = new CodeTypeDeclaration(BaseClassName) { IsClass = true, IsPartial = true };
            BaseClass.Comments.Add(new CodeCommentStatement("<summary>Base of the proxy classes: a typed view over an Entity.</summary>", true));
            // The static map from proxy type to logical name is shared by all proxy classes; each
            // one's static constructor adds itself through RegsterProxyType.
            BaseClass.Members.Add(new CodeMemberField(NamesType, "mLogicalNames") { Attributes = MemberAttributes.Private | MemberAttributes.Static, InitExpression = new CodeObjectCreateExpression(NamesType) });
            // A CodeMemberField is private unless set otherwise, so derived proxies reach the
            // entity only through the Entity property and the value methods.
            BaseClass.Members.Add(new CodeMemberField(EntityType, "mEntity"));

            CodeConstructor Constructor = new CodeConstructor { Attributes = MemberAttributes.Public };
            Constructor.Parameters.Add(new CodeParameterDeclarationExpression(EntityType, "Entity"));
            // The proxy keeps the Entity it is given, not a copy, so changes made through its
            // properties show on that Entity, and the reverse.
            Constructor.Statements.Add(new CodeAssignStatement(EntityField, new CodeArgumentReferenceExpression("Entity")));
            BaseClass.Members.Add(Constructor);

            CodeMemberProperty EntityProperty = new CodeMemberProperty { Name = "Entity", Type = EntityType, Attributes = MemberAttributes.Public | MemberAttributes.Final };
            EntityProperty.GetStatements.Add(new CodeMethodReturnStatement(EntityField));
            BaseClass.Members.Add(EntityProperty);

            CodeMemberProperty Id = new CodeMemberProperty { Name = "Id", Type = new CodeTypeReference(typeof(Guid)), Attributes = MemberAttributes.Public | MemberAttributes.Final };
            Id.GetStatements.Add(new CodeMethodReturnStatement(new CodePropertyReferenceExpression(EntityField, "Id")));
            // Setting Id writes the wrapped entity's Id, which decides whether Save creates or
            // updates.
            Id.SetStatements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(EntityField, "Id"), new CodePropertySetValueReferenceExpression()));
            BaseClass.Members.Add(Id);

            // protected T GetPropertyValue<T>(string LogicalName): a missing value reads as default(T).
            CodeMemberMethod GetValue = new CodeMemberMethod { Name = "GetPropertyValue", ReturnType = T, Attributes = MemberAttributes.Family | MemberAttributes.Final };
            GetValue.TypeParameters.Add("T");
            GetValue.Parameters.Add(new CodeParameterDeclarationExpression(typeof(string), "LogicalName"));
            CodeIndexerExpression Value = new CodeIndexerExpression(EntityField, LogicalNameArgument);
            // The value is cast only when the attribute is present and not null. A value of
            // another type makes the cast throw InvalidCastException.
            GetValue.Statements.Add(new CodeConditionStatement(
                new CodeBinaryOperatorExpression(new CodeMethodInvokeExpression(EntityField, "Contains", LogicalNameArgument), CodeBinaryOperatorType.BooleanAnd,
                    new CodeBinaryOperatorExpression(Value, CodeBinaryOperatorType.IdentityInequality, new CodePrimitiveExpression(null))),
                new CodeMethodReturnStatement(new CodeCastExpression(T, Value))));
            // A missing or null value gives default(T), which is null for the nullable and
            // reference types the proxy properties use.
            GetValue.Statements.Add(new CodeMethodReturnStatement(new CodeDefaultValueExpression(T)));
            BaseClass.Members.Add(GetValue);

            CodeMemberMethod SetValue = new CodeMemberMethod { Name = "SetPropertyValue", Attributes = MemberAttributes.Public | MemberAttributes.Final };
            SetValue.Parameters.Add(new CodeParameterDeclarationExpression(typeof(string), "LogicalName"));
            SetValue.Parameters.Add(new CodeParameterDeclarationExpression(typeof(object), "Value"));
            // The indexer adds the attribute or replaces its value.
            SetValue.Statements.Add(new CodeAssignStatement(Value, new CodeArgumentReferenceExpression("Value")));
            BaseClass.Members.Add(SetValue);

            CodeMemberMethod Register = new CodeMemberMethod { Name = "RegsterProxyType", Attributes = MemberAttributes.Public | MemberAttributes.Static };
            Register.Parameters.Add(new CodeParameterDeclarationExpression(typeof(Type), "ProxyType"));
            Register.Parameters.Add(new CodeParameterDeclarationExpression(typeof(string), "LogicalName"));
            // Uses indexer assignment, so a second registration of the same type overwrites the
            // first instead of throwing.
            Register.Statements.Add(new CodeAssignStatement(new CodeIndexerExpression(NamesField, new CodeArgumentReferenceExpression("ProxyType")), LogicalNameArgument));
            BaseClass.Members.Add(Register);

            // GetLogicalName<T>() runs T's static constructor, which registers it, first.
            CodeMemberMethod LogicalName = new CodeMemberMethod { Name = "GetLogicalName", ReturnType = new CodeTypeReference(typeof(string)), Attributes = MemberAttributes.Public | MemberAttributes.Static };
            LogicalName.TypeParameters.Add("T");
            CodePropertyReferenceExpression Handle = new CodePropertyReferenceExpression(new CodeTypeOfExpression(T), "TypeHandle");
            // RunClassConstructor runs the static constructor at most once, so later calls cost
            // only the lookup. A type that never registers, such as the base class itself, makes
            // the dictionary indexer throw KeyNotFoundException.
            LogicalName.Statements.Add(new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(System.Runtime.CompilerServices.RuntimeHelpers)), "RunClassConstructor", Handle));
            LogicalName.Statements.Add(new CodeMethodReturnStatement(new CodeIndexerExpression(NamesField, new CodeTypeOfExpression(T))));
            BaseClass.Members.Add(LogicalName);

            CodeMemberMethod Reference = new CodeMemberMethod { Name = "ToEntityReference", ReturnType = new CodeTypeReference(SdkNamespace + ".EntityReference"), Attributes = MemberAttributes.Public | MemberAttributes.Final };
            // Built from the wrapped entity's logical name and Id, so a record not yet saved gives
            // a reference with Guid.Empty.
            Reference.Statements.Add(new CodeMethodReturnStatement(new CodeObjectCreateExpression(Reference.ReturnType, new CodePropertyReferenceExpression(EntityField, "LogicalName"), new CodePropertyReferenceExpression(EntityField, "Id"))));
            BaseClass.Members.Add(Reference);

            // Save creates the record when it has no id yet, else updates it.
            CodeMemberMethod Save = new CodeMemberMethod { Name = "Save", Attributes = MemberAttributes.Public | MemberAttributes.Final };
            Save.Parameters.Add(new CodeParameterDeclarationExpression(ServiceType, "Service"));
            CodePropertyReferenceExpression IdReference = new CodePropertyReferenceExpression(EntityField, "Id");
            // The id that Create returns is stored back into the entity, so a second Save on the
            // same proxy updates instead of creating another record.
            Save.Statements.Add(new CodeConditionStatement(
                new CodeBinaryOperatorExpression(IdReference, CodeBinaryOperatorType.ValueEquality, new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(Guid)), "Empty")),
                new CodeStatement[] { new CodeAssignStatement(IdReference, new CodeMethodInvokeExpression(new CodeArgumentReferenceExpression("Service"), "Create", EntityField)) },
                new CodeStatement[] { new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeArgumentReferenceExpression("Service"), "Update", EntityField)) }));
            BaseClass.Members.Add(Save);

            // GetRelatedOneToManyEntities(Service, Id, ChildEntity, LookupField, params Columns).
            CodeMemberMethod Related = new CodeMemberMethod { Name = "GetRelatedOneToManyEntities", ReturnType = EntityList, Attributes = MemberAttributes.Public | MemberAttributes.Static };
            Related.Parameters.Add(new CodeParameterDeclarationExpression(ServiceType, "Service"));
            Related.Parameters.Add(new CodeParameterDeclarationExpression(typeof(Guid), "Id"));
            Related.Parameters.Add(new CodeParameterDeclarationExpression(typeof(string), "ChildEntity"));
            Related.Parameters.Add(new CodeParameterDeclarationExpression(typeof(string), "LookupField"));
            CodeParameterDeclarationExpression Columns = new CodeParameterDeclarationExpression(typeof(string[]), "Columns");
            Columns.CustomAttributes.Add(new CodeAttributeDeclaration(new CodeTypeReference(typeof(ParamArrayAttribute))));
            Related.Parameters.Add(Columns);
            CodeTypeReference QueryType = new CodeTypeReference(SdkNamespace + ".Query.QueryExpression");
            // The query targets the child entity, fetches only the named columns, and keeps
            // records whose lookup field equals Id. The results are copied into a new
            // List<Entity>.
            Related.Statements.Add(new CodeVariableDeclarationStatement(QueryType, "Query", new CodeObjectCreateExpression(QueryType, new CodeArgumentReferenceExpression("ChildEntity"))));
            CodeVariableReferenceExpression Query = new CodeVariableReferenceExpression("Query");
            Related.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(Query, "ColumnSet"), new CodeObjectCreateExpression(SdkNamespace + ".Query.ColumnSet", new CodeArgumentReferenceExpression("Columns"))));
            Related.Statements.Add(new CodeMethodInvokeExpression(new CodePropertyReferenceExpression(Query, "Criteria"), "AddCondition", new CodeArgumentReferenceExpression("LookupField"),
                new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(SdkNamespace + ".Query.ConditionOperator"), "Equal"), new CodeArgumentReferenceExpression("Id")));
            Related.Statements.Add(new CodeMethodReturnStatement(new CodeObjectCreateExpression(EntityList,
                new CodePropertyReferenceExpression(new CodeMethodInvokeExpression(new CodeArgumentReferenceExpression("Service"), "RetrieveMultiple", Query), "Entities"))));
            BaseClass.Members.Add(Related);

            // ToProxy<T>(Entity): the proxy T over the record; null for none.
            CodeMemberMethod ToProxy = new CodeMemberMethod { Name = "ToProxy", ReturnType = T, Attributes = MemberAttributes.Public | MemberAttributes.Static };
            // Constraining T to the base class limits these helpers to proxy types, which have the
            // Entity constructor that CreateInstance needs.
            ToProxy.TypeParameters.Add(new CodeTypeParameter("T") { Constraints = { new CodeTypeReference(BaseClassName) } });
            ToProxy.Parameters.Add(new CodeParameterDeclarationExpression(EntityType, "Record"));
            ToProxy.Statements.Add(new CodeConditionStatement(new CodeBinaryOperatorExpression(new CodeArgumentReferenceExpression("Record"), CodeBinaryOperatorType.IdentityEquality, new CodePrimitiveExpression(null)),
                new CodeMethodReturnStatement(new CodeDefaultValueExpression(T))));
            // Activator.CreateInstance picks T's constructor from the one-element argument array,
            // so T must have a public constructor taking an Entity, as every generated proxy does.
            ToProxy.Statements.Add(new CodeMethodReturnStatement(new CodeCastExpression(T, new CodeMethodInvokeExpression(new CodeTypeReferenceExpression(typeof(Activator)), "CreateInstance", new CodeTypeOfExpression(T), new CodeArrayCreateExpression(typeof(object), new CodeExpression[] { new CodeArgumentReferenceExpression("Record") })))));
            BaseClass.Members.Add(ToProxy);

            // ToProxies<T>(IList<Entity>).
            CodeTypeReference ProxyList = new CodeTypeReference(typeof(List<>).FullName, T);
            CodeMemberMethod ToProxies = new CodeMemberMethod { Name = "ToProxies", ReturnType = ProxyList, Attributes = MemberAttributes.Public | MemberAttributes.Static };
            ToProxies.TypeParameters.Add(new CodeTypeParameter("T") { Constraints = { new CodeTypeReference(BaseClassName) } });
            ToProxies.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(IList<>).FullName, EntityType), "Records"));
            ToProxies.Statements.Add(new CodeVariableDeclarationStatement(ProxyList, "Proxies", new CodeObjectCreateExpression(ProxyList)));
            CodeVariableReferenceExpression Index = new CodeVariableReferenceExpression("Index");
            // A counted for loop is used because CodeDom has no foreach statement. Each record
            // goes through ToProxy<T>, so a null record becomes a null entry.
            ToProxies.Statements.Add(new CodeIterationStatement(
                new CodeVariableDeclarationStatement(typeof(int), "Index", new CodePrimitiveExpression(0)),
                new CodeBinaryOperatorExpression(Index, CodeBinaryOperatorType.LessThan, new CodePropertyReferenceExpression(new CodeArgumentReferenceExpression("Records"), "Count")),
                new CodeAssignStatement(Index, new CodeBinaryOperatorExpression(Index, CodeBinaryOperatorType.Add, new CodePrimitiveExpression(1))),
                new CodeExpressionStatement(new CodeMethodInvokeExpression(new CodeVariableReferenceExpression("Proxies"), "Add",
                    new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(Self, "ToProxy", T), new CodeIndexerExpression(new CodeArgumentReferenceExpression("Records"), Index))))));
            ToProxies.Statements.Add(new CodeMethodReturnStatement(new CodeVariableReferenceExpression("Proxies")));
            BaseClass.Members.Add(ToProxies);

            // RetrieveProxy<T>(Service, Id): the record of T's entity with all its columns.
            CodeMemberMethod RetrieveProxy = new CodeMemberMethod { Name = "RetrieveProxy", ReturnType = T, Attributes = MemberAttributes.Public | MemberAttributes.Static };
            RetrieveProxy.TypeParameters.Add(new CodeTypeParameter("T") { Constraints = { new CodeTypeReference(BaseClassName) } });
            RetrieveProxy.Parameters.Add(new CodeParameterDeclarationExpression(ServiceType, "Service"));
            RetrieveProxy.Parameters.Add(new CodeParameterDeclarationExpression(typeof(Guid), "Id"));
            // The entity name comes from GetLogicalName<T>, which forces T's static registration,
            // so callers name only the type. This expression object is reused in RetrieveProxies.
            CodeExpression EntityName = new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(Self, "GetLogicalName", T));
            RetrieveProxy.Statements.Add(new CodeMethodReturnStatement(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(Self, "ToProxy", T),
                new CodeMethodInvokeExpression(new CodeArgumentReferenceExpression("Service"), "Retrieve", EntityName, new CodeArgumentReferenceExpression("Id"), new CodeObjectCreateExpression(SdkNamespace + ".Query.ColumnSet", new CodePrimitiveExpression(true))))));
            BaseClass.Members.Add(RetrieveProxy);

            // RetrieveProxies<T>(Service): every record of T's entity.
            CodeMemberMethod RetrieveProxies = new CodeMemberMethod { Name = "RetrieveProxies", ReturnType = ProxyList, Attributes = MemberAttributes.Public | MemberAttributes.Static };
            RetrieveProxies.TypeParameters.Add(new CodeTypeParameter("T") { Constraints = { new CodeTypeReference(BaseClassName) } });
            RetrieveProxies.Parameters.Add(new CodeParameterDeclarationExpression(ServiceType, "Service"));
            // A QueryExpression on T's entity, with all columns and no criteria, so every record
            // the query returns is wrapped through ToProxies<T>.
            RetrieveProxies.Statements.Add(new CodeVariableDeclarationStatement(QueryType, "Query", new CodeObjectCreateExpression(QueryType, EntityName)));
            RetrieveProxies.Statements.Add(new CodeAssignStatement(new CodePropertyReferenceExpression(Query, "ColumnSet"), new CodeObjectCreateExpression(SdkNamespace + ".Query.ColumnSet", new CodePrimitiveExpression(true))));
            RetrieveProxies.Statements.Add(new CodeMethodReturnStatement(new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(Self, "ToProxies", T),
                new CodePropertyReferenceExpression(new CodeMethodInvokeExpression(new CodeArgumentReferenceExpression("Service"), "RetrieveMultiple", Query), "Entities"))));
            BaseClass.Members.Add(RetrieveProxies);

            // The base class goes in the same namespace as the proxies, which name it without
            // qualification.
            return GenerateCode(GetNamespace(Project), BaseClass);
        }

        #endregion

        #region Code Generation

        private string GenerateCode(string Namespace, CodeTypeDeclaration Type)
        {
            // Each call puts one type in one namespace in its own compile unit, so it yields the
            // text of one file.
            CodeNamespace CodeNamespaceTemp = new CodeNamespace(Namespace);
            CodeNamespaceTemp.Types.Add(Type);
            CodeCompileUnit Unit = new CodeCompileUnit();
            Unit.Namespaces.Add(CodeNamespaceTemp);

            using (StringWriter Writer = new StringWriter())
            {
                // Bracing style "C" puts braces on lines of their own, and a provider is created
                // anew for the current language.
                GetProvider(mProgrammingLanguage).GenerateCodeFromCompileUnit(Unit, Writer, new CodeGeneratorOptions { BracingStyle = "C", BlankLinesBetweenMembers = true });
                return Writer.ToString();
            }
        }

        #endregion
    }
}
