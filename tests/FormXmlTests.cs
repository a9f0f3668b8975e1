/*
 * Checks that CRMForm.GetFormXML turns a systemform entity's formxml into tabs, sections, cells,
 * controls, labels, referenced attributes and navigation items. The form XML includes a cell with
 * no control, a section with an empty labels element and a second tab, so each of these cases is
 * read.
 */
using System.Linq;
using CRM_Solution_Manager_Common;
using Microsoft.Xrm.Sdk;
using Xunit;

namespace CRMSolutionManager.Tests
{
    public class FormXmlTests
    {
        /// <summary>
        /// Two tabs. The general tab holds one section with two rows, where the second row has a
        /// control cell and a label-only cell. The details tab holds a section with empty labels
        /// and a description control. One navigation item follows the tabs.
        /// </summary>
        private const string FormXml =
            "<form><tabs>" +
            "<tab name=\"general\" id=\"{t1}\"><labels><label description=\"General\" languagecode=\"1033\" /></labels><columns><column><sections>" +
            "<section name=\"account_information\" id=\"{s1}\"><labels><label description=\"Account Information\" languagecode=\"1033\" /></labels><rows>" +
            "<row><cell id=\"{c1}\"><labels><label description=\"Account Name\" languagecode=\"1033\" /></labels><control id=\"name\" datafieldname=\"name\" /></cell></row>" +
            "<row><cell id=\"{c2}\"><labels><label description=\"Phone\" languagecode=\"1033\" /></labels><control id=\"telephone1\" datafieldname=\"telephone1\" /></cell>" +
            "<cell id=\"{c3}\"><labels><label description=\"Spacer\" languagecode=\"1033\" /></labels></cell></row>" +
            "</rows></section></sections></column></columns></tab>" +
            "<tab name=\"details\" id=\"{t2}\"><labels><label description=\"Details\" languagecode=\"1033\" /></labels><columns><column><sections>" +
            "<section name=\"description\" id=\"{s2}\"><labels /><rows><row><cell id=\"{c4}\"><control id=\"description\" datafieldname=\"description\" /></cell></row></rows></section>" +
            "</sections></column></columns></tab>" +
            "</tabs><Navigation><NavBar><NavBarByRelationshipItem RelationshipName=\"account_contacts\" Id=\"nav1\" Sequence=\"10\" /></NavBar></Navigation></form>";

        [Fact]
        public void SystemFormXmlReadsIntoTabsSectionsControlsAndLabels()
        {
            var Form = new Entity("systemform");
            Form["formxml"] = FormXml;

            // The reader is given the entity and reads its formxml attribute.
            CRMForm Reader = CRMForm.GetFormXML(Form);

            Assert.Equal(new[] { "general", "details" }, Reader.Tabs.Select(t => t.Name).ToArray());
            CRMTab General = Reader.Tabs[0];
            Assert.Equal("General", General.Labels.First().Description);
            CRMSection Information = General.Sections.Single();
            Assert.Equal("account_information", Information.Name);
            // Controls lists only cells that carry a control, so the spacer cell is absent here
            // while Cells keeps it at index 2.
            Assert.Equal(new[] { "name", "telephone1" }, Information.Controls.Select(c => c.DataFieldName).ToArray());
            // Each control links back to its cell, and the cell's labels give the field's caption.
            Assert.Equal("Phone", Information.Controls[1].Cell.Labels.Single().Description);
            Assert.Null(Information.Cells[2].Control);
            // Every datafieldname appears once across both tabs. The expected order is
            // alphabetical rather than the order the fields appear in the form.
            Assert.Equal(new[] { "description", "name", "telephone1" }, Reader.Attributes.ToArray());
            Assert.Equal("account_contacts", Reader.NavigationItems.Single().RelationshipName);
        }
    }
}
