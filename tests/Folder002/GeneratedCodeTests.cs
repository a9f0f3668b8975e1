/*
 * Checks code generated from the CRM metadata that a StandInServer serves: a form's JavaScript and
 * TypeScript intellisense text, the Xrm library files written beside them, and proxy classes that
 * are compiled at run time and driven through reflection. Each test loads the account entity's
 * metadata through AccountMetadata. It passes that metadata, with a form or record read from the
 * same server, to the helpers, then searches their output for expected fragments. xUnit builds a
 * new instance for each test, so each test gets its own two folders, and Dispose deletes both
 * afterwards.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CRM_Solution_Manager_Common;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.Helpers;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using Xunit;
using EntityMetadata = GaldeRel.Crm.Common2011.Metadata.EntityMetadata;

namespace CRMSolutionManager.Tests
{
    /// <summary>
    /// Code written from CRM's metadata: the form intellisense scripts and the proxy classes.
    /// </summary>
    public class GeneratedCodeTests : IDisposable
    {
        /// <summary>
        /// An absolute folder under the system temp path, named by a new Guid; it is created when
        /// the field initializes, so it exists before any test body runs.
        /// </summary>
        private readonly string mDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        /// <summary>
        /// Created under the current working directory. Keeping only Name leaves a relative path,
        /// and the "N" format gives a Guid without hyphens.
        /// </summary>
        private readonly string mRelativeDirectory = Directory.CreateDirectory(Guid.NewGuid().ToString("N")).Name;

        public void Dispose()
        {
            // Recursive deletes, so the folders go even when the test wrote files into them.
            Directory.Delete(mDirectory, true);
            Directory.Delete(mRelativeDirectory, true);
        }

        /// <summary>
        /// Registers organization metadata for the server's URL in a new MetadataCache, refreshes
        /// it from the server and returns the account entity. Wait blocks until the refresh ends,
        /// so the entity table is filled before the lookup.
        /// </summary>
        private static EntityMetadata AccountMetadata(StandInServer Server, IOrganizationService Service)
        {
            OrganizationMetadata Organization = new OrganizationMetadata { OrganizationURL = Server.OrganizationURL };
            // The cache file name carries a new Guid, so no two calls share a cache file.
            new MetadataCache(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cache"), true).OrganizationMetadatas.Add(Organization);
            Organization.RefreshFromCRM(Server.Discovery(Server.Connection()), Service).Wait();
            return Organization.Entities["account"];
        }

        [Fact]
        public void IntellisenseScriptsAreWrittenFromTheFormAndTheEntityMetadata()
        {
            using (StandInServer Server = new StandInServer())
            {
                IOrganizationService Service = Server.Connection().GetOrganizationService();
                EntityMetadata Account = AccountMetadata(Server, Service);
                // ColumnSet(true) reads every column of the form record, and the generators below
                // get that record whole.
                Entity Form = ObjectHelper.GetEntityById(Service, "systemform", new Guid("5d1c43c2-8d5e-4b2e-9b6f-0a1b2c3d4e40"), new ColumnSet(true));
                // The generated variable name is "Form_" followed by the form's Guid with hyphens
                // turned into underscores, as the Guid one line above shows.
                string FormName = "Form_5d1c43c2_8d5e_4b2e_9b6f_0a1b2c3d4e40";

                string Script = JavaScriptHelper.GetJavascriptIntellisenseCode(Service, new Version(6, 1), Form, Account);
                string FilePath = Path.Combine(mDirectory, "Account.js");
                // WriteFileToDisk reports success as a bool, and the file is read back from disk
                // rather than from Script.
                Assert.True(CRM_Solution_ManagerPackage.WriteFileToDisk(eResourceType.JavascriptIntellisense, FilePath, Script));

                string Written = File.ReadAllText(FilePath);
                Assert.Contains("var EntityLogicalName = \"account\";", Written);
                Assert.Contains("var " + FormName + "_Properties = {", Written);
                Assert.Contains("{ \"Name\": \"primarycontactid\", \"Value\": [{ \"entityType\"", Written);
                Assert.Contains("\"Type\" : \"optionset\"", Written);
                Assert.Contains("{ \"text\" : \"Consulting\", \"value\": 7 }", Written);
                // Three attributes, matching the three control names checked in the declarations
                // below.
                Assert.Contains("\"AttributesLength\": 3", Written);
                Assert.Contains("{ \"Label\": \"General\", \"Name\": \"general\"", Written);

                string Declarations = TypeScriptHelper.GetTypeScriptIntellisenseCode(Service, new Version(6, 1), Form, Account);
                Assert.Contains("var " + FormName + "_Controls = {", Declarations);
                // Keeps the lines that contain `: "`, strips leading commas and keeps the text
                // before the first colon. A line such as `,name: "..."` gives "name". The first
                // three such lines are skipped, and the rest must be exactly these names in this
                // order.
                Assert.Equal(new[] { "industrycode", "name", "primarycontactid" }, Declarations.Split('\n').Where(Line => Line.Contains(": \"")).Select(Line => Line.TrimStart(',').Split(':')[0]).Skip(3));

                // The Xrm that the scripts use is written beside them, of the organization's version.
                // (The program's paths are Windows ones: a relative folder keeps them so here.)
                EnvDTE.Project Project = DteObject.Create<EnvDTE.Project>(new Dictionary<string, object> { { "ProjectItems", DteObject.Create<EnvDTE.ProjectItems>(new Dictionary<string, object>()) } });
                // The project passed in is a DteObject whose only member is an empty ProjectItems
                // collection. JavaScript is written for version 6.1 and TypeScript for 7.0, and
                // both files go into the relative folder.
                JavaScriptHelper.WriteJavaScriptXRMFile(Project, new Version(6, 1), mRelativeDirectory);
                TypeScriptHelper.WriteTypeScriptXRMFile(Project, new Version(7, 0), mRelativeDirectory);
                Assert.Contains("function _xrm(pageData)", File.ReadAllText(Path.Combine(mRelativeDirectory, "Xrm.js")));
                Assert.Contains("declare module Xrm {", File.ReadAllText(Path.Combine(mRelativeDirectory, "Xrm.d.ts")));
            }
        }

        [Fact]
        public void ProxyClassOfAnEntityCompilesAndReadsAndWritesItsRecord()
        {
            using (StandInServer Server = new StandInServer())
            {
                IOrganizationService Service = Server.Connection().GetOrganizationService();
                EntityMetadata Account = AccountMetadata(Server, Service);
                CRMOrganization Organization = new CRMOrganization();
                GenericProject Project = new GenericProject { Name = "Contoso.Proxies" };
                Organization.Projects.Add(Project);
                // The project's name becomes the namespace of the generated classes, which is
                // where the compiled type is looked up below.
                ProxyClassHelper Helper = new ProxyClassHelper(Account.EntityCollection, new Version(6, 1), eProgrammingLanguage.CSharp, Organization.OrganizationPreferences);

                // The dictionaries map logical names to class names. The account class gets a name
                // for contact, so its relationship members can refer to the Contact class, and the
                // contact class gets one for account.
                string ProxyClass = Helper.GetProxyClass(Project, Account, new Dictionary<string, string> { { "account", "Account" }, { "contact", "Contact" } });
                string ContactClass = Helper.GetProxyClass(Project, Account.EntityCollection["contact"], new Dictionary<string, string> { { "account", "Account" } });

                // The last reference is the assembly that defines Entity, so the generated classes
                // compile against the same SDK the test uses.
                CompilerParameters Parameters = new CompilerParameters(new[] { "System.dll", "System.Core.dll", "System.Runtime.Serialization.dll", typeof(Entity).Assembly.Location });
                // The base class and both proxies are compiled into one in-memory assembly, so
                // references between them resolve.
                CompilerResults Results = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(Parameters, Helper.GetBaseClass(Project), ProxyClass, ContactClass);
                // Only errors fail the test; warnings are dropped, and the error texts appear in
                // the failure message.
                Assert.Empty(Results.Errors.Cast<CompilerError>().Where(ErrorTemp => !ErrorTemp.IsWarning).Select(ErrorTemp => ErrorTemp.ErrorText));

                Type AccountType = Results.CompiledAssembly.GetType("Contoso.Proxies.Account");
                Entity Record = Service.Retrieve("account", new Guid("5d1c43c2-8d5e-4b2e-9b6f-0a1b2c3d4e11"), new ColumnSet(true));
                // The proxy wraps the retrieved Entity. Setting AccountNumber changes that same
                // record, which the next assertion reads.
                object Proxy = Activator.CreateInstance(AccountType, Record);
                Assert.Equal(Record.GetAttributeValue<string>("name"), AccountType.GetProperty("AccountName").GetValue(Proxy));
                AccountType.GetProperty("AccountNumber").SetValue(Proxy, "ACC-0042");
                Assert.Equal("ACC-0042", Record.GetAttributeValue<string>("accountnumber"));
                // GetLogicalName is static, so it is invoked with a null target and no arguments.
                Assert.Equal("account", AccountType.GetMethod("GetLogicalName").Invoke(null, null));
                // The relationship method returns a generic type, and its type argument must be
                // the generated Contact class, not Entity.
                Assert.Equal("Contoso.Proxies.Contact", AccountType.GetMethod("GetContactCustomerAccounts").ReturnType.GetGenericArguments()[0].FullName);
            }
        }
    }
}
