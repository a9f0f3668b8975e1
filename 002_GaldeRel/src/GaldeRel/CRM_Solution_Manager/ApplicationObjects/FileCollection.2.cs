using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Crm.Common2011;
using GaldeRel.Xml;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
}
