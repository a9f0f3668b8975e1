/*
 * Saves an encrypted XML document and logs each step. A root document, one with no Parent, is
 * first checked out of the host's source control if the file is under control and not yet checked
 * out. Errors from the check-out and from base.Save are logged, not rethrown.
 */
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using GaldeRel.Xml;
using System;
namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
	public abstract class ApplicationEncryptedXMLDocumentBase<T> : BaseXMLEncryptedDocument<T>
		where T : BaseXMLObject
	{
		protected ApplicationEncryptedXMLDocumentBase(string FileName, XDocument Document, string ElementName, bool IsCompressed) : base(FileName, Document, ElementName, IsCompressed) { }
		#region Public Methods
		public override void Save()
		{
			if (Parent == null)
			{
				try
				{
					var sourceControl = CRM_Solution_ManagerPackage.Application.SourceControl;
					if (sourceControl.IsItemUnderSCC(FileName))
					{
						// Checking out only when not already checked out avoids repeating the
						// check-out on every save.
						if (!sourceControl.IsItemCheckedOut(FileName))
						{
							CRM_Solution_ManagerPackage.Logger.LogInfo("Checking out file: '" + FileName + "'");
							sourceControl.CheckOutItem(FileName);
						}
					}
				}
				catch (Exception ex)
				{
					CRM_Solution_ManagerPackage.Logger.LogError("There was an error checking out the file from source control: '" + FileName + "'");
					CRM_Solution_ManagerPackage.Logger.LogException(ex);
				}
			}
			// The save is attempted even when the check-out step failed and was only logged.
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
