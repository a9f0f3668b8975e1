/*
 * Base class for Dynamics CRM plugins. Execute(IServiceProvider) is the platform entry point. It
 * stores the provider, creates a PluginLogger over the tracing service, and checks the message
 * name, the offline state and the entity type. Only when all three pass does it call the derived
 * Execute(provider, entity reference). The other members read the same stored provider to reach
 * the execution context, target, images, shared variables and organization services, and they log
 * through the same logger. Because of this, those helpers work only during or after an Execute
 * call. A "trace=true" entry in the unsecure configuration additionally copies each run's log to a
 * file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BitFactory.Logging;
using System.IO;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using GaldeRel.Crm.Common2011.Helpers;

namespace Microsoft.Xrm.Sdk.Helpers.Plugins
{
    public abstract class BaseEntityPlugin : IPlugin
    {
        #region Protected Variables

        /// <summary>
        /// Any secure information passed into the plugin
        /// </summary>
        protected string mSecureInformation;

        /// <summary>
        /// Any unsecured information passed into the plugin
        /// </summary>
        protected string mUnsecureInformation;

        /// <summary>
        /// List of messages the plugin is registered for
        /// i.e. Create, Update, Delete, Associate, Dissassociate
        /// </summary>
        protected List<string> mAllowableExecutionContexts;

        /// <summary>
        /// List of entity types the plugin will apply to
        /// i.e. account, opportunity, email
        /// </summary>
        protected List<string> mEntityTypes;

        /// <summary>
        /// Flag indicating if this plugin is valid to execute in an offline context
        /// </summary>
        protected bool mAllowOffline = false;

        /// <summary>
        /// The plugin execution passed into the plugin
        /// </summary>
        protected IServiceProvider mServiceProvider;

        #endregion

        #region Abstract Definitions

        /// <summary>
        /// Must be inherited in the main plugin with the executable code to perform
        /// </summary>
        /// <param name="ServiceProvider">The current services (like tracer and execution context)</param>
        /// <param name="EntityMoniker">The entity reference for the entity the execution is targeting</param>
        public abstract void Execute(IServiceProvider ServiceProvider, EntityReference EntityMoniker);

        #endregion

        #region Base Methods

        /// <summary>
        /// Changed only through EnableTracing, whose setter also redirects the logger used by
        /// ObjectHelper.
        /// </summary>
        private bool mEnableTracing = false;
        /// <summary>
        /// Created lazily by the FileLogger property, and then kept for the life of the plugin
        /// instance.
        /// </summary>
        private FileLogger mFileLogger = null;
        /// <summary>
        /// Replaced at the start of every Execute call and null before the first one. Logger and
        /// every WriteLog call depend on it.
        /// </summary>
        private PluginLogger mLogger = null;

        /// <summary>
        /// Renders the current execution's log to text.
        /// </summary>
        private string GetLogs()
        {
            return GetLogs(Logger);
        }

        /// <summary>
        /// Replays every entry held by the memory logger into a TextWriterLogger over a
        /// StringWriter, and returns the accumulated text.
        /// </summary>
        protected static string GetLogs(MemoryLogger Logger)
        {
            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter(sb);
            TextWriterLogger xl = new TextWriterLogger(sw);
            Logger.LogAllTo(xl);

            return sb.ToString();
        }

        /// <summary>
        /// Starts the search at the current execution context.
        /// </summary>
        public T GetSharedVariableRecursive<T>(string Name)
        {
            IPluginExecutionContext context = this.GetPluginExecutionContext();
            return GetSharedVariableRecursiveInternal<T>(context, Name);
        }

        /// <summary>
        /// Looks in this context's SharedVariables first. If the name is missing, it recurses into
        /// ParentContext, and at the root it returns default(T). For example, a value set by a
        /// plugin at depth 1 is found from a plugin at depth 2 through one parent step. A value
        /// stored under another type makes the cast throw InvalidCastException.
        /// </summary>
        private T GetSharedVariableRecursiveInternal<T>(IPluginExecutionContext Context, string Name)
        {
            if (Context != null && Context.SharedVariables.ContainsKey(Name))
            {
                WriteLog("Context does contain shared variable '" + Name + "'");
                return (T)Context.SharedVariables[Name];
            }
            else if (Context.ParentContext != null)
            {
                WriteLog("Checking the parent context '" + Context.ParentContext.CorrelationId + "' Depth: " + Context.ParentContext.Depth + " for the shared variable '" + Name + "'");
                return GetSharedVariableRecursiveInternal<T>(Context.ParentContext, Name);
            }
            else
            {
                WriteLog("Returning the default value of '" + Name + "'");
                return default(T);
            }
        }

        /// <summary>
        /// Logs the chain of contexts from the current one up to the root.
        /// </summary>
        public void EnumerateContexts()
        {
            WriteLog("EnumerateParentContexts called.");
            EnumerateContext(GetPluginExecutionContext());
            WriteLog("EnumerateParentContexts end.");
        }

        /// <summary>
        /// Depth-first walk. At each level it logs the correlation id, message, depth, primary
        /// entity, stage and input parameters, then moves to the parent until it reaches null.
        /// </summary>
        private void EnumerateContext(IPluginExecutionContext Context)
        {
            if (Context != null)
            {
                WriteLog("Context.CorrelationId: " + Context.CorrelationId);
                WriteLog("Context.MessageName: " + Context.MessageName);
                WriteLog("Context.Depth: " + Context.Depth);
                WriteLog("Context.PrimaryEntityName: " + Context.PrimaryEntityName);
                WriteLog("Context.PrimaryEntityId: " + Context.PrimaryEntityId);
                WriteLog("Context.Stage: " + Context.Stage);
                EnumerateInputParameters(Context);

                EnumerateContext(Context.ParentContext);
            }
        }

        /// <summary>
        /// When true, the plugin will write out tracing
        /// </summary>
        protected bool EnableTracing
        {
            get
            {
                return mEnableTracing;
            }
            // Acts only on a real change. Enabling points the static ObjectHelper.Logger at this
            // plugin's Logger, and disabling sets it to null. Because the property is static, the
            // setting is shared with every other user of ObjectHelper.
            set
            {
                if (value != mEnableTracing)
                {
                    mEnableTracing = value;
                    if (mEnableTracing)
                    {
                        ObjectHelper.Logger = Logger;                        
                    }
                    else
                    {
                        ObjectHelper.Logger = null;
                    }

                }
            }
        }


        /// <summary>
        /// Constructor
        /// </summary>        
        /// <param name="unsecureInfo">Info set during Plugin configuration for any Role</param>        
        /// <param name="secureInfo">Info set during Plugin configuration but only available to Admin</param>    
        /// <param name="EntityTypes">The list of entity types that this plugin is registered to execute against</param>          
        /// <param name="AllowableExecutionContexts">The list of message executions that this plugin is registered to execute against</param>          
        /// <param name="AllowOffline">Flag indicating wheter or not the plugin is allowed to execute in an offline context</param>          
        protected BaseEntityPlugin(string unsecureInfo, string secureInfo,
                                    List<string> EntityTypes,
                                    List<string> AllowableExecutionContexts,
                                    bool AllowOffline)
        {
            // Initialize Lists
            mSecureInformation = secureInfo;
            mUnsecureInformation = unsecureInfo;
            mAllowableExecutionContexts = AllowableExecutionContexts;
            mAllowOffline = AllowOffline;
            mEntityTypes = EntityTypes;

            // The unsecure configuration is a semicolon-separated list. The first entry starting
            // with "trace=" (any case) sets tracing from bool.TryParse of the text after the
            // prefix, and the loop then stops. "x=1;TRACE=True" enables tracing, while "trace=yes"
            // parses to false. Without any trace entry, tracing keeps its current value.
            if (!String.IsNullOrEmpty(mUnsecureInformation))
            {
                string[] Params = mUnsecureInformation.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string info in Params)
                {
                    if (!string.IsNullOrEmpty(info))
                    {
                        if (info.ToLower().StartsWith("trace="))
                        {
                            bool val = false;
                            bool.TryParse(info.Substring(6), out val);
                            EnableTracing = val;
                            break;
                        }
                    }
                }
            }
            else
            {
                EnableTracing = false;
            }



        }

        protected void EnumerateInputParameters()
        {
            IPluginExecutionContext context = GetPluginExecutionContext();
            EnumerateInputParameters(context);
        }

        /// <summary>
        /// Logs each input parameter through its ToString. A parameter whose value is null makes
        /// ToString throw NullReferenceException.
        /// </summary>
        protected void EnumerateInputParameters(IPluginExecutionContext context)
        {

            foreach (var key in context.InputParameters.Keys)
            {
                WriteLog("Input Parameter: Name='" + key + "', Value='" + context.InputParameters[key].ToString() + "'");
            }

        }

        /// <summary>
        /// For each attribute, the value is first the plain ToString and then, if that succeeds,
        /// the ObjectHelper string that uses the service. Any exception is swallowed, so the logged
        /// value is the last one that succeeded, or null.
        /// </summary>
        protected void EnumerateEntityProperties(IOrganizationService Service, Entity Item)
        {
            Logger.LogDebug("EnumerateEntityProperties called");

            if (Item == null)
            {
                Logger.LogDebug("Entity == null.... exiting");
                return;
            }
            ;

            string value;
            foreach (var key in Item.Attributes.Keys)
            {
                value = null;

                try
                {
                    value = Item.Attributes[key].ToString();

                    value = ObjectHelper.GetValueAsString(Service, Item, key);
                }
                catch
                {
                }

                Logger.LogInfo("Attribute: Name='" + key + "', Value='" + value + "'");
            }
        }

        /// <summary>
        /// Indicates if the plugin was registered on Pre Operation 
        /// </summary>
        public bool IsRegisteredOnPreOperation
        {
            // Stage 20 is pre-operation and 10 is pre-validation, so both count as "pre".
            // Post-operation (40) does not.
            get
            {
                IPluginExecutionContext Context = GetPluginExecutionContext();

                WriteLog("Is Registered on Pre-Operation: " + (Context.Stage <= 20));

                return (Context.Stage <= 20);
            }
        }

        /// <summary>
        /// Returns the "Target" input parameter cast to Entity, or null when absent. A message
        /// whose Target is an EntityReference, such as Delete, makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public Entity GetTargetEntity()
        {
            IPluginExecutionContext Context = GetPluginExecutionContext();
            if (Context.InputParameters.Contains("Target"))
            {
                return (Entity)Context.InputParameters["Target"];
            }
            return null;

        }



        /// <summary>
        /// Takes the first pre-image regardless of the alias it was registered under.
        /// </summary>
        public Entity GetPreEntityImage()
        {
            IPluginExecutionContext Context = GetPluginExecutionContext();
            return (Entity)Context.PreEntityImages.FirstOrDefault();
        }

        /// <summary>
        /// The choice between merging and the stored post-image follows IsRegisteredOnPreOperation,
        /// which also writes the stage test to the log.
        /// </summary>
        public Entity GetPostEntityWithAllAttributes()
        {
            IPluginExecutionContext Context = GetPluginExecutionContext();

            if (IsRegisteredOnPreOperation)
            {
                // When registered for a pre event, the post image is the combination of the preimages and the target passed in
                // In a Pre Event, the TARGET is passed in and is a Combination of Post Image with JUST THE ATTRIBUTES that are specified in the registration
                // SO to have ALL the attributes, we need to GET the PreEntityImage so that we can get the values that are MISSING from the TARGET
                // Then override the PreEntityImages with those specified in the Target
                return CreatePostEntityImage((Entity)Context.PreEntityImages.FirstOrDefault(), GetTargetEntity());

            }
            else
            {
                // When registered for a post event, the post image is the combination of the preimages and the target passed in
                // In a POST Event, the TARGET is the COMBINATION of PRE and POST and has all the FIELDS
                return (Entity)Context.PostEntityImages.FirstOrDefault();
            }
        }

        /// <summary>
        /// Lazily opens a log file in a fixed temp folder, named after the concrete plugin type's
        /// full name so each derived plugin writes its own file. Execute reads this property only
        /// when tracing is on.
        /// </summary>
        private FileLogger FileLogger
        {
            get
            {
                if (this.mFileLogger == null)
                {
                    string FilePath = @"C:\Temp\" + this.GetType().FullName + ".Plugin.txt";
                    mFileLogger = new FileLogger(FilePath);
                }
                return mFileLogger;
            }
        }

        /// <summary>
        /// Null until Execute has created the logger for the current run.
        /// </summary>
        protected PluginLogger Logger
        {
            get
            {
                return this.mLogger;
            }
        }

        protected void WriteExecutionBreakTrace()
        {
            WriteLogBase("");
            WriteLogBase("**************************************************************************************");
        }

        /// <summary>
        /// Prefixes the entry with the local date and a short time, which has minute precision.
        /// </summary>
        public void WriteLog(string Info)
        {
            Info = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + ": " + Info;
            WriteLogBase(Info);
        }

        private void WriteLogBase(string Info)
        {
            Logger.LogInfo(Info);
        }



        /// <summary>
        /// Copies the pre-image's name, id and attributes into a new entity, then overlays every
        /// Target attribute, replacing or adding. Pre {name:"A", city:"X"} with Target {city:"Y",
        /// phone:"1"} gives {name:"A", city:"Y", phone:"1"}. Without a pre-image, the Target object
        /// itself is returned rather than a copy.
        /// </summary>
        public Entity CreatePostEntityImage(Entity PreImage, Entity Target)
        {
            WriteLog("***********CreatePostEntityImage called.");
            Entity entity;
            if (PreImage != null)
            {
                entity = new Entity();
                entity.LogicalName = PreImage.LogicalName;
                entity.Id = PreImage.Id;

                foreach (string attr in PreImage.Attributes.Keys)
                {
                    WriteLog("Property: " + attr + " added to entity.");
                    entity.Attributes.Add(attr, PreImage.Attributes[attr]);
                }

                if (Target != null)
                {
                    foreach (string attr in Target.Attributes.Keys)
                    {
                        if (entity.Attributes.Contains(attr))
                        {
                            WriteLog("Property: " + attr + " updated from Target Object.");
                            entity.Attributes[attr] = Target.Attributes[attr];
                        }
                        else
                        {
                            WriteLog("Property: " + attr + " added to entity.");
                            entity.Attributes.Add(attr, Target.Attributes[attr]);
                        }
                    }
                }


            }
            else
            {
                entity = Target;
            }

            WriteLog("***********End CreatePostEntityImage called.");
            return entity;
        }

        /// <summary>
        /// Prefers the first post-image. Without one, it falls back to the message parameters.
        /// Create and Update use the Target entity, and then output "id" together with output
        /// "Target". Delete uses the Target reference, and Lose and Win use the OpportunityClose
        /// entity. Every other message leaves the result null.
        /// </summary>
        private EntityReference GetEntityReference(IPluginExecutionContext context)
        {
            WriteLog("Getting the Entity Reference");


            EntityReference entityReference = null;
            if (context.PostEntityImages.Count > 0)
            {
                Entity PostEntity = context.PostEntityImages.FirstOrDefault();
                entityReference = new EntityReference(PostEntity.LogicalName, PostEntity.Id);
            }


            if (entityReference == null)
            {
                // If the image is not available, fall back to the message parameters
                switch (context.MessageName)
                {
                    case "AddItem":
                    case "AddMember":
                    case "AddMembers":
                    case "AddMembersByFetchXml":
                    case "Assign":
                    case "Merge":
                    case "ModifyAccess":
                    case "RemoveItem":
                    case "RemoveMember":
                    case "RemoveMembers":
                    case "RemoveMembersByFetchXml":
                    case "Reschedule":
                    case "Retrieve":
                    case "RetrieveExchangeRate":
                    case "RetrieveMultiple":
                    case "RetrievePrincipalAccess":
                    case "RetrieveSharedPrincipalsAndAccess":
                    case "RevokeAccess":
                    case "Route":
                    case "Send":
                        



                        break;
                    case "Create":
                    case "Update":
                        WriteLog("context.InputParameters != null: " + (context.InputParameters != null));
                        if (entityReference == null && context.InputParameters.Contains("Target") && context.InputParameters["Target"] is Entity)
                        {
                            Entity entity2 = context.InputParameters.Item<Entity>("Target");
                            WriteLog("entity != null: " + (entity2 != null));
                            WriteLog("entity.name = " + entity2.LogicalName);
                            entityReference = new EntityReference(entity2.LogicalName, entity2.Id);
                        }
                        if (entityReference == null)
                        {
                            WriteLog("context.OutputParameters.Properties.Contains(ParameterName.Id): " + context.OutputParameters.Contains("id"));
                            WriteLog("context.OutputParameters.Contains(ParameterName.Target): " + context.OutputParameters.Contains("Target"));
                            if (context.OutputParameters.Contains("id") && context.OutputParameters.Contains("Target"))
                            {
                                entityReference = new EntityReference(context.OutputParameters.Item<Entity>("Target").LogicalName, context.OutputParameters.Item<Guid>("id"));
                            }
                        }
                        break;
                    case "SetState":
                    case "SetStateDynamicEntity":
                    case "Book":
                    case "Clone":
                    case "Close":
                    case "CompoundCreate":
                    case "DeliverIncoming":
                    case "DeliverPromote":
                    case "ExecuteWorkflow":
                    case "GrantAccess":
                    case "Handle":
                        break;
                    case "Delete":
                        // The "as" cast yields null instead of throwing when Target is not an
                        // EntityReference.
                        return context.InputParameters["Target"] as EntityReference;
                    case "Lose":
                    case "Win":
                        if (context.InputParameters.Contains("OpportunityClose"))
                        {
                            Entity entity3 = context.InputParameters.Item<Entity>("OpportunityClose");
                            entityReference = new EntityReference(entity3.LogicalName, entity3.Id);
                        }
                        return entityReference;
                    default:
                        return entityReference;
                }
            }

            return entityReference;
        }

        /// <summary>
        /// Returns null when no provider is stored, which is the case before Execute runs.
        /// </summary>
        protected IPluginExecutionContext GetPluginExecutionContext()
        {
            if (mServiceProvider != null)
            {
                return (IPluginExecutionContext)mServiceProvider.GetService(typeof(IPluginExecutionContext));
            }
            return null;

                
        }

        /// <summary>
        /// Null when no provider is stored, as with the execution context.
        /// </summary>
        protected ITracingService GetTracingService()
        {
            if (mServiceProvider != null)
            {
                return (ITracingService)mServiceProvider.GetService(typeof(ITracingService));
            }
            return null;

        }

        /// <summary>
        /// True uses the context's UserId and false uses InitiatingUserId. Either way, the result
        /// goes to CreateServiceAs.
        /// </summary>
        protected IOrganizationService CreateService(bool Impersonate = true)
        {

            Guid UserID = Guid.Empty;
            if (Impersonate)
            {
                
                UserID = GetPluginExecutionContext().UserId;
                Logger.LogInfo("Impersonating the user:  " + UserID.ToString());
            }
            else
            {
                
                UserID = GetPluginExecutionContext().InitiatingUserId;
                Logger.LogInfo("Running the plugin as the current user: " + UserID.ToString());
            }

            return CreateServiceAs(UserID);
        }

        /// <summary>
        /// Guid.Empty, which is both the default and an explicit empty id, maps to the initiating
        /// user. Any other id creates the service for that system user through the provider's
        /// IOrganizationServiceFactory.
        /// </summary>
        protected IOrganizationService CreateServiceAs(Guid UserID = new Guid())
        {
            if (UserID == new Guid())
            {
                UserID = GetPluginExecutionContext().InitiatingUserId;
            }

            WriteLog("Creating service under SystemUserID: " + UserID.ToString());
            IOrganizationServiceFactory orgServiceFactory = (IOrganizationServiceFactory)mServiceProvider.GetService(typeof(IOrganizationServiceFactory));
            return orgServiceFactory.CreateOrganizationService(UserID);
                
        }

        #endregion


        #region Abstract Method Definitions

        /// <summary>
        /// The plugin executes.
        /// This code retrieves all information from the passed in service so that it is available throughout.
        /// It then performs the below steps in this order
        ///     Checks the message, offline state and entity type
        ///     Derived Execute - per the abstract defintion
        ///     Writes the collected log to file when tracing is enabled
        /// </summary>
        /// <param name="ServiceProvider">CRM Service Provider</param>        
        public void Execute(IServiceProvider ServiceProvider)
        {
            // The provider must be stored first, because the tracing, context and service helpers
            // all read mServiceProvider.
            mServiceProvider = ServiceProvider;
            ITracingService tracer = GetTracingService();
            // A fresh logger for each run, so the output of earlier runs is not mixed into this
            // one.
            mLogger = new PluginLogger(tracer);

            WriteExecutionBreakTrace();
            WriteLog("BaseEntityPlugin.Execute()");

            IPluginExecutionContext context = GetPluginExecutionContext();

            WriteLog("Message: " + context.MessageName);
            try
            {

                // A null message list allows every message. An offline execution passes only when
                // offline execution was allowed in the constructor.
                if ((mAllowableExecutionContexts == null || mAllowableExecutionContexts.Contains(context.MessageName))
                    && (!context.IsExecutingOffline || mAllowOffline))
                {

                    WriteLog("Passed Plugin criteria check.");


                    EntityReference EntityMoniker = GetEntityReference(context);

                    WriteLog("EntityMoniker != null: " + (EntityMoniker != null));
                    // The type check passes when there is no type list, when no entity reference
                    // could be derived, or when the entity's logical name is listed. As a result,
                    // the derived Execute can receive a null EntityMoniker.
                    if (mEntityTypes == null ||
                        EntityMoniker == null ||
                        (mEntityTypes.Contains(EntityMoniker.LogicalName)))
                    {

                        WriteLog("Executing the inherited 'Execute Method'");
                        Execute(ServiceProvider, EntityMoniker);
                    }
                    else
                    {
                        // Explains the skipped run in the log by listing the allowed types and the
                        // entity that did not match.
                        WriteLog("mEntityTypes != null: " + (mEntityTypes != null));

                        if (mEntityTypes != null)
                        {
                            foreach (string s in mEntityTypes)
                            {
                                WriteLog("Valid Entity Type: " + s);
                            }
                        }

                        WriteLog("EntityReference != null: " + (EntityMoniker != null));
                        if (EntityMoniker != null)
                        {

                            WriteLog("EntityReference Type: " + EntityMoniker.LogicalName);
                            WriteLog("EntityReferende ID: " + EntityMoniker.Id.ToString());
                        }
                    }
                }
                else
                {
                    // Builds a multi-line log entry showing the current message, the comma-joined
                    // allowed messages and the offline flag.
                    StringBuilder sb = new StringBuilder();

                    sb.AppendLine("Plugin criteria NOT met: ");
                    sb.AppendLine("   Current Execution Context: " + context.MessageName);

                    string sAllContexts = null;
                    if (mAllowableExecutionContexts != null)
                    {
                        foreach (string sContext in mAllowableExecutionContexts)
                        {
                            if (!string.IsNullOrEmpty(sAllContexts))
                            {
                                sAllContexts += ", ";
                            }

                            sAllContexts += sContext;
                        }
                    }

                    sb.AppendLine("   Allowable Execution Contexts: " + sAllContexts);

                    sb.AppendLine("   Is Offiline: " + context.IsExecutingOffline.ToString());

                    WriteLog(sb.ToString());

                }

                // The log is copied to the file only when tracing is on. Clear then empties it in
                // every case.
                if (mEnableTracing)
                {
                    if (Logger != null && FileLogger != null)
                    {
                        Logger.LogAllTo(FileLogger);
                    }
                }
                Logger.Clear();

            }
            catch (Exception ex)
            {

                // On failure, the exception is logged and the log is cleared before rethrowing, so
                // the file copy above is skipped for that run.
                Logger.LogException(ex);
                Logger.Clear(); // We need to clear the log so that we do not get double entries
                throw ex;
            }
        }

        /// <summary>
        /// Builds the message, source and stack trace, then appends the same text for each inner
        /// exception in turn. A chain of two exceptions produces two such blocks.
        /// </summary>
        private string GetExceptionError( Exception ex)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("Message: " + ex.Message);
            sb.AppendLine("Source: " + ex.Source);
            sb.AppendLine("Stack Trace: " + ex.StackTrace);

            if (ex.InnerException != null)
            {
                sb.AppendLine(GetExceptionError(ex.InnerException));
            }

            return sb.ToString();

        }


        #endregion
    }
}
