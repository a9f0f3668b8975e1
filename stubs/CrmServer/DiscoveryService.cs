// Stand-in for the CRM server: the discovery service (the SDK's IDiscoveryService). It lists the
// one organization with the endpoints of this server as the caller reached it.
using System;
using System.ServiceModel;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Discovery;

namespace CrmServer
{
    internal sealed partial class CrmService : IDiscoveryService
    {
        DiscoveryResponse IDiscoveryService.Execute(DiscoveryRequest Request)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " Discovery " + Request.GetType().Name);
            // Whatever the caller, this stub always lists the one organization held in its state,
            // whereas a CRM deployment lists each organization the calling user belongs to.
            if (Request is RetrieveOrganizationsRequest)
            {
                OrganizationDetailCollection Details = new OrganizationDetailCollection();
                Details.Add(OrganizationDetail());
                return new RetrieveOrganizationsResponse().Set("Details", Details);
            }

            RetrieveOrganizationRequest One = Request as RetrieveOrganizationRequest;
            if (One != null)
            {
                OrganizationDetail Detail = OrganizationDetail();
                if (!string.Equals(One.UniqueName, Detail.UniqueName, StringComparison.OrdinalIgnoreCase))
                {
                    throw DiscoveryFault(ErrorCodes.ObjectDoesNotExist, "The organization " + One.UniqueName + " does not exist.");
                }

                return new RetrieveOrganizationResponse().Set("Detail", Detail);
            }

            throw DiscoveryFault(ErrorCodes.UnexpectedError, "The CRM stand-in's discovery service does not serve " + Request.GetType().Name + ".");
        }

        /// <summary>
        /// The organization as an on-premises server lists it: its web application at
        /// http://host:port/UrlName/ and its services below that.
        /// </summary>
        private OrganizationDetail OrganizationDetail()
        {
            Uri To = OperationContext.Current != null ? OperationContext.Current.IncomingMessageHeaders.To : null;
            string Root = (To != null ? To.GetLeftPart(UriPartial.Authority) : "http://127.0.0.1") + "/" + mState.Organization.UrlName;
            EndpointCollection Endpoints = new EndpointCollection();
            Endpoints.Add(EndpointType.WebApplication, Root + "/");
            Endpoints.Add(EndpointType.OrganizationService, Root + "/XRMServices/2011/Organization.svc");
            Endpoints.Add(EndpointType.OrganizationDataService, Root + "/XRMServices/2011/OrganizationData.svc");

            OrganizationDetail Detail = new OrganizationDetail();
            Detail.Set("OrganizationId", mState.Organization.Id);
            Detail.Set("FriendlyName", mState.Organization.FriendlyName);
            Detail.Set("UniqueName", mState.Organization.UniqueName);
            Detail.Set("UrlName", mState.Organization.UrlName);
            Detail.Set("OrganizationVersion", mState.Organization.Version);
            Detail.Set("State", OrganizationState.Enabled);
            Detail.Set("Endpoints", Endpoints);
            return Detail;
        }

        private static FaultException<DiscoveryServiceFault> DiscoveryFault(int ErrorCode, string Message)
        {
            DiscoveryServiceFault Detail = new DiscoveryServiceFault();
            Detail.ErrorCode = ErrorCode;
            Detail.Message = Message;
            Detail.Timestamp = DateTime.UtcNow;
            return new FaultException<DiscoveryServiceFault>(Detail, new FaultReason(Message));
        }
    }
}
