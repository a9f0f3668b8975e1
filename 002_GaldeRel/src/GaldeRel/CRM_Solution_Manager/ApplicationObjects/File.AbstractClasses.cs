using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.Text.Editor;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2013;
using GaldeRel.Xml;
using GaldeRel.Xrm.Common2011;
using GaldeRel.Xrm.Common2013;
using System.Windows.Forms;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
}
