/*
 * Holds a project's file links, loaded from the child elements of its collection element. Each
 * child's FileType attribute selects a concrete FileLinkBase subclass through
 * FileLinkBase.GetFileType. That subclass is built by reflection through its (FileCollection,
 * XElement) constructor, so each file type needs that constructor.
 */
#region Using Directives

using System;
using System.Xml.Linq;
using System.Windows.Forms;

using GaldeRel.Xml;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;

#endregion

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
    public class FileCollection : BaseXMLCollectionObject<FileLinkBase>
    {
        #region Private Member Variables
        private ProjectBase mProject;
		#endregion

        #region Constructor(s)
		public FileCollection(ProjectBase Parent, string CollectionName) : base(Parent, CollectionName)
		{
            // Kept so each file link can reach its project through FileLinkBase.Project.
            mProject = Parent;
		}
		#endregion

        #region Ovreridden Methods
        /// <summary>
        /// Loads the objects.
        /// </summary>
        protected override void LoadObjects()
        {
            foreach (XElement element in Element.Elements())
            {
				try
				{
					// A missing or unknown FileType, an unmapped type, or a missing constructor
					// throws inside this try. That element is logged and skipped, and the
					// remaining elements still load.
					eResourceType type = (eResourceType)Enum.Parse(typeof(eResourceType), element.Attribute("FileType").Value);
					Type File = FileLinkBase.GetFileType(type);
					if (File != null)
					{
						System.Reflection.ConstructorInfo info = File.GetConstructor(new Type[] { typeof(FileCollection), typeof(XElement) });
						Add((FileLinkBase)info.Invoke(new object[] { this, element }));
					}
				}
				catch (Exception ex)
				{
					CRM_Solution_ManagerPackage.Logger.LogException(ex);
				}
            }
        }
		#endregion

		#region Public Methods
		public ProjectBase Project
		{
			get
			{
				return mProject;
			}
		}
        #endregion
    }
}
