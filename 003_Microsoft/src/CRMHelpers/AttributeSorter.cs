/*
 * Orders attribute metadata by logical name, for sorting a list of attributes. The comparison is
 * the culture-sensitive string.Compare, and an attribute with a null logical name sorts before any
 * named one.
 */
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Discovery;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Metadata.Query;
using System.Collections.Generic;
using System.ServiceModel.Description;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace CRMHelpers
{
    /// <summary>
    /// Sortes the attributes List by the LogicalName
    /// </summary>
    public class AttributeSorter : IComparer<AttributeMetadata>
    {

        public int Compare(AttributeMetadata x, AttributeMetadata y)
        {
            return string.Compare(x.LogicalName, y.LogicalName);
        }
    }
}
