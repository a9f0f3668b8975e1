using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CRM_Solution_Manager_Common;
using CRM_Solution_Manager_Common.ProxyClasses;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.Helpers;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using Xunit;

namespace CRMSolutionManager.Tests
{
    public class PluginRegistrationTests
    {
        /// <summary>
        /// A user's plug-in project, built: one plug-in implementing IPlugin, one deriving from an
        /// abstract plug-in base, and a helper class that is no plug-in.
        /// </summary>
        private const string PluginSource = @"
namespace Contoso.Plugins
{
    public class AccountPlugin : Microsoft.Xrm.Sdk.IPlugin
    {
        public void Execute(System.IServiceProvider ServiceProvider) { }
    }

    public abstract class PluginBase : Microsoft.Xrm.Sdk.IPlugin
    {
        public abstract void Execute(System.IServiceProvider ServiceProvider);
    }

    public class ContactPlugin : PluginBase
    {
        public override void Execute(System.IServiceProvider ServiceProvider) { }
    }

    public class Formatter { }

    [Microsoft.Crm.Workflow.CrmWorkflowActivity(""Send Reminder"", ""Contoso"")]
    public class ReminderActivity : System.Workflow.ComponentModel.Activity { }
}

// The older workflow base and attribute that a CRM 4.0 activity is built against.
namespace System.Workflow.ComponentModel { public abstract class Activity { } }
namespace Microsoft.Crm.Workflow
{
    public class CrmWorkflowActivityAttribute : System.Attribute
    {
        public CrmWorkflowActivityAttribute(string Name, string GroupName) { }
    }
}";

        /// <summary>
        /// Each call writes to a new folder named by a fresh Guid in the "N" form (32 hex digits,
        /// no hyphens), so no earlier Contoso.Plugins.dll is in the way. Only mscorlib and the SDK
        /// assembly holding IPlugin are referenced, because PluginSource declares the workflow base
        /// and attribute itself. Emit reports compile errors in its result rather than throwing, so
        /// the assert is what fails the test on them.
        /// </summary>
        private static string BuildPluginAssembly()
        {
            string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            string FilePath = Path.Combine(Folder, "Contoso.Plugins.dll");
            CSharpCompilation Compilation = CSharpCompilation.Create("Contoso.Plugins", new[] { CSharpSyntaxTree.ParseText(PluginSource) },
                new[] { MetadataReference.CreateFromFile(typeof(object).Assembly.Location), MetadataReference.CreateFromFile(typeof(IPlugin).Assembly.Location) },
                new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));
            Assert.True(Compilation.Emit(FilePath).Success);
            return FilePath;
        }

