using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2013;
using GaldeRel.Xml;
using GaldeRel.Xrm.Common2011;
using GaldeRel.Xrm.Common2013;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
}
