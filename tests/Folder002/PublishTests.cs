/*
 * Publishes files linked in a solution as web resources through PublishHelper against a
 * StandInServer, then reads back the webresource record, its solution component and its backup
 * notes. LinkedFile builds an organization with one project holding one file and writes the file's
 * content to disk. Update reads the file from RelativeFilePath, so what is written there is what
 * gets published. The first Update call gets a populated record and creates the web resource;
 * later calls pass null and work through the file's CRMId. Backups follow the organization's
 * setting: a file asking for backups under an organization that keeps none gets no backup.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using CRM_Solution_Manager_Common.ProxyClasses;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.Helpers;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using Xunit;

namespace CRMSolutionManager.Tests
{
    public class PublishTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own folder, which holds both the solution file and the linked file,
        /// and Dispose deletes it.
        /// </summary>
        private readonly string mDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public void Dispose()
        {
            Directory.Delete(mDirectory, true);
        }

        /// <summary>
        /// A file linked in a project of an organization, its content on disk.
        /// </summary>
        internal static T LinkedFile<T>(string Directory, string Name, string Content, bool KeepsBackups) where T : FileLinkBase, new()
        {
            // KeepsBackups sets both the organization's flag and the file's flag; the HTML test
            // overrides the file's flag afterwards.
            CRMOrganization Organization = new CRMOrganization { OrganizationURL = "http://127.0.0.1/contoso", AutoBackupFilesOnPublish = KeepsBackups };
            GenericProject Project = new GenericProject { Name = "Web" };
            Organization.Projects.Add(Project);
            new CRMSolutionFile(Path.Combine(Directory, "Contoso.crmsolution")).Organizations.Add(Organization);

            // RelativeFilePath is given the full path inside the test folder, so the file is
            // written and read at that exact path.
            T File = new T { RelativeFilePath = Path.Combine(Directory, Name), AutoBackupFileOnPublish = KeepsBackups };
            Project.Files.Add(File);
            System.IO.File.WriteAllText(File.RelativeFilePath, Content);
            return File;
        }

        private static string Text(Entity Record, string Attribute)
        {
            // Web resource content and note bodies are stored as Base64 of UTF-8 text, and this
            // reverses that encoding.
            return Encoding.UTF8.GetString(Convert.FromBase64String(Record.GetAttributeValue<string>(Attribute)));
        }

        [Fact]
        public void NewScriptIsCreatedInTheSolutionAndPublishedThenUpdatedWithABackupOfEachPublish()
        {
            using (StandInServer Server = new StandInServer())
            {
                IOrganizationService Service = Server.Connection().GetOrganizationService();
                JavascriptFile Script = LinkedFile<JavascriptFile>(mDirectory, "rating.js", "var rating = 1;", true);
                PublishHelper Helper = new PublishHelper(CRM_Solution_ManagerPackage.Logger);

                Entity Record = PublishHelper.PopulateWebResourceEntity(Script, "new_/scripts/rating.js", "Rating", "Rates accounts.", true);
                // The record from PopulateWebResourceEntity is created here and added to the
                // solution whose unique name is passed; Script.CRMId is set from that point on.
                Assert.True(Helper.Update(Service, Script, Record, "ContosoCustomizations", true).Successfull);

                Entity Published = Service.Retrieve("webresource", Script.CRMId, new ColumnSet("name", "content", "webresourcetype"));
                Assert.Equal("new_/scripts/rating.js", Published.GetAttributeValue<string>("name"));
                Assert.Equal("var rating = 1;", Text(Published, "content"));
                Assert.Equal(3, Published.GetAttributeValue<OptionSetValue>("webresourcetype").Value);
                Entity Component = ObjectHelper.FindEntity(Service, "solutioncomponent", new ColumnSet("solutionid"), false, new ConditionExpression("objectid", ConditionOperator.Equal, Script.CRMId));
                Assert.Equal("ContosoCustomizations", Service.Retrieve("solution", Component.GetAttributeValue<Microsoft.Xrm.Sdk.EntityReference>("solutionid").Id, new ColumnSet("uniquename")).GetAttributeValue<string>("uniquename"));

                File.WriteAllText(Script.RelativeFilePath, "var rating = 2;");
                // With the last argument false, the server keeps "var rating = 1;" although the
                // file now says 2. With true, it takes the file's content.
                Assert.True(Helper.Update(Service, Script, null, "ContosoCustomizations", false).Successfull);
                Assert.Equal("var rating = 1;", Text(Service.Retrieve("webresource", Script.CRMId, new ColumnSet("content")), "content"));
                Assert.True(Helper.Update(Service, Script, null, "ContosoCustomizations", true).Successfull);
                Assert.Equal("var rating = 2;", Text(Service.Retrieve("webresource", Script.CRMId, new ColumnSet("content")), "content"));

                BackupFile Backup = Script.GetBackupFile(Service);
                Assert.Equal("webresource", Backup.LogicalName);
                // There are two notes, one for each call with true, each holding the content of
                // that publish, ordered by createdon. The call with false added none.
                Assert.Equal(new[] { "var rating = 1;", "var rating = 2;" }, Backup.GetNotes_Regarding(Service, "documentbody", "createdon").OrderBy(NoteTemp => NoteTemp.Entity.GetAttributeValue<DateTime>("createdon")).Select(NoteTemp => Encoding.UTF8.GetString(Convert.FromBase64String(NoteTemp.Document))));
            }
        }

        [Fact]
        public void PageIsPublishedAsAnHtmlWebResourceWithoutBackupWhenTheOrganizationKeepsNone()
        {
            using (StandInServer Server = new StandInServer())
            {
                IOrganizationService Service = Server.Connection().GetOrganizationService();
                HTMLFile Page = LinkedFile<HTMLFile>(mDirectory, "about.htm", "<html><body>About</body></html>", false);
                // The file now asks for a backup while its organization keeps none.
                Page.AutoBackupFileOnPublish = true;

                Entity Record = PublishHelper.PopulateWebResourceEntity(Page, "new_/pages/about.htm", "About", null, true);
                Assert.True(new PublishHelper(CRM_Solution_ManagerPackage.Logger).Update(Service, Page, Record, null, true).Successfull);

                // The .htm file is published with a different type value than the .js file above.
                Assert.Equal(1, Service.Retrieve("webresource", Page.CRMId, new ColumnSet("webresourcetype")).GetAttributeValue<OptionSetValue>("webresourcetype").Value);
                // The organization's setting wins: no backup file exists even though the file
                // asked for one.
                Assert.Null(Page.GetBackupFile(Service));
            }
        }
    }
}
