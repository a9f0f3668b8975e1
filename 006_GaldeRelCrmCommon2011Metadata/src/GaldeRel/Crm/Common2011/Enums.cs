/*
 * Enumerations shared by the CRM 2011 common code: file categories, an ordered list of CRM
 * releases, solution component codes, the SDK's privilege, ownership and attribute type codes, a
 * two-step progress flag, and single record state, workflow type and asynchronous operation
 * values. The types stand alone and share no state, and several give a second name to another
 * member's value.
 */
namespace GaldeRel.Crm.Common2011
{
    public enum eFileCategory
    {
        Script = 0,
        Images = 1,
        Web = 2,
        Reports = 3,
        Charts = 4,
        /// <summary>
        /// Chart reuses the value 4 of Charts, so Enum.Parse accepts either name, while formatting
        /// 4 back to text may give either one.
        /// </summary>
        Chart = Charts,
        Other = 5,
        Intellisense = 6,
        JavaScriptIntellisense = 7,
        TypeScriptIntellisense = 8,
        ProxyClass = 9,
        Main = 10,
        AppResource = 11,
        SecondaryResource = 12,
        Document = 13
    }

    /// <summary>
    /// CRM releases in order, so that versions compare with &lt; and &gt;=. CRM 2011 had no update rollup 9.
    /// </summary>
    public enum eRollupVersion
    {
        Unknown = -2,
        RC2011 = -1,
        RTM2011 = 0,
        RollupUpdate2011_1 = 1,
        RollupUpdate2011_2 = 2,
        RollupUpdate2011_3 = 3,
        RollupUpdate2011_4 = 4,
        RollupUpdate2011_5 = 5,
        RollupUpdate2011_6 = 6,
        RollupUpdate2011_7 = 7,
        RollupUpdate2011_8 = 8,
        /// <summary>
        /// The jump from 8 to 10 leaves no member for 9, so casting 9 to this enum gives an unnamed
        /// value.
        /// </summary>
        RollupUpdate2011_10 = 10,
        RollupUpdate2011_11 = 11,
        RollupUpdate2011_12 = 12,
        RollupUpdate2011_13 = 13,
        RollupUpdate2011_14 = 14,
        RollupUpdate2011_15 = 15,
        RollupUpdate2011_16 = 16,
        RollupUpdate2011_17 = 17,
        RollupUpdate2011_18 = 18,
        /// <summary>
        /// The 2013 releases start at 100, so each compares greater than every 2011 rollup; is2013
        /// has the same value, so a test such as version &gt;= is2013 reads as a release check.
        /// </summary>
        RTM2013 = 100,
        is2013 = RTM2013,
        RollupUpdate2013_1 = 101,
        Update1_2013 = RollupUpdate2013_1,
        RollupUpdate2013_2 = 102,
        RollupUpdate2013_3 = 103,
        /// <summary>
        /// 110 sits above the 2013 rollups 101 to 103, so SP1 and its rollup order after all of
        /// them.
        /// </summary>
        RTM2013SP1 = 110,
        RollupUpdate2013SP1_1 = 111
    }

    /// <summary>
    /// CRM's solution component type codes, as AddSolutionComponentRequest takes them.
    /// </summary>
    public enum eSolutionComponentType
    {
        NotValid = -1,
        /// <summary>
        /// Unknown and NotValid are both -1, outside the listed type codes.
        /// </summary>
        Unknown = NotValid,
        Role = 20,
        Report = 31,
        WebResource = 61,
        PluginType = 90,
        PluginAssembly = 91,
        SDKMessageProcessingStep = 92,
        SDKMessageProcessingStepImage = 93
    }

    /// <summary>
    /// The SDK's PrivilegeType values.
    /// </summary>
    public enum ePrivilegeType
    {
        None = 0,
        Create = 1,
        Read = 2,
        Write = 3,
        Delete = 4,
        Assign = 5,
        Share = 6,
        Append = 7,
        AppendTo = 8
    }

    /// <summary>
    /// The SDK's OwnershipTypes values.
    /// </summary>
    public enum eOwnershipTypes
    {
        UserOwned = 1,
        OrganizationOwned = 8
    }

    /// <summary>
    /// The SDK's AttributeTypeCode values.
    /// </summary>
    public enum eAttributeTypeCode
    {
        Boolean = 0,
        Customer = 1,
        DateTime = 2,
        Decimal = 3,
        Double = 4,
        Integer = 5,
        Lookup = 6,
        Memo = 7,
        Money = 8,
        Owner = 9,
        PartyList = 10,
        Picklist = 11,
        State = 12,
        Status = 13,
        String = 14,
        Uniqueidentifier = 15,
        CalendarRules = 16,
        Virtual = 17,
        BigInt = 18,
        ManagedProperty = 19,
        EntityName = 20
    }

    public enum eProgressStatus
    {
        /// <summary>
        /// With no explicit values, Processing is 0 and Completed is 1, so a default
        /// eProgressStatus reads as Processing.
        /// </summary>
        Processing,
        Completed
    }

    /// <summary>
    /// statecode of an active record.
    /// </summary>
    public enum EntityState
    {
        Active = 0
    }

    /// <summary>
    /// workflow.type of a workflow definition.
    /// </summary>
    public enum WorkflowType
    {
        /// <summary>
        /// No member has the value 0, so a default WorkflowType matches no name.
        /// </summary>
        Workflow = 1
    }

    public enum AsyncOperationState
    {
        Completed = 3
    }

    public enum AsyncOperationStatus
    {
        Canceled = 32
    }
}
