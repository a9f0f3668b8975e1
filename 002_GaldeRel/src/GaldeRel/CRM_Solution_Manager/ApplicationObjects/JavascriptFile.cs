using System;
using System.Linq;
using System.Xml.Linq;

using GaldeRel.Crm.Common2011;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Xml;
using System.IO;
using GaldeRel.Utils;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
    /// <summary>
    /// Script resource that can carry debug settings and be minified.
    /// </summary>
    public class JavascriptFile : WebResourceFile, IDebuggable, IMinifiable
    {
        public JavascriptFile()
        {
        }

        public JavascriptFile(FileCollection Parent, XElement Element)
            : base(Parent, Element)
        {
        }

        public override GaldeRel.Crm.Common2011.eResourceType FileType
        {
            get { return GaldeRel.Crm.Common2011.eResourceType.ScriptJScript; }
        }

        public DebugInfo DebugInfo
        {
            get { return this.GetChildObject<DebugInfo>("DebugInfo"); }
            set { this.SetChildObject("DebugInfo", value); }
        }

        public eMinifyMode MinifyMode
        {
            // Defaults to Never, so a file is not minified unless its setting is stored.
            get { return this.GetElementValue<eMinifyMode>("MinifyMode", eMinifyMode.Never); }
            set { this.SetElementValue<eMinifyMode>("MinifyMode", value); }
        }

        /// <summary>
        /// Minifies the file that is published (a TypeScript file's compiled script) and returns
        /// the result as base64. Flush must run before
        /// ToArray, or the buffer may still be empty. The writer uses StreamWriter's default
        /// encoding, UTF-8 with no byte order mark.
        /// </summary>
        public string GetMinifiedFileContent()
        {
            JavaScriptMinifier jsMinifier;
            string strFileContentsTemp;

            jsMinifier = new JavaScriptMinifier();
            strFileContentsTemp = jsMinifier.Minify(this.GetOutputFilePath());

            using (MemoryStream msTemp = new MemoryStream())
            {
                StreamWriter swTemp;
                byte[] arrBuffer;

                swTemp = new StreamWriter(msTemp);

                swTemp.Write(strFileContentsTemp);
                swTemp.Flush();

                arrBuffer = msTemp.ToArray();

                return System.Convert.ToBase64String(arrBuffer);
            }
        }

        public override eCRMFileStorageType CRMStorageType
        {
            get { return eCRMFileStorageType.Base64StringContent; }
        }
    }
}
