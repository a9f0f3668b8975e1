using System;

namespace CRMHelpers
{
    /// <summary>
    /// The values run from 0 to 6 and may be stored or compared as integers, so keep the existing
    /// numbers when adding a category.
    /// </summary>
    public enum eFileCategory
    {
        Script = 0,
        Images = 1,
        Web = 2,
        Reports = 3,
        Charts = 4,
        Other = 5,
        Intellisense = 6
    }

    public enum eResourceType
    {
         /// <summary>
        /// Unknown type
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// HTML Page
        /// </summary>
        HTML = 1,

        /// <summary>
        /// Stylesheet
        /// </summary>
        CSS = 2,

        /// <summary>
        /// Javascript
        /// </summary>
        Javascript = 3,

        /// <summary>
        /// XML Document
        /// </summary>
        XML = 4,

        /// <summary>
        /// PNG Image
        /// </summary>
        PNG = 5,

        /// <summary>
        /// JPG Image
        /// </summary>
        JPG = 6,

        /// <summary>
        /// GIF Image
        /// </summary>
        GIF = 7,

        /// <summary>
        /// Silverlight App
        /// </summary>
        Silverlight = 8,

        /// <summary>
        /// XSL Stylesheet
        /// </summary>
        XSL = 9,

        /// <summary>
        /// ICO Image
        /// </summary>
        ICO = 10,

        /// <summary>
        /// Sitemap navigation file
        /// </summary>
        Sitemap = 11,

        /// <summary>
        /// SSRS Report
        /// </summary>
        Report = 12,

        /// <summary>
        /// Custom Assembly
        /// </summary>
        CustomAssembly = 13,

        /// <summary>
        /// User Chart
        /// </summary>
        UserChart = 14,

        /// <summary>
        /// System Chart
        /// </summary>
        SystemChart = 15,

        /// <summary>
        /// Form File
        /// </summary>
        FormXML = 16,

        /// <summary>
        /// Code files have their own value, after FormXML.
        /// </summary>
        CodeFile = 17,

        /// <summary>
        /// All shares the value 0 with no other member, but it sits last; Unknown is -1, so a
        /// default eResourceType of 0 reads as All, not Unknown.
        /// </summary>
        All = 0,
    }

    /// <summary>
    /// Negative values stand before RTM, so numeric comparison follows release order: Unknown is
    /// lowest and every rollup is greater than RTM.
    /// </summary>
    public enum eRollupVersion
    {
        /// <summary>
        /// Unknown version
        /// </summary>
        Unknown = -2,

        /// <summary>
        /// RC version
        /// </summary>
        RC = -1,

        /// <summary>
        /// RTM Version
        /// </summary>
        RTM = 0,

        /// <summary>
        /// Rollup Version 1
        /// </summary>
        RollupUpdate1 = 1,

        /// <summary>
        /// Rollup Version 2
        /// </summary>
        RollupUpdate2 = 2,

        /// <summary>
        /// Rollup Version 3
        /// </summary>
        RollupUpdate3 = 3,

        /// <summary>
        /// Rollup Version 4
        /// </summary>
        RollupUpdate4 = 4,

        /// <summary>
        /// Rollup Version 5
        /// </summary>
        RollupUpdate5 = 5,

        /// <summary>
        /// Rollup Version 6
        /// </summary>
        RollupUpdate6 = 6,

        /// <summary>
        /// Rollup Version 7
        /// </summary>
        RollupUpdate7 = 7,

        /// <summary>
        /// Rollup Version 8
        /// </summary>
        RollupUpdate8 = 8,

        /// <summary>
        /// Rollup Version 9
        /// </summary>
        RollupUpdate9 = 9,

        /// <summary>
        /// Rollup Version 10
        /// </summary>
        RollupUpdate10 = 10,

        /// <summary>
        /// Rollup Version 11
        /// </summary>
        RollupUpdate11 = 11,

        /// <summary>
        /// Rollup Update 12
        /// </summary>
        RollupUpdate12 = 12
    }
}
