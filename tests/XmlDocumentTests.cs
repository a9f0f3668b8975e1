/*
 * Exercises the XML document layer in two ways: an encrypted settings document saved to and loaded
 * from a temporary file, and metadata wrappers whose properties read and write an underlying
 * XElement. The metadata tests show that assigning a child, storing an enum or adding to a
 * collection changes the wrapped XML directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Metadata;
using GaldeRel.Xml;
using Xunit;

namespace CRMSolutionManager.Tests
{
    /// <summary>
    /// An encrypted settings document shaped like the program's user preferences file.
    /// </summary>
    public class SecretSettings : BaseXMLEncryptedDocument<SecretSettings>
    {
        public SecretSettings(string FileName) : this(FileName, new XDocument()) { }

        /// <summary>
        /// Both constructors reach the base with the root name SecretSettings, the same root the
        /// plain-text test writes, so that file differs from a saved one only in not being
        /// encrypted.
        /// </summary>
        protected SecretSettings(string FileName, XDocument Document) : base(FileName, Document, "SecretSettings", false) { }

        public string UserName
        {
            get { return GetElementValue("UserName"); }
            set { SetElementValue("UserName", value); }
        }
    }

    public class XmlDocumentTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every fact, so each test gets its own GUID-named file
        /// and no test sees another's data.
        /// </summary>
        private readonly string mFileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

        public void Dispose()
        {
            // File.Delete does not throw when the file is absent, so tests that never write it
            // still dispose without error.
            File.Delete(mFileName);
        }

        [Fact]
        public void EncryptedDocumentSavesAndLoadsBack()
        {
            new SecretSettings(mFileName) { UserName = @"CONTOSO\admin" }.Save();

            // The saved text must hold no plain copy of the user name, yet loading must decrypt it
            // back.
            Assert.DoesNotContain("admin", File.ReadAllText(mFileName));
            Assert.Equal(@"CONTOSO\admin", SecretSettings.LoadEncryptedFile(mFileName).UserName);
        }

        [Fact]
        public void PlainFileIsNotReadAsEncrypted()
        {
            File.WriteAllText(mFileName, "<SecretSettings><UserName>admin</UserName></SecretSettings>");

            // Unencrypted XML is rejected with FormatException rather than read as settings.
            Assert.Throws<FormatException>(() => SecretSettings.LoadEncryptedFile(mFileName));
        }

        [Fact]
        public void DetachedChildKeepsItsValuesAndWritesIntoTheParentAfterwards()
        {
            var Option = new OptionMetadata();
            var Label = new Label();
            Label.Labels.Add(new LocalizedLabel { Label = "Active", LanguageCode = 1033 });
            Option.Label = Label;
            // This label is added after Label was assigned to Option, so the check below shows the
            // assignment keeps writing into Option's XML.
            Label.Labels.Add(new LocalizedLabel { Label = "Aktiv", LanguageCode = 1031 });

            XElement Stored = Option.Element.Element("Label");
            Assert.Equal(new[] { "Active", "Aktiv" }, Stored.Descendants("LocalizedLabel").Select(e => (string)e.Attribute("Label")).ToArray());
            // Casting the Label gives its first localized text, here Active for language 1033.
            Assert.Equal("Active", (string)Option.Label);
        }

        [Fact]
        public void EnumsAreStoredByNameAndAbsentValuesGiveTheDefault()
        {
            var Privilege = new SecurityPrivilegeMetadata();
            Assert.Equal(ePrivilegeType.None, Privilege.PrivilegeType);

            Privilege.PrivilegeType = ePrivilegeType.AppendTo;
            Assert.Equal("AppendTo", (string)Privilege.Element.Attribute("PrivilegeType"));

            // Reparsing the XML text shows the value is read from the attribute, not from state
            // held in the object.
            var Reloaded = new SecurityPrivilegeMetadata(null, XElement.Parse(Privilege.Element.ToString()));
            Assert.Equal(ePrivilegeType.AppendTo, Reloaded.PrivilegeType);
            // An unset nullable property yields null rather than zero.
            Assert.Null(new StringAttributeMetadata().MaxLength);
        }

        [Fact]
        public void AddMovesAnItemFromOneCollectionToAnother()
        {
            var First = new OrganizationMetadata();
            var Second = new OrganizationMetadata();
            var Entity = new EntityMetadata { LogicalName = "contact" };
            First.Entities.Add(Entity);
            // Adding to Second removes the entity from First, both from the collection and from
            // its XML.
            Second.Entities.Add(Entity);

            Assert.Empty(First.Entities);
            Assert.Empty(First.Entities.Element.Elements());
            Assert.Same(Second.Entities, Entity.Parent);
            Assert.Same(Entity.Element, Second.Entities.Element.Elements().Single());
        }
    }
}
