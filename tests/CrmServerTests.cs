using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using CRM_Solution_Manager_Common;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Discovery;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Query;
using Xunit;
using SdkMeta = Microsoft.Xrm.Sdk.Metadata;

namespace CRMSolutionManager.Tests
{
    /// <summary>
    /// The CRM stand-in server (stubs/CrmServer) started on a free loopback port for one test.
    /// </summary>
    internal class StandInServer : IDisposable
    {
        private readonly Process mProcess;

        public StandInServer()
        {
            // Port 0 makes the system pick a free loopback port. The port is read back and the
            // listener released so the server can bind it.
            TcpListener Probe = new TcpListener(IPAddress.Loopback, 0);
            Probe.Start();
            int Port = ((IPEndPoint)Probe.LocalEndpoint).Port;
            Probe.Stop();

            string Root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up one folder at a time until the one holding CRMSolutionManager.csproj is
            // found. TrimEnd drops a trailing separator so GetDirectoryName goes up a level rather
            // than only removing that separator.
            while (!File.Exists(Path.Combine(Root, "CRMSolutionManager.csproj")))
            {
                Root = Path.GetDirectoryName(Root.TrimEnd(Path.DirectorySeparatorChar));
            }
            mProcess = Process.Start(new ProcessStartInfo("mono", Path.Combine(Root, "stubs/CrmServer/bin/Debug/net48/CrmServer.exe") + " " + Port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string Line;
            // Blocks until the server prints its ready line, so no request is sent before it
            // listens. If the process exits first, ReadLine returns null and the loop ends anyway.
            while ((Line = mProcess.StandardOutput.ReadLine()) != null && !Line.StartsWith("CRM stand-in listening"))
            {
            }
            // Later output is drained in the background so that a full standard-output pipe cannot
            // stall the server.
            mProcess.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
            // The last URL segment, Contoso, is the organization name. The first test looks it up
            // by that name and swaps it for another to reach an endpoint that must not exist.
            OrganizationURL = "http://127.0.0.1:" + Port + "/Contoso";
        }

        public string OrganizationURL { get; private set; }

        public ConnectionInfo Connection()
        {
            // Discovery uses the same URL as the organization service, and HomeRealmUri is left
            // unset.
            return new ConnectionInfo { OrganizationURL = OrganizationURL, DiscoveryURL = OrganizationURL, UserName = @"CONTOSO\administrator", PassWord = "pass@word1" };
        }

        public IDiscoveryService Discovery(ConnectionInfo Connection)
        {
            return CrmServiceHelper.GetDiscoveryService(Connection.DiscoveryURL, Connection.UserName, Connection.PassWord, Connection.HomeRealmUri);
        }

        public void Dispose()
        {
            // Waits for the killed process to end before disposing it, so its port is free before
            // the next test starts another server.
            mProcess.Kill();
            mProcess.WaitForExit();
            mProcess.Dispose();
        }
    }

    public class CrmServerTests
    {
        [Fact]
        public void LogOnFindsTheOrganizationAndTheUser()
        {
            using (StandInServer Server = new StandInServer())
            {
                ConnectionInfo Connection = Server.Connection();
                IOrganizationService Service = Connection.GetOrganizationService();

                OrganizationDetail Organization = ObjectHelper.GetOrganization(Server.Discovery(Connection), new Uri(Connection.OrganizationURL));
                Assert.Equal("Contoso", Organization.UniqueName);
                Guid UserId = ObjectHelper.GetCurrentUser(Service).UserId;
                // Reads the user record back by the id that GetCurrentUser returned, so this
                // passes only if that id belongs to the account that logged on.
                Assert.Equal(@"CONTOSO\administrator", Service.Retrieve("systemuser", UserId, new ColumnSet("domainname")).Attribute<string>("domainname"));

                ConnectionInfo Wrong = Server.Connection();
                Wrong.OrganizationURL = Server.OrganizationURL.Replace("Contoso", "Fabrikam");
                // Only the organization name differs from the working connection, so the failure
                // must come from the missing endpoint rather than from the logon.
                Assert.Throws<EndpointNotFoundException>(() => ObjectHelper.GetCurrentUser(Wrong.GetOrganizationService()));
            }
        }

        [Fact]
        public async System.Threading.Tasks.Task MetadataRefreshFillsTheCacheAndThenBringsJustTheChange()
        {
            using (StandInServer Server = new StandInServer())
            {
                ConnectionInfo Connection = Server.Connection();
                IOrganizationService Service = Connection.GetOrganizationService();
                // A uniquely named cache file in the temp folder, so separate runs never share
                // cached metadata. The test deletes the file once it has checked it.
                var Cache = new MetadataCache(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cache"), true);
                var Organization = new OrganizationMetadata { OrganizationURL = Connection.OrganizationURL };
                Cache.OrganizationMetadatas.Add(Organization);

                // The first refresh starts from an empty organization: it must fill account's
                // attributes and set a non-empty MetadataVersion.
                await Organization.RefreshFromCRM(Server.Discovery(Connection), Service);
                Assert.Contains(Organization.Entities["account"].Attributes, a => a.LogicalName == "name");
                Assert.NotEmpty(Organization.MetadataVersion);

                // Adds one integer column to account on the server, so the next refresh should
                // report exactly one modified entity and no deleted ones.
                Service.Execute(new CreateAttributeRequest
                {
                    EntityName = "account",
                    Attribute = new SdkMeta.IntegerAttributeMetadata { SchemaName = "new_Rating", LogicalName = "new_rating", DisplayName = new Microsoft.Xrm.Sdk.Label("Rating", 1033), MinValue = 0, MaxValue = 5 }
                });
                EntityMetadataChangedEventArgs Change = null;
                // The handler keeps the last event's arguments. If no event is raised, Change
                // stays null and the assertion below fails with a NullReferenceException.
                Organization.OrganizationMetadataChanged += (sender, e) => Change = e;
                await Organization.RefreshFromCRM(Server.Discovery(Connection), Service);

                Assert.Equal(new[] { "account" }, Change.ModifiedEntities.Select(e => e.LogicalName).ToArray());
                Assert.Empty(Change.DeletedEntities);
                var Rating = (IntegerAttributeMetadata)Organization.Entities["account"].Attributes.Single(a => a.LogicalName == "new_rating");
                Assert.Equal(5, Rating.MaxValue);
                // The refresh must also have written the cache to its file.
                Assert.True(File.Exists(Cache.FileName));
                File.Delete(Cache.FileName);

                // A failed connection on an empty cache must not leave the shared locks held.
                var Empty = new OrganizationMetadata { OrganizationURL = Connection.OrganizationURL };
                // The discovery factory throws, so this call must fail with that same exception.
                // The next call on the same object then shows whether it can still run.
                await Assert.ThrowsAsync<EndpointNotFoundException>(() => Empty.GetEntityMetadatas(() => { throw new EndpointNotFoundException("down"); }, () => Service));
                var Fetch = Empty.GetEntityMetadatas(() => Server.Discovery(Connection), () => Service);
                // WhenAny with a 30-second delay returns the fetch only if it finishes in that
                // time, so a call that never completes fails the assertion instead of hanging the
                // test.
                Assert.Same(Fetch, await System.Threading.Tasks.Task.WhenAny(Fetch, System.Threading.Tasks.Task.Delay(30000)));
                Assert.Contains(await Fetch, e => e.LogicalName == "account");
            }
        }

        /// <summary>
        /// Web resource content is stored base64-encoded, and this decodes it as UTF-8 text.
        /// </summary>
        private static string Text(Entity WebResource)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(WebResource.Attribute<string>("content")));
        }

        [Fact]
        public void WebResourceIsCreatedFoundUpdatedAndPublished()
        {
            using (StandInServer Server = new StandInServer())
            {
                IOrganizationService Service = Server.Connection().GetOrganizationService();
                Entity Script = new Entity("webresource");
                Script["name"] = "new_/scripts/rating.js";
                Script["displayname"] = "Rating";
                // The type goes in as an OptionSetValue that holds the enum's integer value.
                Script["webresourcetype"] = new OptionSetValue((int)eResourceType.Javascript);
                Script["content"] = Convert.ToBase64String(Encoding.UTF8.GetBytes("var rating = 1;"));
                Guid Id = ObjectHelper.Create(Service, Script).Id;

                // Lists the JavaScript web resources and picks out the new one by its unique name.
                // Its id and decoded content must match what was created.
                Entity Found = ObjectHelper.GetWebResources(Service, eResourceType.Javascript, false, new ColumnSet("name", "content")).Entities.Single(e => e.Attribute<string>("name") == "new_/scripts/rating.js");
                Assert.Equal(Id, Found.Id);
                Assert.Equal("var rating = 1;", Text(Found));

                Entity Change = new Entity("webresource") { Id = Id };
                Change["content"] = Convert.ToBase64String(Encoding.UTF8.GetBytes("var rating = 2;"));
                // Update changes only the unpublished copy: the published read still gives "var
                // rating = 1;" while the unpublished read gives "var rating = 2;".
                Service.Update(Change);
                Assert.Equal("var rating = 1;", Text(ObjectHelper.GetEntityById(Service, "webresource", Id, "content")));
                Assert.Equal("var rating = 2;", Text(ObjectHelper.GetUnPublishedEntityById(Service, "webresource", Id, new ColumnSet("content"))));

                // Publishing makes the updated content the published one, so the ordinary read now
                // gives "var rating = 2;".
                ObjectHelper.PublishWebResource(Service, Id);
                Assert.Equal("var rating = 2;", Text(ObjectHelper.GetEntityById(Service, "webresource", Id, "content")));
            }
        }
    }
}
