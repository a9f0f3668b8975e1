/*
 * Saves a plain XML document with the same order as its encrypted counterpart. A root document,
 * one with no Parent, is first checked out of source control when the file is under control and
 * not yet checked out. Then base.Save runs. Failures in either step go to the package logger and
 * are not rethrown.
 */
using System.Xml.Linq;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Xml;
using System;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
	public abstract class ApplicationXMLDocumentBase<T> : BaseXMLDocument<T>
		where T : BaseXMLObject
	{
		protected ApplicationXMLDocumentBase(string FileName, XDocument Document, string ElementName, bool IsCompressed) : base(FileName, Document, ElementName, IsCompressed) { }
		#region Public Methods
		public override void Save()
		{
			if (Parent == null)
			{
				try
				{
					if (CRM_Solution_ManagerPackage.Application.SourceControl.IsItemUnderSCC(FileName))
					{
						if (!CRM_Solution_ManagerPackage.Application.SourceControl.IsItemCheckedOut(FileName))
						{
							CRM_Solution_ManagerPackage.Logger.LogInfo("Checking out file: '" + FileName + "'");
							CRM_Solution_ManagerPackage.Application.SourceControl.CheckOutItem(FileName);
						}
					}
				}
				catch (Exception ex)
				{
					CRM_Solution_ManagerPackage.Logger.LogError("There was an error checking out the file from source control: '" + FileName + "'");
					CRM_Solution_ManagerPackage.Logger.LogException(ex);
				}
			}
			// Runs whether or not the check-out succeeded, so a later write error shows up in the
			// log as a save error.
			try
			{
				CRM_Solution_ManagerPackage.Logger.LogInfo("Saving file: '" + FileName + "'");
				base.Save();
			}
			catch (Exception ex)
			{
				CRM_Solution_ManagerPackage.Logger.LogError("There was an error saving the file: '" + FileName + "'");
				CRM_Solution_ManagerPackage.Logger.LogException(ex);
			}
		}
		#endregion
	}
}
