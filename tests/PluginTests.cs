/*
 * Runs a BaseEntityPlugin subclass with hand-built service provider, execution context and tracing
 * service, checking that it executes only for the entity and message it was registered for.
 * CreateOf builds a Create context whose Target is an entity with the given name and id. The base
 * Execute(IServiceProvider) applies the filter and calls the subclass's override with an entity
 * reference. Trace lines collected by Tracer hold both the plug-in's own log and the base class's
 * reasons for skipping.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Helpers.Plugins;
using Xunit;

namespace CRMSolutionManager.Tests
{
    public class PluginTests
    {
        /// <summary>
        /// A plug-in registered for Create of account, as a user's plug-in project derives one.
        /// </summary>
        private class AccountPlugin : BaseEntityPlugin
        {
            /// <summary>
            /// Stays null until the override runs, so the tests can tell whether it ran and with
            /// which reference.
            /// </summary>
            public EntityReference Moniker;

            /// <summary>
            /// The base receives a configuration string, null, the accepted entity names, the
            /// accepted message names and false. Only account with Create passes.
            /// </summary>
            public AccountPlugin() : base("trace=false", null, new List<string> { "account" }, new List<string> { "Create" }, false) { }

            public override void Execute(IServiceProvider ServiceProvider, EntityReference EntityMoniker)
            {
                Moniker = EntityMoniker;
                // WriteLog output reaches the Tracer returned by the provider.
                WriteLog("Account plug-in ran");
            }
        }

        private class Tracer : ITracingService
        {
            public List<string> Lines = new List<string>();

            /// <summary>
            /// Only the format string is kept and the arguments are dropped, so tests match against
            /// the format text.
            /// </summary>
            public void Trace(string Format, params object[] Args)
            {
                Lines.Add(Format);
            }
        }

        private class ServiceProvider : IServiceProvider
        {
            public PluginContext Context = new PluginContext();
            public Tracer Tracer = new Tracer();

            /// <summary>
            /// Serves only the execution context and the tracing service; any other requested type
            /// gets null.
            /// </summary>
            public object GetService(Type ServiceType)
            {
                if (ServiceType == typeof(IPluginExecutionContext)) return Context;
                if (ServiceType == typeof(ITracingService)) return Tracer;
                return null;
            }
        }

        private class PluginContext : IPluginExecutionContext
        {
            /// <summary>
            /// Stage 40 and Depth 1 hold for every context built here. The tests change only the
            /// message name and Target.
            /// </summary>
            public int Stage { get; set; } = 40;
            public IPluginExecutionContext ParentContext { get; set; }
            public int Mode { get; set; }
            public int IsolationMode { get; set; }
            public int Depth { get; set; } = 1;
            public string MessageName { get; set; }
            public string PrimaryEntityName { get; set; }
            public Guid? RequestId { get; set; }
            public string SecondaryEntityName { get; set; }
            public ParameterCollection InputParameters { get; } = new ParameterCollection();
            public ParameterCollection OutputParameters { get; } = new ParameterCollection();
            public ParameterCollection SharedVariables { get; } = new ParameterCollection();
            public Guid UserId { get; set; }
            public Guid InitiatingUserId { get; set; }
            public Guid BusinessUnitId { get; set; }
            public Guid OrganizationId { get; set; }
            public string OrganizationName { get; set; }
            public Guid PrimaryEntityId { get; set; }
            public EntityImageCollection PreEntityImages { get; } = new EntityImageCollection();
            public EntityImageCollection PostEntityImages { get; } = new EntityImageCollection();
            public EntityReference OwningExtension { get; set; }
            public Guid CorrelationId { get; set; }
            public bool IsExecutingOffline { get; set; }
            public bool IsOfflinePlayback { get; set; }
            public bool IsInTransaction { get; set; }
            public Guid OperationId { get; set; }
            public DateTime OperationCreatedOn { get; set; }
        }

        private static ServiceProvider CreateOf(string LogicalName, Guid Id)
        {
            var Provider = new ServiceProvider();
            Provider.Context.MessageName = "Create";
            // The entity is stored under Target in InputParameters; the reference the plug-in
            // receives carries this name and id.
            Provider.Context.InputParameters["Target"] = new Entity(LogicalName) { Id = Id };
            return Provider;
        }

        [Fact]
        public void PluginRunsForItsMessageAndEntityAndLogsToTheTracer()
        {
            Guid Id = Guid.NewGuid();
            var Provider = CreateOf("account", Id);
            var Plugin = new AccountPlugin();

            // This calls the base Execute(IServiceProvider), which reaches the override only after
            // its checks pass.
            Plugin.Execute(Provider);

            Assert.Equal("account", Plugin.Moniker.LogicalName);
            Assert.Equal(Id, Plugin.Moniker.Id);
            // EndsWith allows the trace line to carry a prefix before the logged text.
            Assert.Contains(Provider.Tracer.Lines, line => line.EndsWith("Account plug-in ran"));
        }

        [Fact]
        public void PluginSkipsOtherEntitiesAndMessages()
        {
            var Plugin = new AccountPlugin();
            var ContactCreate = CreateOf("contact", Guid.NewGuid());
            // A contact Create fails the entity check, and the trace names the entity type that
            // would be accepted.
            Plugin.Execute(ContactCreate);
            Assert.Null(Plugin.Moniker);
            Assert.Contains(ContactCreate.Tracer.Lines, line => line.EndsWith("Valid Entity Type: account"));

            var AccountUpdate = CreateOf("account", Guid.NewGuid());
            // The same entity with Update fails the message check instead.
            AccountUpdate.Context.MessageName = "Update";
            Plugin.Execute(AccountUpdate);
            // Moniker is still null because this plug-in instance has not run for either context.
            Assert.Null(Plugin.Moniker);
            Assert.Contains(AccountUpdate.Tracer.Lines, line => line.Contains("Plugin criteria NOT met"));
        }
    }
}
