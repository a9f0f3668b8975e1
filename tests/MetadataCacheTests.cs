/*
 * Checks that the metadata cache saves an organization's entity metadata to a compressed file and
 * loads it back intact. Also checks the add and remove events of an organization's entity
 * collection. AccountMetadata builds a small account entity from SDK metadata types and uses
 * SetInternal for properties whose setters are non-public. Each test instance owns a unique cache
 * file name, which Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GaldeRel.Crm.Common2011.Metadata;
using Xunit;
using Sdk = Microsoft.Xrm.Sdk;
using SdkMeta = Microsoft.Xrm.Sdk.Metadata;

namespace CRMSolutionManager.Tests
{
    public class MetadataCacheTests : IDisposable
    {
        /// <summary>
        /// Not every test saves to this name; File.Delete on a missing file does not throw, so
        /// Dispose works either way.
        /// </summary>
        private readonly string mFileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cache");

        public void Dispose()
        {
            File.Delete(mFileName);
        }

        /// <summary>
        /// Three attributes of different kinds are included: a string with MaxLength 160, an
        /// integer from 0 to 1000, and a two-option picklist. With one one-to-many relationship,
        /// this gives the cache each kind to round-trip. Every item gets a fresh MetadataId.
        /// </summary>
        internal static SdkMeta.EntityMetadata AccountMetadata()
        {
            var Options = new SdkMeta.OptionMetadataCollection
            {
                new SdkMeta.OptionMetadata(new Sdk.Label("Customer", 1033), 1),
                new SdkMeta.OptionMetadata(new Sdk.Label("Partner", 1033), 2)
            };
            var Attributes = new SdkMeta.AttributeMetadata[]
            {
                new SdkMeta.StringAttributeMetadata { LogicalName = "name", MetadataId = Guid.NewGuid(), MaxLength = 160 },
                new SdkMeta.IntegerAttributeMetadata { LogicalName = "numberofemployees", MetadataId = Guid.NewGuid(), MinValue = 0, MaxValue = 1000 },
                new SdkMeta.PicklistAttributeMetadata { LogicalName = "customertypecode", MetadataId = Guid.NewGuid(), OptionSet = new SdkMeta.OptionSetMetadata(Options) { MetadataId = Guid.NewGuid(), Name = "account_customertypecode" } }
            };
            var Entity = new SdkMeta.EntityMetadata { LogicalName = "account", MetadataId = Guid.NewGuid(), DisplayName = new Sdk.Label("Account", 1033) };
            // Attributes, PrimaryIdAttribute, ObjectTypeCode and the relationship lists have
            // non-public setters, so they are filled by reflection.
            SetInternal(Entity, "Attributes", Attributes);
            SetInternal(Entity, "PrimaryIdAttribute", "accountid");
            SetInternal(Entity, "ObjectTypeCode", (int?)1);
            SetInternal(Entity, "OneToManyRelationships", new SdkMeta.OneToManyRelationshipMetadata[]
            {
                new SdkMeta.OneToManyRelationshipMetadata { SchemaName = "account_contacts", MetadataId = Guid.NewGuid(), ReferencedEntity = "account", ReferencingEntity = "contact", ReferencingAttribute = "parentcustomerid" }
            });
            // The other relationship kinds get empty arrays, so every relationship list is present
            // on the entity.
            SetInternal(Entity, "ManyToOneRelationships", new SdkMeta.OneToManyRelationshipMetadata[0]);
            SetInternal(Entity, "ManyToManyRelationships", new SdkMeta.ManyToManyRelationshipMetadata[0]);
            return Entity;
        }

        /// <summary>
        /// The SDK sets these from the server only, so a test reaches their setters by reflection.
        /// </summary>
        internal static void SetInternal(object Target, string Property, object Value)
        {
            // The property must exist on the runtime type and have a setter. GetSetMethod(true)
            // also returns non-public setters.
            Target.GetType().GetProperty(Property).GetSetMethod(true).Invoke(Target, new[] { Value });
        }

        [Fact]
        public void CacheSavedCompressedLoadsBackWithTheSameContent()
        {
            var Cache = new MetadataCache(mFileName, true);
            // The URL is given in mixed case with a trailing slash; the loaded copy is expected
            // lower-cased without the slash.
            var Organization = new OrganizationMetadata { OrganizationURL = "HTTP://Server/Org/" };
            Cache.OrganizationMetadatas.Add(Organization);
            Organization.Entities.AddOrUpdateEntityMetadata(AccountMetadata());
            Cache.Save();

            byte[] Content = File.ReadAllBytes(mFileName);
            // The saved file must start with the two gzip header bytes, showing the content was
            // compressed rather than written as plain XML.
            Assert.Equal(new byte[] { 0x1F, 0x8B }, Content.Take(2).ToArray());

            // LoadFile builds a new cache from the file, so every check below sees only what was
            // saved.
            MetadataCache Loaded = MetadataCache.LoadFile(mFileName);
            OrganizationMetadata LoadedOrganization = Loaded.OrganizationMetadatas.Single();
            Assert.Equal("http://server/org", LoadedOrganization.OrganizationURL);
            EntityMetadata Account = LoadedOrganization.Entities["account"];
            Assert.Equal("accountid", Account.PrimaryIdAttribute);
            Assert.Equal(1, Account.ObjectTypeCode);
            // DisplayName and option labels are read as text through a string cast.
            Assert.Equal("Account", (string)Account.DisplayName);
            Assert.IsType<StringAttributeMetadata>(Account.Attributes.Single(a => a.LogicalName == "name"));
            Assert.Equal(160, ((StringAttributeMetadata)Account.Attributes.Single(a => a.LogicalName == "name")).MaxLength);
            Assert.Equal(1000, ((IntegerAttributeMetadata)Account.Attributes.Single(a => a.LogicalName == "numberofemployees")).MaxValue);
            var Picklist = (PicklistAttributeMetadata)Account.Attributes.Single(a => a.LogicalName == "customertypecode");
            // A loaded attribute's parent link is the loaded entity object itself.
            Assert.Same(Account, Picklist.Entity);
            Assert.Equal(new[] { "Customer", "Partner" }, Picklist.OptionSet.Options.Select(o => (string)o.Label).ToArray());
            Assert.Equal("contact", Account.OneToManyRelationships.Single().ReferencingEntity);
        }

        [Fact]
        public void EntityAddedOrRemovedRaisesTheCollectionEvents()
        {
            var Organization = new OrganizationMetadata();
            var Added = new List<string>();
            var Removed = new List<string>();
            Organization.Entities.ItemAdded += (sender, e) => Added.Add(e.Item.LogicalName);
            Organization.Entities.ItemRemoved += (sender, e) => Removed.Add(e.Item.LogicalName);

            SdkMeta.EntityMetadata Account = AccountMetadata();
            // Adding the same entity a second time updates it, so ItemAdded fires only once.
            Organization.Entities.AddOrUpdateEntityMetadata(Account);
            Organization.Entities.AddOrUpdateEntityMetadata(Account);
            // Remove takes the entity's MetadataId, not its logical name.
            Organization.Entities.Remove(Account.MetadataId.Value);

            Assert.Equal(new[] { "account" }, Added);
            Assert.Equal(new[] { "account" }, Removed);
            Assert.Empty(Organization.Entities);
            // The collection also keeps an XML element, which must lose its child when the entity
            // is removed.
            Assert.Empty(Organization.Entities.Element.Elements());
        }
    }
}
