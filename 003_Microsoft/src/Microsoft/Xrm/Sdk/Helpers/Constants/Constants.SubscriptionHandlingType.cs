namespace Microsoft.Xrm.Sdk.Helpers.Constants {
    public static class SubscriptionHandlingType
    {
       public const int Default = 0;
       public const int OptimizedStageModifiedOn = 1;

       /// <summary>
       /// Verifies if the specified handling type is a valid subscription handling type
       /// </summary>
       /// <param name="handlingType">Subscription Handling type.</param>
       /// <returns></returns>
       public static bool IsValid(int handlingType)
       {
          // Only the two constants above are valid. Any other integer, including negative values,
          // returns false.
          if (handlingType == Default
              ||
              handlingType == OptimizedStageModifiedOn)
          {
             return true;
          }

          return false;
       }
    }
}