        [Fact]
        public void PluginAssemblyIsReadAndRegisteredWithItsClassAndStep()
        {
            string FilePath = BuildPluginAssembly();
            using (StandInServer Server = new StandInServer())
            {
                IOrganizationService Service = Server.Connection().GetOrganizationService();
                Version OrganizationVersion = new Version(((RetrieveVersionResponse)Service.Execute(new RetrieveVersionRequest())).Version);

                CustomizationAssembly Assembly = MonoHelper.GetCustomizationAssembly(FilePath, OrganizationVersion);
                Assert.Equal("Contoso.Plugins", Assembly.Name);
                // Of the five classes in PluginSource, the abstract PluginBase and the plain
                // Formatter are left out. The rest come in source order, and ReminderActivity,
                // which implements no IPlugin, is kept and typed Workflow.
                Assert.Equal(new[] { "Contoso.Plugins.AccountPlugin", "Contoso.Plugins.ContactPlugin", "Contoso.Plugins.ReminderActivity" }, Assembly.Classes.Select(c => c.TypeName).ToArray());
                Assert.Equal(new[] { eClassType.Plugin, eClassType.Plugin, eClassType.Workflow }, Assembly.Classes.Select(c => c.CustomizationType).ToArray());
                // The workflow class's Name is the attribute's first argument, and the assembly's
                // GroupName, checked next, is its second.
                Assert.Equal("Send Reminder", Assembly.Classes.Last().Name);
                Assert.Equal("Contoso", Assembly.GroupName);
                // SdkVersion matches the version of the SDK assembly the DLL was compiled against,
                // which is the one loaded in this test.
                Assert.Equal(typeof(IPlugin).Assembly.GetName().Version, Assembly.SdkVersion);

                // As the program registers it: the assembly with its content, then a class and a
                // step on Update of account.
                Assembly.Content = Convert.ToBase64String(File.ReadAllBytes(FilePath));
                // The assembly is published first, then its first class (AccountPlugin), and last
                // the step. The records read back below show the class's record linked to the
                // assembly's Id and the step's record linked to the class's Id.
                Assembly.Publish(Service);
                CustomizationClass Class = Assembly.Classes.First();
                Class.Publish(Service);
                QueryExpression MessageQuery = new QueryExpression("sdkmessage") { ColumnSet = new ColumnSet("name") };
                SdkMessage Update = Service.RetrieveProxies<SdkMessage>(MessageQuery).Single(m => m.Name == "Update");
                QueryExpression FilterQuery = new QueryExpression("sdkmessagefilter") { ColumnSet = new ColumnSet("sdkmessageid", "primaryobjecttypecode") };
                SdkMessageFilter AccountFilter = Service.RetrieveProxies<SdkMessageFilter>(FilterQuery).Single(f => f.PrimaryObjectTypeCode == "account" && f.SDKMessageID.Id == Update.Id);
                CustomizationStep Step = new CustomizationStep { Class = Class, Message = Update, MessageFilter = AccountFilter };
                Step.Publish(Service);

                // The assembly record is looked up by name rather than by Id, so the assert that
                // follows checks that the Id Publish set on the object is that record's.
                Entity AssemblyRecord = ObjectHelper.FindEntities(Service, "pluginassembly", false, new ConditionExpression("name", ConditionOperator.Equal, "Contoso.Plugins")).Entities.Single();
                Assert.Equal(Assembly.Id, AssemblyRecord.Id);
                // The content round-trips byte for byte through the Base64 string set before
                // Publish.
                Assert.Equal(File.ReadAllBytes(FilePath), Convert.FromBase64String(AssemblyRecord.GetAttributeValue<string>("content")));
                Entity TypeRecord = Service.Retrieve("plugintype", Class.Id, new ColumnSet("typename", "pluginassemblyid"));
                Assert.Equal("Contoso.Plugins.AccountPlugin", TypeRecord.GetAttributeValue<string>("typename"));
                Assert.Equal(Assembly.Id, TypeRecord.GetAttributeValue<EntityReference>("pluginassemblyid").Id);
                Entity StepRecord = Service.Retrieve("sdkmessageprocessingstep", Step.Id, new ColumnSet("name", "eventhandler", "sdkmessageid", "sdkmessagefilterid", "stage", "mode"));
                // The step's name joins message and entity. No stage was given to the step here,
                // and it is stored at PostOperation2011.
                Assert.Equal("Update - account", StepRecord.GetAttributeValue<string>("name"));
                Assert.Equal(Class.Id, StepRecord.GetAttributeValue<EntityReference>("eventhandler").Id);
                Assert.Equal(Update.Id, StepRecord.GetAttributeValue<EntityReference>("sdkmessageid").Id);
                Assert.Equal(AccountFilter.Id, StepRecord.GetAttributeValue<EntityReference>("sdkmessagefilterid").Id);
                Assert.Equal((int)ePipelineExecutionStage.PostOperation2011, StepRecord.GetAttributeValue<OptionSetValue>("stage").Value);
            }
        }

        [Fact]
        public void DeletingAClassTakesItsStepsAndImagesFirst()
        {
            using (StandInServer Server = new StandInServer())
            {
                IOrganizationService Service = Server.Connection().GetOrganizationService();
                // Unlike the first test, these records are built by hand and no DLL content is
                // set. The class is added to the assembly before it is published.
                CustomizationAssembly Assembly = new CustomizationAssembly { Name = "Contoso.Workflows", Version = new Version(1, 0, 0, 0) };
                Assembly.Publish(Service);
                CustomizationClass Class = new CustomizationClass { TypeName = "Contoso.Workflows.Plugin" };
                Assembly.AddClass(Class);
                Class.Publish(Service);
                SdkMessage Create = Service.RetrieveProxies<SdkMessage>(new QueryExpression("sdkmessage") { ColumnSet = new ColumnSet("name") }).Single(m => m.Name == "Create");
                // This step is on Create and has no message filter.
                CustomizationStep Step = new CustomizationStep { Class = Class, Message = Create };
                Step.Publish(Service);
                CustomizationImage Image = new CustomizationImage { Step = Step, ImageType = eImageType.PostImage };
                Image.Publish(Service);
                // The image was given no message property name, and it is stored with "id".
                Assert.Equal("id", Service.Retrieve("sdkmessageprocessingstepimage", Image.Id, new ColumnSet("messagepropertyname")).GetAttributeValue<string>("messagepropertyname"));

                Step.DisableStep(Service);
                // Disabling the step sets its statecode to 1.
                Assert.Equal(1, Service.Retrieve("sdkmessageprocessingstep", Step.Id, new ColumnSet("statecode")).GetAttributeValue<OptionSetValue>("statecode").Value);

                // Only the class is deleted, yet afterwards no plug-in type, step or image record
                // is left, while the assembly record remains.
                Class.Delete(Service);
                foreach (string EntityName in new[] { "plugintype", "sdkmessageprocessingstep", "sdkmessageprocessingstepimage" })
                {
                    Assert.Empty(Service.RetrieveMultiple(new QueryExpression(EntityName)).Entities);
                }
                Assert.Single(Service.RetrieveMultiple(new QueryExpression("pluginassembly")).Entities);
            }
        }
    }
}
