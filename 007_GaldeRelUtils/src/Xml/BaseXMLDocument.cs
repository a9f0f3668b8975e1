using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Xml.Linq;

namespace GaldeRel.Xml
{
    /// <summary>
    /// A whole XML file: the document's root element is this object's element. A compressed
    /// document is stored gzipped.
    /// </summary>
    public class BaseXMLDocument<T> : BaseXMLObject where T : BaseXMLObject
    {
        #region Member Variables

        private string mFileName;
        private bool mIsCompressed;

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// A document without a root is given one named RootElementName.
        /// </summary>
        protected BaseXMLDocument(string FileName, XDocument Document, string RootElementName, bool IsCompressed)
            : base(null, GetRootElement(Document, RootElementName))
        {
            mFileName = FileName;
            mIsCompressed = IsCompressed;
        }

        private static XElement GetRootElement(XDocument Document, string RootElementName)
        {
            if (Document.Root == null)
            {
                Document.Add(new XElement(RootElementName));
            }
            return Document.Root;
        }

        #endregion Constructors

        #region Properties

        public string FileName
        {
            get { return mFileName; }
        }

        public XDocument Document
        {
            get { return Element.Document; }
        }

        public bool IsCompressed
        {
            get { return mIsCompressed; }
        }

        #endregion Properties

        #region Loading

        /// <summary>
        /// Reads a plain or gzipped file, whichever it is, into a new T.
        /// </summary>
        public static T LoadFile(string FileName)
        {
            byte[] Content = File.ReadAllBytes(FileName);
            bool Compressed = Content.Length > 1 && Content[0] == 0x1F && Content[1] == 0x8B;
            XDocument Document;
            using (Stream ContentStream = new MemoryStream(Content))
            {
                if (Compressed)
                {
                    using (GZipStream Unzipped = new GZipStream(ContentStream, CompressionMode.Decompress))
                    {
                        Document = XDocument.Load(Unzipped);
                    }
                }
                else
                {
                    Document = XDocument.Load(ContentStream);
                }
            }
            return CreateDocument(FileName, Document, Compressed);
        }

        /// <summary>
        /// Documents expose only (file name, document[, compressed]) constructors, mostly protected,
        /// so the instance is made by reflection.
        /// </summary>
        protected static T CreateDocument(string FileName, XDocument Document, bool IsCompressed)
        {
            BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            ConstructorInfo Constructor = typeof(T).GetConstructor(Flags, null, new Type[] { typeof(string), typeof(XDocument), typeof(bool) }, null);
            if (Constructor != null)
            {
                return (T)Constructor.Invoke(new object[] { FileName, Document, IsCompressed });
            }
            Constructor = typeof(T).GetConstructor(Flags, null, new Type[] { typeof(string), typeof(XDocument) }, null);
            return (T)Constructor.Invoke(new object[] { FileName, Document });
        }

        #endregion Loading

        #region Saving

        /// <summary>
        /// A document held by another object is saved with it; otherwise it is written to FileName.
        /// </summary>
        public override void Save()
        {
            if (Parent != null)
            {
                Parent.Save();
                return;
            }
            WriteFile(mFileName);
        }

        protected virtual void WriteFile(string FileName)
        {
            if (mIsCompressed)
            {
                using (FileStream Output = File.Create(FileName))
                using (GZipStream Zipped = new GZipStream(Output, CompressionMode.Compress))
                {
                    Document.Save(Zipped);
                }
            }
            else
            {
                Document.Save(FileName);
            }
        }

        /// <summary>
        /// Saves under a new file name, which the document keeps; an existing file is left alone
        /// unless Overwrite is set.
        /// </summary>
        public void SaveAs(string FileName, bool Overwrite)
        {
            if (File.Exists(FileName) && !Overwrite)
            {
                return;
            }
            mFileName = FileName;
            Save();
        }

        /// <summary>
        /// Moves the saved file to the new name.
        /// </summary>
        public void Rename(string NewFileName)
        {
            if (File.Exists(mFileName))
            {
                File.Move(mFileName, NewFileName);
            }
            mFileName = NewFileName;
        }

        #endregion Saving
    }

    /// <summary>
    /// A document whose whole file is encrypted with the project's Encryption.
    /// </summary>
    public class BaseXMLEncryptedDocument<T> : BaseXMLDocument<T> where T : BaseXMLObject
    {
        protected BaseXMLEncryptedDocument(string FileName, XDocument Document, string RootElementName, bool IsCompressed)
            : base(FileName, Document, RootElementName, IsCompressed)
        {
        }

        /// <summary>
        /// Decrypts the file and reads the XML; a file that is not encrypted text fails to decrypt.
        /// </summary>
        public static T LoadEncryptedFile(string FileName)
        {
            string Data = new Encryption().Decrypt(File.ReadAllText(FileName));
            return CreateDocument(FileName, XDocument.Parse(Data.Trim('\0')), false);
        }

        protected override void WriteFile(string FileName)
        {
            File.WriteAllText(FileName, new Encryption().Encrypt(Document.ToString()));
        }
    }
}
