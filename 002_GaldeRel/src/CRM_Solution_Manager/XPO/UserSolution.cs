/*
 * Records one solution as the user has it locally, linking it to a computer, a shared
 * GlobalSolution and the projects that hold its files, along with stored sign-in details.
 * UserSolutionFiles gathers the files of every project into one list. FindFile searches that list
 * by the CRM id of each file's global counterpart.
 */
namespace CRM_Solution_Manager.XPO
{
    using System;
    using System.Collections.Generic;
    using DevExpress.Xpo;

    public class UserSolution : MyXPObject
    {
        public UserSolution(Session session) : base(session)
        { }
       
        /// <summary>
        /// The association name must match the one on the other end for XPO to pair the two sides.
        /// </summary>
        [Association("ComputerInfo-UserSolutions")]
        public ComputerInfo ComputerInfo
        {
            get { return mComputerInfo; }
            set { SetPropertyValue("ComputerInfo", ref mComputerInfo, value); }
        }

        ComputerInfo mComputerInfo;

        [Association("GlobalSolution-UserSolution")]
        public GlobalSolution GlobalSolution
        {
            get
            {
                return mGlobalSolution;
            }
            set
            {
                SetPropertyValue("GlobalSolution", ref mGlobalSolution, value);
            }
        }

        GlobalSolution mGlobalSolution;

        [Size(500)]
        public string FilePath
        {
            get
            {
                return this.mFilePath;
            }
            set
            {
                base.SetPropertyValue("FilePath", ref this.mFilePath, value);
            }
        }


        /// <summary>
        /// The name passed to GetCollection must match this property's name.
        /// </summary>
        [Association("UserSolution-ProjectBase")]
        public XPCollection<ProjectBase> Projects
        {
            get
            {
                return GetCollection<ProjectBase>("Projects");
            }
        }

        public Guid SolutionID
        {
            get
            {
                return this.mSolutionID;
            }
            set
            {
                base.SetPropertyValue("SolutionID", ref this.mSolutionID, value);
            }
        }

        [Size(200)]
        public string UniqueName
        {
            get
            {
                return this.mUniqueName;
            }
            set
            {
                base.SetPropertyValue("UniqueName", ref this.mUniqueName, value);
            }
        }

        public string RecentUsername
        {
            get
            {
                return this.mRecentUsername;
            }
            set
            {
                base.SetPropertyValue("RecentUsername", ref this.mRecentUsername, value);
            }
        }

        /// <summary>
        /// The value passes through the Encryption value converter whenever it is saved and loaded.
        /// </summary>
        [ValueConverter(typeof(Encryption))]
        public string Password
        {
            get
            {
                return this.mPassword;
            }
            set
            {
                base.SetPropertyValue("Password", ref this.mPassword, value);
            }
        }

        public XPCollection<UserSolutionFile> UserSolutionFiles
        {
            get
            {
                // Builds a new collection with loading disabled and fills it by hand from each
                // project on every read. Changes made to it are therefore not tied to any
                // association.
                var collection = new XPCollection<UserSolutionFile>(Session, false);
                foreach (var project in Projects)
                {
                    collection.AddRange(project.UserSolutionFiles);
                }

                return collection;
            }
        }

        /// <summary>
        /// Scans a freshly built file list in order and returns the first match, or null if none
        /// matches. A file whose GlobalSolutionFile is null throws NullReferenceException.
        /// </summary>
        public UserSolutionFile FindFile(Guid CRMId)
        {
            foreach (var file in UserSolutionFiles)
            {
                if (file.GlobalSolutionFile.CRMId == CRMId)
                    return file;
            }

            return null;
        }
        string mFilePath;
        Guid mSolutionID;
        string mUniqueName;
        string mRecentUsername;
        string mPassword;
    }

}
