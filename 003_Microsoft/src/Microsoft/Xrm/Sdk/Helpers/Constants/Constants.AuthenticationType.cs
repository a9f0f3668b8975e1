namespace Microsoft.Xrm.Sdk.Helpers.Constants
{
   /// <summary>
   /// The authentication types supported by CRM.
   /// </summary>
   public sealed class AuthenticationType
   {
      /// <summary>
      /// Active Directory authentication
      /// </summary>
      public const int AD = 0;

      /// <summary>
      /// Microsoft (previously Windows Live ID) Passport authentication
      /// </summary>
      public const int Passport = 1;

      /// <summary>
      /// Microsoft Dynamics Live (MS-MBI) authentication
      /// </summary>
      public const int Spla = 2;
   }
}
