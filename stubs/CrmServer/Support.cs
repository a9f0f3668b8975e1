// Stand-in for the CRM server: small helpers shared by its parts (CRM's fault codes, stable ids,
// labels, and setting the SDK metadata properties whose setters are not public).
using System;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using Microsoft.Xrm.Sdk;

namespace CrmServer
{
    internal static class ErrorCodes
    {
        public const int ObjectDoesNotExist = -2147220969;          // 0x80040217
        public const int UnexpectedError = -2147220970;             // 0x80040216
        public const int InvalidArgument = -2147220989;             // 0x80040203
        public const int DuplicateRecord = -2147220937;             // 0x80040237
        public const int QueryBuilderNoEntity = -2147217150;        // 0x80041102
        public const int QueryBuilderNoAttribute = -2147217149;     // 0x80041103
        public const int ExpiredVersionStamp = -2147204270;         // 0x80044352
    }

    internal static class Support
    {
        public static FaultException<OrganizationServiceFault> Fault(int ErrorCode, string Message)
        {
            OrganizationServiceFault Detail = new OrganizationServiceFault();
            Detail.ErrorCode = ErrorCode;
            Detail.Message = Message;
            Detail.Timestamp = DateTime.UtcNow;
            return new FaultException<OrganizationServiceFault>(Detail, new FaultReason(Message));
        }

        public static FaultException<OrganizationServiceFault> NotFound(string EntityName, Guid Id)
        {
            return Fault(ErrorCodes.ObjectDoesNotExist, EntityName + " With Id = " + Id.ToString("D") + " Does Not Exist");
        }

        /// <summary>
        /// The same id for the same name on every start, so records and metadata that the seed
        /// gives no id keep theirs from one run to the next.
        /// </summary>
        public static Guid StableGuid(string Kind, string Name)
        {
            using (MD5 Hash = MD5.Create())
            {
                return new Guid(Hash.ComputeHash(Encoding.UTF8.GetBytes(Kind + ":" + Name.ToLowerInvariant())));
            }
        }

        public static Label MakeLabel(string Text, string Key)
        {
            if (Text == null)
            {
                return new Label();
            }

            LocalizedLabel Localized = new LocalizedLabel(Text, 1033);
            Localized.MetadataId = StableGuid("label", Key);
            return new Label(Localized, new[] { Localized });
        }

        /// <summary>
        /// A new object of the same type holding the properties that Include accepts. (A
        /// memberwise clone will not do: EntityMetadata keeps its values in one shared inner
        /// object.)
        /// </summary>
        public static T CopyProperties<T>(T Source, Func<string, bool> Include)
        {
            T Result = (T)Activator.CreateInstance(Source.GetType(), true);
            foreach (PropertyInfo Property in Source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (Property.CanRead && Property.GetIndexParameters().Length == 0 && Property.GetSetMethod(true) != null && Include(Property.Name))
                {
                    Property.GetSetMethod(true).Invoke(Result, new[] { Property.GetValue(Source, null) });
                }
            }

            return Result;
        }

        /// <summary>
        /// Sets a property whatever its setter's visibility (many SDK metadata setters are
        /// internal).
        /// </summary>
        public static T Set<T>(this T Target, string PropertyName, object Value)
        {
            PropertyInfo Property = null;
            for (Type TypeTemp = Target.GetType(); TypeTemp != null && Property == null; TypeTemp = TypeTemp.BaseType)
            {
                Property = TypeTemp.GetProperty(PropertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            }

            if (Property == null)
            {
                throw new MissingMemberException(Target.GetType().Name, PropertyName);
            }

            Property.GetSetMethod(true).Invoke(Target, new[] { Value });
            return Target;
        }
    }
}
