/*
 * Bit flags that can be OR-combined; NoneSpecified (0) means none set.
 */
using System;

namespace CRM_Solution_Manager_Common
{
    [Flags]
    public enum eSku
    {
        NoneSpecified = 0,

        OnPremise = 1,

        Live = 2,

        SPLA = 4
    }
}
