/*
 * Links a CSS web resource that can be sent to CRM minified or as-is. Both paths encode as Base64.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using GaldeRel.Crm.Common2011;
using GaldeRel.CRM_Solution_Manager.Helpers;
using Microsoft.Xrm.Sdk;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
    public class CSSFile : WebResourceFile, IMinifiable
    {
		#region Constructor(s)
		public CSSFile() { }

		public CSSFile(FileCollection Parent, XElement Element)
			: base(Parent, Element)
		{
		}
		#endregion

		#region Properties
		public override eResourceType FileType
		{
			get { return eResourceType.CSS; }
        }

        /// <summary>
        /// Gets or sets the minify mode.
        /// </summary>
        /// <value>The minify mode.</value>
        public eMinifyMode MinifyMode
        {
            get
            {
                // Missing setting reads as Never.
                return GetElementValue<eMinifyMode>("MinifyMode", eMinifyMode.Never);
            }
            set
            {
                SetElementValue<eMinifyMode>("MinifyMode", value);
            }
        }

        /// <summary>
        /// Reads the source text at FilePath, minifies it, and returns the minified text's bytes as
        /// Base64 for upload.
        /// </summary>
        public string GetMinifiedFileContent()
        {
            string fileContent = File.ReadAllText(this.FilePath);

            //modify the content
            fileContent = JavaScriptMinifier.MinifyCSS(fileContent);

            //store minified version in a memory stream
            using (MemoryStream output = new MemoryStream())
            {
                // StreamWriter(Stream) encodes as UTF-8 without a byte-order mark, so the Base64
                // holds only the CSS bytes.
                StreamWriter writer = new StreamWriter(output);
                writer.Write(fileContent);
                // Flush pushes the writer's buffered characters into the MemoryStream; without it
                // ToArray could return an empty or partial array.
                writer.Flush();

                //convert output to base 64
                byte[] bytes = output.ToArray();
                return Convert.ToBase64String(bytes);
            }
        }

        public override eCRMFileStorageType CRMStorageType
        {
            get { return eCRMFileStorageType.Base64StringContent; }
        }
        #endregion
    }
}
