/*
 * Describes one local file that belongs to a project and mirrors a file in the shared global
 * solution. It works out the file's full path from the project's location. It also records when
 * the matching CRM record was last published, taking that time from the record's date attributes.
 */
namespace CRM_Solution_Manager.XPO
{
    using BitFactory.Logging;
    using DevExpress.Xpo;
    using DevExpress.Xpo.Metadata;
    using Microsoft.Xrm.Sdk;
    using GaldeRel.Crm.Common2011.Helpers;
    using GaldeRel.CRM_Solution_Manager;
    using System;
    using System.IO;

    public class UserSolutionFile : MyXPObject
    {
        public UserSolutionFile(Session session) : base(session)
        { }

        private static Logger Logger
        {
            get { return CRM_Solution_ManagerPackage.Logger; }
        }

        public void PopulateFromEntity(Entity Entity)
        {
            PublishedDate = GetPublishedDate(Entity);
        }

        /// <summary>
        /// Picks the date by precedence: createdon first, replaced by modifiedon when that is not
        /// default(DateTime). A systemform always uses publishedon and a sitemap always uses the
        /// current local time, whatever the other dates say. Each attribute value taken is
        /// converted with ToLocalTime.
        /// </summary>
        public static DateTime GetPublishedDate(Entity Entity)
        {
            var PublishedDate = Entity.Attribute<DateTime>("createdon").ToLocalTime();

            if (Entity.Attribute<DateTime>("modifiedon") != default(DateTime))
                PublishedDate = Entity.Attribute<DateTime>("modifiedon").ToLocalTime();

            if (Entity.LogicalName == "systemform")
                PublishedDate = Entity.Attribute<DateTime>("publishedon").ToLocalTime();
            else if (Entity.LogicalName == "sitemap")
            {
                PublishedDate = DateTime.Now;
            }

            return PublishedDate;
        }

        [Size(500)]
        public string RelativeFilePath
        {
            get
            {
                return this.mRelativeFilePath;
            }
            set
            {
                base.SetPropertyValue("RelativeFilePath", ref this.mRelativeFilePath, value);
            }
        }

        public string FilePath
        {
            get
            {
                // A path that already exists as given, whether absolute or relative to the current
                // directory, is used as is. This checks the disk on every read.
                if (File.Exists(RelativeFilePath))
                    return RelativeFilePath;

                // Otherwise the path is treated as relative to the project file's folder. For
                // example, Project.FilePath "Work\App\App.csproj" with "Scripts\a.js" gives
                // "Work\App\Scripts\a.js". This needs Project to be set.
                return Path.GetDirectoryName(Project.FilePath) + @"\" + RelativeFilePath;
            }
        }

        [NonPersistent]
        public string Name
        {
            get
            {
                return Path.GetFileName(FilePath);
            }
        }

        /// <summary>
        /// Stored through UtcDateTimeConverter, while GetPublishedDate supplies local times.
        /// </summary>
        [ValueConverter(typeof(UtcDateTimeConverter))]
        public DateTime PublishedDate
        {
            get
            {
                return this.mPublishedDate;
            }
            set
            {
                base.SetPropertyValue("PublishedDate", ref this.mPublishedDate, value);
            }
        }
               
        [Association("ProjectBase-UserSolutionFile")]
        public ProjectBase Project
        {
            get
            {
                return mProject;
            }
            set
            {
                SetPropertyValue("Project", ref mProject, value);
            }
        }

        [Association("GlobalSolutionFile-UserSolutionFile")]
        public GlobalSolutionFile GlobalSolutionFile
        {
            get
            {
                return mGlobalSolutionFile;
            }
            set
            {
                SetPropertyValue("GlobalSolutionFile", ref mGlobalSolutionFile, value);
            }
        }


        string mRelativeFilePath;
        DateTime mPublishedDate;
        ProjectBase mProject;
        GlobalSolutionFile mGlobalSolutionFile;
    }
}
