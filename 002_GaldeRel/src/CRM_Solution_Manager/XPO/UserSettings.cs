/*
 * Holds per-user folder settings and publish options as a persisted XPO object, and maps each
 * resource type to the folder it belongs in. Each path property keeps a leading backslash on read:
 * the getter adds one to a stored value that lacks it and writes the result straight into the
 * backing field, not through SetPropertyValue. GetFolderPath reads those getters, so its result
 * takes on both their defaults and their normalization.
 */
namespace CRM_Solution_Manager.XPO
{
    using System;
    using DevExpress.Xpo;
    using GaldeRel.Crm.Common2011;

    public class UserSettings : MyXPObject
    {
        public UserSettings(Session session) : base(session)
        { }
        
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
        
        /// <summary>
        /// Starts with a leading backslash. If a value without one is set, for example "Scripts",
        /// the next read returns "\Scripts" and keeps that in the field. An empty or null value is
        /// returned unchanged.
        /// </summary>
        string mJavascriptsPath = @"\Javascript";

        public string JavascriptsPath
        {
            get
            {
                if (!string.IsNullOrEmpty(mJavascriptsPath) && !mJavascriptsPath.StartsWith(@"\"))
                    mJavascriptsPath = @"\" + mJavascriptsPath;

                return mJavascriptsPath;
            }
            set { SetPropertyValue("JavascriptsPath", ref mJavascriptsPath, value); }
        }

        string mImagesPath = @"\Images";

        public string ImagesPath
        {
            get
            {
                if (!string.IsNullOrEmpty(mImagesPath) && !mImagesPath.StartsWith(@"\"))
                    mImagesPath = @"\" + mImagesPath;

                return mImagesPath;
            }
            set { SetPropertyValue("ImagesPath", ref mImagesPath, value); }
        }

        string mSitemapPath = @"\Sitemap";

        public string SitemapPath
        {
            get
            {
                if (!string.IsNullOrEmpty(mSitemapPath) && !mSitemapPath.StartsWith(@"\"))
                    mSitemapPath = @"\" + mSitemapPath;

                return mSitemapPath;
            }
            set { SetPropertyValue("SitemapPath", ref mSitemapPath, value); }
        }

        string mWebFilesPath = @"\Web Files";

        public string WebFilesPath
        {
            get
            {
                if (!string.IsNullOrEmpty(mWebFilesPath) && !mWebFilesPath.StartsWith(@"\"))
                    mWebFilesPath = @"\" + mWebFilesPath;

                return mWebFilesPath;
            }
            set { SetPropertyValue("WebFilesPath", ref mWebFilesPath, value); }
        }

        /// <summary>
        /// Unlike the other paths this field has no initializer, so its default comes only from the
        /// getter.
        /// </summary>
        string mCSSPath;

        public string CSSPath
        {
            get
            {
                // An empty or null value yields "\Styles" without storing it, so the field stays
                // empty until a value is set.
                if (string.IsNullOrEmpty(mCSSPath))
                    return @"\Styles";

                if (!string.IsNullOrEmpty(mCSSPath) && !mCSSPath.StartsWith(@"\"))
                    mCSSPath = @"\" + mCSSPath;

                return mCSSPath;
            }
            set { SetPropertyValue("CSSPath", ref mCSSPath, value); }
        }

        string mChartsPath = @"\Charts";

        public string ChartsPath
        {
            get
            {
                // Uses the same fallback as CSSPath: the default is returned but not written back
                // to the field.
                if (string.IsNullOrEmpty(mChartsPath))
                    return @"\Charts";

                if (!string.IsNullOrEmpty(mChartsPath) && !mChartsPath.StartsWith(@"\"))
                    mChartsPath = @"\" + mChartsPath;

                return mChartsPath;
            }
            set { SetPropertyValue("ChartsPath", ref mChartsPath, value); }
        }

        string mJavaScriptIntellisenseSubDirectoryPath = @"\Intellisense Files";

        public string JavaScriptIntellisenseSubDirectoryPath
        {
            get
            {
                // Unlike CSSPath and ChartsPath, the default is written into the field, so after
                // one read an empty setting becomes "\Intellisense Files".
                if (string.IsNullOrEmpty(mJavaScriptIntellisenseSubDirectoryPath))
                    mJavaScriptIntellisenseSubDirectoryPath = (@"\Intellisense Files");

                if (!string.IsNullOrEmpty(mJavaScriptIntellisenseSubDirectoryPath) && !mJavaScriptIntellisenseSubDirectoryPath.StartsWith(@"\"))
                    mJavaScriptIntellisenseSubDirectoryPath = @"\" + mJavaScriptIntellisenseSubDirectoryPath;

                return mJavaScriptIntellisenseSubDirectoryPath;
            }
            set { SetPropertyValue("JavaScriptIntellisenseSubDirectoryPath", ref mJavaScriptIntellisenseSubDirectoryPath, value); }
        }

        bool mMinifyJavascript = true;

        public bool MinifyJavascript
        {
            get { return mMinifyJavascript; }
            set { SetPropertyValue("MinifyJavascript", ref mMinifyJavascript, value); }
        }

        bool mMinifyCSS = true;

        public bool MinifyCSS
        {
            get { return mMinifyCSS; }
            set { SetPropertyValue("MinifyCSS", ref mMinifyCSS, value); }
        }

        bool mRememberUsernames = true;

        /// <summary>
        /// The column name comes from this attribute, not from the property name. Editing the
        /// string changes which column is read and written.
        /// </summary>
        [Persistent("RemeberUsernames")]
        public bool RememberUsernames
        {
            get { return mRememberUsernames; }
            set { SetPropertyValue("RememberUsernames", ref mRememberUsernames, value); }
        }

        ComputerInfo mComputerInfo;

        public ComputerInfo ComputerInfo
        {
            get
            {
                return mComputerInfo;
            }
            set
            {
                SetPropertyValue("ComputerInfo", ref mComputerInfo, value);
            }
        }

        /// <summary>
        /// Maps a resource type to its folder path by reading the matching path property. Any type
        /// not listed, including enum members added later, throws NotSupportedException instead of
        /// falling back to a folder.
        /// </summary>
        public string GetFolderPath(eResourceType FileType)
        {
            var folderPath = string.Empty;
            switch (FileType)
            {
                case eResourceType.PNG:
                case eResourceType.GIF:
                case eResourceType.JPG:
                case eResourceType.ICO:
                case eResourceType.Vector_Image:
                    folderPath = ImagesPath;
                    break;
                case eResourceType.Style_Sheet:
                case eResourceType.Style_Sheet_Data_Serialized:
                    folderPath = CSSPath;
                    break;
                case eResourceType.HTML:
                case eResourceType.XML:
                    folderPath = WebFilesPath;
                    break;
                case eResourceType.Script:
                    folderPath = JavascriptsPath;
                    break;
                case eResourceType.jScriptIntellisense:
                    // Joins two paths that each start with a backslash. For example "\Javascript"
                    // + "\Intellisense Files" gives "\Javascript\Intellisense Files". If
                    // JavascriptsPath is empty the result is just the subfolder.
                    folderPath = JavascriptsPath + JavaScriptIntellisenseSubDirectoryPath;
                    break;
                case eResourceType.Silverlight:
                    // Silverlight and Theme resources get an empty path, which the final check
                    // leaves empty.
                    folderPath = string.Empty;
                    break;
                case eResourceType.Site_Map:
                    folderPath = SitemapPath;
                    break;
                case eResourceType.Chart:
                case eResourceType.ChartData:
                    folderPath = ChartsPath;
                    break;
                case eResourceType.Theme:
                    folderPath = @"";
                    break;
                default:
                    throw new NotSupportedException();
            }

            // Applies the leading-backslash rule once more to whichever case was chosen, so the
            // result either starts with a backslash or is empty.
            if (!string.IsNullOrEmpty(folderPath) && !folderPath.StartsWith(@"\"))
                folderPath = @"\" + folderPath;

            return folderPath;
        }
    }
}
