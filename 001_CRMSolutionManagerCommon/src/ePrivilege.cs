/*
 * Bit flags for access rights, combined with |; All (1023) is the sum of every flag from Read to
 * UseInternetMarketing.
 */
using System;

namespace CRM_Solution_Manager_Common
{
    [Flags]
    public enum ePrivilege
    {
        None = 0,

        Read = 1,

        Write = 2,

        Append = 4,

        AppendTo = 8,

        Create = 16,

        Delete = 32,

        Share = 64,

        Assign = 128,

        AllowQuickCampaign = 256,

        UseInternetMarketing = 512,

        All = 1023
    }
}
