// Stand-in for the CRM deployment service client (Microsoft.Xrm.Sdk.Deployment). No deployment
// service is served here: only ObjectHelper's uncalled GetOrganizationVersion(DeploymentServiceClient)
// names these types, and the client refuses every call.
using System;
using System.Collections.Generic;

namespace Microsoft.Xrm.Sdk.Deployment
{
    public enum DeploymentEntityType
    {
        Server
    }

    public class EntityInstanceId
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }

    public abstract class DeploymentServiceRequest
    {
    }

    public abstract class DeploymentServiceResponse
    {
    }

    public abstract class DeploymentEntity
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }

    public class Server : DeploymentEntity
    {
        public string Version { get; set; }
    }

    public class RetrieveAllRequest : DeploymentServiceRequest
    {
        public DeploymentEntityType EntityType { get; set; }
    }

    public class RetrieveAllResponse : DeploymentServiceResponse
    {
        public List<EntityInstanceId> InstanceTags { get; set; }
    }

    public class DeploymentServiceClient
    {
        /// <summary>
        /// Here both calls throw whatever they are given. The SDK's client sends the request to the
        /// deployment web service and returns its reply.
        /// </summary>
        public DeploymentServiceResponse Execute(DeploymentServiceRequest Request)
        {
            throw new NotSupportedException("No CRM deployment service is available.");
        }

        public DeploymentEntity Retrieve(DeploymentEntityType EntityType, EntityInstanceId Id)
        {
            throw new NotSupportedException("No CRM deployment service is available.");
        }
    }
}
