/*
 * Groups named integer codes into static classes, one per kind of value, such as async operation
 * types or bulk operation states. They are const ints, not enums, so they compare directly with
 * plain integer fields, and any int can be passed where one is expected.
 */
using System.CodeDom;
using System.CodeDom.Compiler;

namespace Microsoft.Xrm.Sdk.Helpers.Constants
{
    /// <summary>
    /// Being const, these values are copied into calling assemblies at compile time, so changing
    /// one requires rebuilding those callers.
    /// </summary>
    public static class AdvancedFindStartupMode
    {
        public const int Simple = 1;
        public const int Detailed = 2;
    }

    public static class AssemblySourceType
    {
        public const int Database = 0;
        public const int Disk = 1;
        public const int Gac = 2;
    }

    /// <summary>
    /// Values run from 1 to 27 with no gaps.
    /// </summary>
    public static class AsyncOperationType
    {
        public const int Event = 1;
        public const int BulkEmail = 2;
        public const int Parse = 3;
        public const int Transform = 4;
        public const int Import = 5;
        public const int ActivityPropagation = 6;
        public const int PublishDuplicateRule = 7;
        public const int BulkDetectDuplicates = 8;
        public const int CollectSqmData = 9;
        public const int Workflow = 10;
        public const int QuickCampaign = 11;
        public const int PersistMatchCode = 12;
        public const int BulkDelete = 13;
        public const int DeletionService = 14;
        public const int IndexManagement = 15;
        public const int CollectOrgStats = 16;
        public const int ImportingFile = 17;
        public const int CalculateOrgStorageSize = 18;
        public const int CollectOrgDBStats = 19;
        public const int CollectOrgSizeStats = 20;
        public const int DatabaseTuning = 21;
        public const int CalculateOrgMaxStorageSize = 22;
        public const int BulkDeleteChild = 23;
        public const int UpdateStatisticIntervals = 24;
        public const int FullTextCatalogIndex = 25;
        public const int DatabaseLogBackup = 26;
        public const int UpdateContractStates = 27;
    }

    public static class BulkOperationStatus
    {
        public const int Pending = 1;
        public const int InProgress = 2;
        public const int Aborted = 3;
        public const int Completed = 4;
        public const int Canceled = 5;
    }

    /// <summary>
    /// Codes 1 and 6 are not defined here, so a lookup by value must allow for gaps.
    /// </summary>
    public static class BulkOperationType
    {
        public const int CreateActivities = 2;
        public const int SendDirectMail = 3;
        public const int Propagate = 4;
        public const int Execute = 5;
        public const int MiniCampaign = 7;
    }

    /// <summary>
    /// Values are spaced unevenly at 0, 25 and 100, so they cannot serve as a dense index.
    /// </summary>
    public static class CallPriorityStatus
    {
        public const int Zero = 0;
        public const int Low = 25;
        public const int Normal = 100;
    }
}
