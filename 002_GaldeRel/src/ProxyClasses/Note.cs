using System;
using System.Collections.Generic;
using System.Linq;

namespace CRM_Solution_Manager_Common.ProxyClasses
{
    /// <summary>
    /// 'Note'.<br />
    /// A note, with or without an attached document, regarding a record.
    /// </summary>
    public class Note : BaseProxyClass
    {
        #region Constructor
        /// <summary>
        /// Registers the entity for Proxy objects
        /// </summary>
        static Note()
        {
            RegsterProxyType(typeof(Note), "annotation");
        }
        /// <summary>
        /// Creates a default instance of the entity
        /// </summary>
        public Note() :
                base(new Microsoft.Xrm.Sdk.Entity("annotation"))
        {
        }
        /// <summary>
        /// Wraps the instance of this proxy entity around an existing instance.
        /// </summary>
        /// <param name="Original">Entity to wrap</param>
        public Note(Microsoft.Xrm.Sdk.Entity Original) :
                base(Original)
        {
        }
        /// <summary>
        /// Used to return the name of the entity from the SDK
        /// </summary>
        public static new string GetLogicalName()
        {
            return GetLogicalName<Note>();
        }
        #endregion
        #region Properties
        /// <summary>
        /// Title of the note.
        /// </summary>
        public string Subject
        {
            get { return GetPropertyValue<string>("subject"); }
            set { SetPropertyValue("subject", value); }
        }

        /// <summary>
        /// The record the note is attached to.
        /// </summary>
        public Microsoft.Xrm.Sdk.EntityReference Regarding
        {
            get { return GetPropertyValue<Microsoft.Xrm.Sdk.EntityReference>("objectid"); }
            set { SetPropertyValue("objectid", value); }
        }

        /// <summary>
        /// File name of the attached document.
        /// </summary>
        public string FileName
        {
            get { return GetPropertyValue<string>("filename"); }
            set { SetPropertyValue("filename", value); }
        }

        /// <summary>
        /// MIME type of the attached document.
        /// </summary>
        public string MimeType
        {
            get { return GetPropertyValue<string>("mimetype"); }
            set { SetPropertyValue("mimetype", value); }
        }

        /// <summary>
        /// The attached document: a backup keeps it as CRM gives the record (CreateHistoryItem), base64-encoded for a web
        /// resource or an assembly, plain text for a sitemap, report, chart or form.
        /// </summary>
        public string Document
        {
            get { return GetPropertyValue<string>("documentbody"); }
            set { SetPropertyValue("documentbody", value); }
        }
        #endregion
        public static class Properties
        {
            public const string Subject = "subject";
            public const string Regarding = "objectid";
            public const string FileName = "filename";
            public const string MimeType = "mimetype";
            public const string Document = "documentbody";
        }
    }
}
