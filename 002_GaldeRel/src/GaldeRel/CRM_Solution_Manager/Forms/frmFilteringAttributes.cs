/*
 * Lets the user tick the attributes of one entity whose change should fire an Update step. The
 * constructor parses the incoming comma list into the starting selection and builds the checked
 * list. Load fetches the entity's attribute metadata from the organization service and ticks the
 * names found in that selection. Pressing OK joins the ticked names back into FilteringAttributes,
 * which stays null until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;

using MyXtraForms;

namespace GaldeRel.CRM_Solution_Manager.Forms
{
	/// <summary>
	/// Picks the attributes of an entity whose change runs an Update step; FilteringAttributes is their comma list,
	/// empty when none is checked (all attributes).
	/// </summary>
	public class frmFilteringAttributes : frmOKCancelBase
	{
		#region Fields

		private IOrganizationService mService;
		private string mEntityName;
		private List<string> mSelectedAttributes;
		private CheckedListBox CheckedListBoxAttributes;

		#endregion

		#region Constructors

		public frmFilteringAttributes(IOrganizationService Service, string FilteringAttributes, string EntityName)
		{
			mService = Service;
			mEntityName = EntityName;
			// Null becomes empty, and entries are trimmed after splitting, so " name,
			// accountnumber" gives name and accountnumber.
			mSelectedAttributes = (FilteringAttributes ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(NameTemp => NameTemp.Trim()).ToList();

			CheckedListBoxAttributes = new CheckedListBox() { Name = "CheckedListBoxAttributes", Dock = DockStyle.Fill, CheckOnClick = true, Sorted = true };
			Controls.Add(CheckedListBoxAttributes);
			// The control at index 0 is docked last, so Fill takes only the space that any other
			// docked controls leave.
			Controls.SetChildIndex(CheckedListBoxAttributes, 0);
			Text = "Filtering Attributes";
			ClientSize = new System.Drawing.Size(320, 420);
			Load += frmFilteringAttributes_Load;
			// The list is sorted, so the result is alphabetical; with nothing ticked it is an
			// empty string.
			OnOKPressed += (sender, e) => this.FilteringAttributes = string.Join(",", CheckedListBoxAttributes.CheckedItems.Cast<string>());
		}

		#endregion

		public string FilteringAttributes { get; private set; }

		private void frmFilteringAttributes_Load(object sender, EventArgs e)
		{
			try
			{
				RetrieveEntityRequest Request = new RetrieveEntityRequest() { LogicalName = mEntityName, EntityFilters = EntityFilters.Attributes };
				EntityMetadata Metadata = ((RetrieveEntityResponse)mService.Execute(Request)).EntityMetadata;
				// Only attributes an update can change are offered.
				foreach (AttributeMetadata AttributeTemp in Metadata.Attributes.Where(AttributeTemp => AttributeTemp.IsValidForUpdate.GetValueOrDefault(true) && AttributeTemp.AttributeOf == null))
				{
					// List.Contains is case-sensitive, so a stored name that differs in case
					// starts unticked, and a stored name missing from the metadata is dropped when
					// OK is pressed.
					CheckedListBoxAttributes.Items.Add(AttributeTemp.LogicalName, mSelectedAttributes.Contains(AttributeTemp.LogicalName));
				}
			}
			finally
			{
				// This runs whether or not the retrieval throws, and any exception still
				// propagates.
				CRM_Solution_ManagerPackage.CloseSplashScreen();
			}
		}
	}
}
