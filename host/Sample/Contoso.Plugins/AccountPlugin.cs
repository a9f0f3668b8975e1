using System;
using Microsoft.Xrm.Sdk;

namespace Contoso.Plugins
{
    /// <summary>
    /// Registered on the Create of an account (pre-operation): gives an account created without a
    /// description one that says when it was created.
    /// </summary>
    public class AccountPlugin : IPlugin
    {
        public void Execute(IServiceProvider ServiceProvider)
        {
            IPluginExecutionContext context = (IPluginExecutionContext)ServiceProvider.GetService(typeof(IPluginExecutionContext));
            ITracingService tracing = (ITracingService)ServiceProvider.GetService(typeof(ITracingService));

            Entity target = context.InputParameters.Contains("Target") ? context.InputParameters["Target"] as Entity : null;
            if (target == null || target.LogicalName != "account" || target.Contains("description"))
            {
                return;
            }

            target["description"] = "Created on " + DateTime.UtcNow.ToString("yyyy-MM-dd") + ".";
            tracing.Trace("Description set for account {0}.", target.GetAttributeValue<string>("name"));
        }
    }
}
