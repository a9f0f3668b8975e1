/*
 * Turns local project files into CRM resource names and back. GetSuggestedResourceName strips the
 * preference folder and the publisher prefix from a path and runs the rest through
 * GetValidResourceName. GetNameForFile maps a resource name to a file name with a suffix from
 * GetExtension. GetFilePath and GetValidPath resolve a relative path against a file or folder, and
 * two readers pull the first namespace or class name out of a source file by plain text matching.
 * The remaining properties build the application-data and reference-assembly folders, with
 * AssemblyDirectory cached in mAssemblydirectory after its first read, and pick the reference
 * folder or backup zip for an organization version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GaldeRel.Crm.Common2011;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.Utils;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    internal class FileHelper
    {
        /// <summary>
        /// Cache for AssemblyDirectory. Empty means not yet computed, so the first read fills it
        /// and later reads return the same string.
        /// </summary>
        private static string mAssemblydirectory = string.Empty;

        /// <summary>
        /// Example with folder path "web", prefix "new" and FilePath "web\new_\js\main.js". Cutting
        /// the folder gives "\new_\js\main.js", and dropping leading backslashes gives
        /// "new_\js\main.js". Removing "new_" leaves "\js\main.js", which GetValidResourceName
        /// turns into "/js/main.js". Silverlight files skip all this stripping and just get ".xap"
        /// appended.
        /// </summary>
        internal static string GetSuggestedResourceName(FileLinkBase File, OrganizationPreferences PreferencesTemp, string FilePath, string Prefix)
        {
            string name = FilePath;
            if (File.FileType != eResourceType.Silverlight)
            {
                string folderPath = PreferencesTemp.GetFolderPath(File.FileType);
                // The test ignores case, and the cut uses folderPath.Length, so the folder must
                // match at the very start of the path.
                if (name.ToLower().StartsWith(folderPath.ToLower()))
                {
                    name = name.Substring(folderPath.Length);
                }
                while (name.StartsWith("\\"))
                {
                    name = name.Substring(1);
                }

                Prefix += "_";
                if (name.ToLower().StartsWith(Prefix.ToLower()))
                {
                    name = name.Substring(Prefix.Length);
                }

                // This second pass looks for the prefix as a folder anywhere in the path. In
                // "src\new_\js\a.js" the text "new_\" sits at index 4, and Substring(4 + 4) keeps
                // "\js\a.js": everything up to "new_" goes, but its backslash stays.
                Prefix += "\\";
                if (name.ToLower().Contains(Prefix.ToLower()))
                {
                    name = name.Substring(name.ToLower().IndexOf(Prefix.ToLower()) + (Prefix.Length - 1));
                }
            }

            name = GetValidResourceName(name, File.FileType);

            // With an empty folder path this string is "/", which is not empty. Then only a name
            // beginning with "/" loses that first slash, and the check at the end puts it back
            // when another slash remains: "/js/a.js" stays "/js/a.js".
            string folder = PreferencesTemp.GetFolderPath(File.FileType) + "/";
            folder = folder.Replace("\\", "");
            if (!string.IsNullOrEmpty(folder) && name.ToLower().StartsWith(folder.ToLower()))
            {
                name = name.Substring(folder.Length);
            }

            if (File.FileType == eResourceType.Silverlight)
            {
                name += ".xap";
            }
            else if (File.FileType == eResourceType.TypeScript)
            {
                name = name.Replace(".ts", ".js");
            }

            // Only names with a folder part get a leading slash: "js/a.js" becomes "/js/a.js",
            // while "a.js" is left alone.
            if (name.Contains("/") && !name.StartsWith("/"))
            {
                name = "/" + name;
            }
            return name;
        }

        /// <summary>
        /// Normally returns just the file name, so "/js/main.js" gives "main.js". Reports and
        /// charts instead drop only the last extension from the whole Name, so "/rep/sales.rdl"
        /// gives "/rep/sales". The LastIndexOf &gt; 0 test makes a name whose only dot is its first
        /// character, such as ".rdl", keep its Path.GetFileName form.
        /// </summary>
        internal static string GetSuggestedDisplayName(eResourceType Type, string Name)
        {
            string displayName = Path.GetFileName(Name);
            if ((Type == eResourceType.Report || Type == eResourceType.SystemChart || Type == eResourceType.UserChart) && Name.LastIndexOf(".") > 0)
            {
                displayName = Name.Substring(0, Name.LastIndexOf("."));
            }
            else if (Type == eResourceType.TypeScript)
            {
                displayName = displayName.Replace(".ts", ".js");
            }
            return displayName;
        }

        /// <summary>
        /// Backslashes become slashes, and then every character except letters, digits, '.', '/',
        /// '_' and, for reports only, spaces is dropped. "my js\\a-b.js" as JScript becomes
        /// "myjs//ab.js" and then "myjs/ab.js".
        /// </summary>
        internal static string GetValidResourceName(string Name, eResourceType Type)
        {
            Name = Name.Replace("\\", "/");
            string validName = string.Empty;
            foreach (char character in Name)
            {
                if (char.IsLetterOrDigit(character) || character == '.' || character == '/' || character == '_' || (character == ' ' && Type == eResourceType.Report))
                {
                    validName += character.ToString();
                }
            }

            // This is a loop because one Replace pass turns "///" into "//", not "/".
            while (validName.Contains("//"))
            {
                validName = validName.Replace("//", "/");
            }
            return validName;
        }

        /// <summary>
        /// Converts a resource name into a relative file name. Slashes become backslashes so
        /// folders are kept, except for a ProxyFile, where they turn into underscores. For example,
        /// a proxy named "Ns//Svc" becomes "Ns\\Svc", then "Ns__Svc", then "Ns_Svc".
        /// </summary>
        public static string GetNameForFile(FileLinkBase File, string Name)
        {
            string name = Name;
            name = name.Replace("/", "\\");
            if (File is ProxyFile)
            {
                name = name.Replace("\\", "_");
            }

            // Every invalid file-name character except the backslash becomes a space; the
            // backslash is spared so folder separators survive.
            foreach (char invalidChar in Path.GetInvalidFileNameChars())
            {
                if (invalidChar.ToString() != "\\")
                {
                    name = name.Replace(invalidChar.ToString(), " ");
                }
            }

            // Collapses runs of underscores, including those just made from proxy folder
            // separators.
            while (name.Contains("__"))
            {
                name = name.Replace("__", "_");
            }

            string extension = "";
            if (File is ProxyFile)
            {
                // Proxy languages other than CSharp and VB leave the extension empty.
                switch (((ProxyFile)File).ProgrammingLanguage)
                {
                    case eProgrammingLanguage.CSharp:
                        extension = ".cs";
                        break;
                    case eProgrammingLanguage.VB:
                        extension = ".vb";
                        break;
                }
            }
            else
            {
                // GetExtension runs before the type check below, so an unsupported FileType throws
                // NotSupportedException even when no extension would be added.
                extension = GetExtension(File.FileType);
            }

            // The extension is appended only when CRM_Solution_ManagerPackage.IsValidFileType
            // rejects the name as it stands.
            if (!CRM_Solution_ManagerPackage.IsValidFileType(name))
            {
                name += extension;
            }

            while (name.StartsWith("@"))
            {
                name = name.Substring(1);
            }

            if (!string.IsNullOrEmpty(name))
            {
                name = name.Replace("[", "").Replace("]", "");
            }
            return name;
        }

        /// <summary>
        /// Several types share a suffix: HTML and WebPage map to ".html", JScript and SystemForm to
        /// ".js", and TypeScript and TypeScriptDefinition to ".ts". Any type not listed throws
        /// NotSupportedException, which GetNameForFile passes on to its caller.
        /// </summary>
        public static string GetExtension(eResourceType Type)
        {
            switch (Type)
            {
                case eResourceType.CSS:
                    return ".css";
                case eResourceType.GIF:
                    return ".gif";
                case eResourceType.HTML:
                case eResourceType.WebPage:
                    return ".html";
                case eResourceType.ICO:
                    return ".ico";
                case eResourceType.JScript:
                case eResourceType.SystemForm:
                    return ".js";
                case eResourceType.TypeScript:
                case eResourceType.TypeScriptDefinition:
                    return ".ts";
                case eResourceType.JPG:
                    return ".jpg";
                case eResourceType.PluginAssembly:
                    return ".dll";
                case eResourceType.PNG:
                    return ".png";
                case eResourceType.Report:
                    return ".rdl";
                case eResourceType.Silverlight:
                    return ".xap";
                case eResourceType.Sitemap:
                    return ".crmsitemap";
                case eResourceType.XML:
                    return ".xml";
                case eResourceType.XSL:
                    return ".xsl";
                case eResourceType.UserChart:
                    return ".crmuserchart";
                case eResourceType.SystemChart:
                    return ".crmsystemchart";
                default:
                    throw new NotSupportedException();
            }
        }

        public static string FormatURL(string URL)
        {
            if (!string.IsNullOrEmpty(URL))
            {
                URL = URL.ToLower();
            }
            if (!string.IsNullOrEmpty(URL) && URL.EndsWith("/"))
            {
                URL = URL.Substring(0, URL.Length - 1);
            }
            return URL;
        }

        /// <summary>
        /// Absolute inputs come back unchanged: a drive path containing ":\" or a UNC path starting
        /// with "\\". Otherwise a PathRelatedTo with an extension is taken as a file and replaced
        /// by its folder, and each leading "../" removes one folder. So "../lib/a.js" against
        /// "C:\proj\src\app.csproj" gives "C:\proj\lib\a.js".
        /// </summary>
        public static string GetFilePath(string RelativeFilePath, string PathRelatedTo)
        {
            if (!string.IsNullOrEmpty(RelativeFilePath) && (RelativeFilePath.Contains(":\\") || RelativeFilePath.StartsWith("\\\\")))
            {
                return RelativeFilePath;
            }

            if (Path.GetExtension(PathRelatedTo) != string.Empty)
            {
                PathRelatedTo = Path.GetDirectoryName(PathRelatedTo);
            }

            // The walk stops once PathRelatedTo has no backslash after its first character, for
            // example at "C:", and any "../" left over stays in the path. RelativeFilePath must
            // not be null here, because the earlier null test only guards the absolute-path check.
            while (RelativeFilePath.StartsWith("../") && PathRelatedTo.IndexOf("\\") > 0)
            {
                PathRelatedTo = PathRelatedTo.Substring(0, PathRelatedTo.LastIndexOf("\\"));
                RelativeFilePath = RelativeFilePath.Substring(3);
            }

            return GetValidPath(PathRelatedTo + "\\" + RelativeFilePath.Replace("/", "\\"));
        }

        /// <summary>
        /// Returns the second space-separated word of the first trimmed line that starts with
        /// "namespace" in any case. Both "namespace Foo.Bar {" and "Namespace Foo.Bar" give
        /// "Foo.Bar". A missing file, or a file without such a line, gives an empty string.
        /// </summary>
        public static string GetNamespaceFromFile(string FileName)
        {
            string namespaceName = "";
            if (File.Exists(FileName))
            {
                using (StreamReader reader = new StreamReader(FileName))
                {
                    while (!reader.EndOfStream)
                    {
                        string line = reader.ReadLine();
                        if (!string.IsNullOrEmpty(line))
                        {
                            line = line.Trim();
                            if (line.ToLowerInvariant().StartsWith("namespace"))
                            {
                                // Empty entries are kept, so two spaces after the keyword leave
                                // words[1] empty. The result is then "", and the loop still stops
                                // at this line.
                                List<string> words = line.Split(new char[] { ' ' }).ToList();
                                if (words.Count >= 2)
                                {
                                    namespaceName = words[1].Trim();
                                }
                                break;
                            }
                        }
                    }
                }
            }
            return namespaceName;
        }

        /// <summary>
        /// Takes the first trimmed line containing " class " in any case and returns the word after
        /// "class": "public partial class Foo : Bar" gives "Foo" and "public class Foo&lt;T&gt;"
        /// gives "Foo&lt;T&gt;". A line that starts with "class" has no space before it after
        /// trimming, so it is passed over. A missing file or no match gives an empty string.
        /// </summary>
        public static string GetClassNameFromFile(string FileName)
        {
            string className = "";
            if (File.Exists(FileName))
            {
                using (StreamReader reader = new StreamReader(FileName))
                {
                    while (!reader.EndOfStream)
                    {
                        string line = reader.ReadLine();
                        if (!string.IsNullOrEmpty(line))
                        {
                            line = line.Trim();
                            if (line.ToLowerInvariant().Contains(" class "))
                            {
                                List<string> words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                words = words.Where(Word => !string.IsNullOrEmpty(Word.Trim())).ToList();
                                // The loop stops one short of the end so words[index + 1] always
                                // exists. Scanning ends at the first matching line even when no
                                // name follows "class".
                                for (int index = 0; index < words.Count - 1; index++)
                                {
                                    if (words[index].ToLowerInvariant().Trim() == "class")
                                    {
                                        className = words[index + 1];
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
            return className;
        }

        public static string GetValidPath(string FileName)
        {
            if (!string.IsNullOrEmpty(FileName))
            {
                // Turns slashes into backslashes and halves doubled backslashes once. A result
                // starting with "\" gets a second one, so "\\srv\share" and "//srv/share" both come
                // back as "\\srv\share"; a path rooted in one "/" (Unix, under Mono) stays rooted.
                bool UnixRooted = FileName.StartsWith("/") && !FileName.StartsWith("//");
                // Order matters here: slashes are converted first, so "C:/a//b" becomes "C:\a\\b",
                // and the last Replace leaves "C:\a\b".
                FileName = FileName.Replace("/", "\\").Replace("//", "\\").Replace("\\\\", "\\");
                if (FileName.StartsWith("\\") && !UnixRooted)
                {
                    FileName = "\\" + FileName;
                }
            }
            return FileName;
        }

        /// <summary>
        /// Server systems use the user's roaming application data folder, and other systems use the
        /// machine-wide common one. The result always ends in a backslash, which
        /// ConfigurationFilePath and CRMReferenceDirectory rely on when they append names without a
        /// separator.
        /// </summary>
        public static string ApplicationDataDirectory
        {
            get
            {
                string directory;
                if (ComputerHelper.IsServerOS)
                {
                    directory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                }
                else
                {
                    directory = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                }
                directory += "\\GaldeRel\\CRM Solution Manager\\";
                return directory;
            }
        }

        public static string ConfigurationFilePath
        {
            get { return ApplicationDataDirectory + "CRM Solution Manager.crmconfig"; }
        }

        internal static string AssemblyDirectory
        {
            get
            {
                if (string.IsNullOrEmpty(mAssemblydirectory))
                {
                    // CodeBase is a file URI. UriBuilder.Path gives its escaped path, and
                    // UnescapeDataString turns "%20" and similar escapes back into characters
                    // before the file name is cut off.
                    string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                    UriBuilder uri = new UriBuilder(codeBase);
                    string path = Uri.UnescapeDataString(uri.Path);
                    mAssemblydirectory = Path.GetDirectoryName(path);
                }
                return mAssemblydirectory;
            }
        }

        internal static string CRMReferenceDirectory
        {
            get { return ApplicationDataDirectory + "CRM References\\"; }
        }

        internal static string CRM40ReferenceDirectory
        {
            get
            {
                // A setting beginning with a backslash is appended to ApplicationDataDirectory;
                // anything else is used as stored.
                string directory = CRM_Solution_ManagerPackage.UserSettings.CRM40ReferencesLocation;
                if (directory.StartsWith("\\"))
                {
                    directory = ApplicationDataDirectory + directory;
                }
                return directory;
            }
        }

        internal static string CRM2011ReferenceDirectory
        {
            get
            {
                // A setting beginning with a backslash is relative to ApplicationDataDirectory,
                // which already ends in one, so Substring(1) drops the setting's own. For example,
                // "\CRM References\5.0" yields "...\CRM Solution Manager\CRM References\5.0".
                // Other values are used as stored.
                string directory = CRM_Solution_ManagerPackage.UserSettings.CRM2011ReferencesLocation;
                if (directory.StartsWith("\\"))
                {
                    directory = ApplicationDataDirectory + directory.Substring(1);
                }
                return directory;
            }
        }

        internal static string CRM2013ReferenceDirectory
        {
            get
            {
                // Same rule as CRM2011ReferenceDirectory, applied to the 2013 setting.
                string directory = CRM_Solution_ManagerPackage.UserSettings.CRM2013ReferencesLocation;
                if (directory.StartsWith("\\"))
                {
                    directory = ApplicationDataDirectory + directory.Substring(1);
                }
                return directory;
            }
        }

        internal static string CRM2015ReferenceDirectory
        {
            get
            {
                // Same rule as CRM2011ReferenceDirectory, applied to the 2015 setting.
                string directory = CRM_Solution_ManagerPackage.UserSettings.CRM2015ReferencesLocation;
                if (directory.StartsWith("\\"))
                {
                    directory = ApplicationDataDirectory + directory.Substring(1);
                }
                return directory;
            }
        }

        /// <summary>
        /// The folder of the CRM SDK assemblies of an organization's version: 7.0 and up the CRM
        /// 2015 ones, 6.x the 2013 ones, 5.x the 2011 ones, anything older the 4.0 ones.
        /// </summary>
        internal static string GetCRMReferenceDirectory(Version OrganizationVersion)
        {
            if (OrganizationVersion >= new Version(7, 0))
            {
                return CRM2015ReferenceDirectory;
            }
            if (OrganizationVersion >= new Version(6, 0))
            {
                return CRM2013ReferenceDirectory;
            }
            if (OrganizationVersion >= new Version(5, 0))
            {
                return CRM2011ReferenceDirectory;
            }
            return CRM40ReferenceDirectory;
        }

        internal static string LocalCRMReferenceDirectory
        {
            // These reference folders sit beside the running assembly, not under
            // ApplicationDataDirectory, with one subfolder per major version: 4.0, 5.0, 6.0 and
            // 7.0.
            get { return AssemblyDirectory + "\\CRM References"; }
        }

        internal static string LocalCRM40ReferenceDirectory
        {
            get { return LocalCRMReferenceDirectory + "\\4.0"; }
        }

        internal static string LocalCRM2011ReferenceDirectory
        {
            get { return LocalCRMReferenceDirectory + "\\5.0"; }
        }

        internal static string LocalCRM2013ReferenceDirectory
        {
            get { return LocalCRMReferenceDirectory + "\\6.0"; }
        }

        internal static string LocalCRM2015ReferenceDirectory
        {
            get { return LocalCRMReferenceDirectory + "\\7.0"; }
        }

        /// <summary>
        /// Picks the backup solution zip under the assembly's Solutions folder. Versions from 7.0.0
        /// up get 7_0, from 6.1.0 get 6_1, and from 6.0.0 get 6_0. Anything lower, including 4.x,
        /// gets the 5_0 file.
        /// </summary>
        public static string GetCRMSolutionManagerFileBackupSolutionPath(Version OrganizationVersion)
        {
            if (OrganizationVersion >= new Version(7, 0, 0))
            {
                return AssemblyDirectory + "\\Solutions\\CRMSolutionManagerFileBackups_7_0.zip";
            }
            if (OrganizationVersion >= new Version(6, 1, 0))
            {
                return AssemblyDirectory + "\\Solutions\\CRMSolutionManagerFileBackups_6_1.zip";
            }
            if (OrganizationVersion >= new Version(6, 0, 0))
            {
                return AssemblyDirectory + "\\Solutions\\CRMSolutionManagerFileBackups_6_0.zip";
            }
            return AssemblyDirectory + "\\Solutions\\CRMSolutionManagerFileBackups_5_0.zip";
        }
    }
}
