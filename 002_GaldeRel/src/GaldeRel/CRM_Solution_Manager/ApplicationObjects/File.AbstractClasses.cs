using EnvDTE;
using EnvDTE80;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Crm.Common2011;
using GaldeRel.Xml;
using System.Windows.Forms;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
}
