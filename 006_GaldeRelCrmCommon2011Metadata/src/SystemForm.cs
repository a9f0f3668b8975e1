/*
 * Wraps a form definition XML document as a tree of objects. The form holds tabs, each tab holds
 * columns, each column holds sections, each section holds rows, each row holds cells, and a cell
 * may hold a control. Tab, Column, Section and Row each expose a Controls property that gathers
 * the controls below them, so the form-level Controls walks the whole tree on every call.
 * Attributes instead reads field names straight from the XML. Labels, titles and navigation items
 * are read as plain attribute strings.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using GaldeRel.Xml;

namespace GaldeRel.Crm.Common2011.Metadata {
	public class SystemForm : BaseXMLObject {
		private BaseXMLCollectionObject<Tab> mTabs = null;

		/// <summary>
		/// The form is the root of the tree, so it is given a null parent.
		/// </summary>
		public SystemForm(XElement FormDocument)
			: base(null, FormDocument) {
			mTabs = new BaseXMLCollectionObject<Tab>(this, "tabs");
		}

		public BaseXMLCollectionObject<Tab> Tabs {
			get { return mTabs; }
		}

		/// <summary>
		/// Scans every control element anywhere in the document, not only those reached through
		/// Tabs, so it can list fields that Controls does not. Distinct compares case-sensitively
		/// and OrderBy uses the default string comparer. For example, datafieldname values name,
		/// accountnumber, name give accountnumber, name.
		/// </summary>
		public ReadOnlyCollection<string> Attributes {
			get {
				var AttributeQuery = (from Control
									  in Element.Descendants("control")
									  where Control.Attribute("datafieldname") != null
									  select Control.Attribute("datafieldname").Value).Distinct()
								  .OrderBy(a => a);

				return new ReadOnlyCollection<string>(AttributeQuery.ToList());
			}
		}

		/// <summary>
		/// Builds a new list on each call, in tab order, then column, section, row and cell order.
		/// Callers get a snapshot and pay for a full walk every time.
		/// </summary>
		public ReadOnlyCollection<Control> Controls {
			get {
				var Result = new System.Collections.Generic.List<Control>();
				foreach (Tab TabTemp in Tabs) {
					Result.AddRange(TabTemp.Controls);
				}
				return new ReadOnlyCollection<Control>(Result);
			}
		}

		public Navigation NavigationArea {
			get { return GetChildObject<Navigation>("Navigation"); }
		}

		/// <summary>
		/// Base class for form elements whose localized text sits in a labels child collection.
		/// </summary>
		public class BaseLabelElement : BaseXMLObject {
			private BaseXMLCollectionObject<Label> mLabels = null;

			public BaseLabelElement(BaseXMLObject Parent, XElement Element)
				: base(Parent, Element) {
				mLabels = new BaseXMLCollectionObject<Label>(this, "labels");
			}

			public BaseXMLCollectionObject<Label> Labels {
				get { return mLabels; }
			}
		}

		public class Tab : BaseLabelElement {
			private BaseXMLCollectionObject<Column> mColumns = null;

			public Tab(SystemForm Parent, XElement TabElement)
				: base(Parent, TabElement) {
				mColumns = new BaseXMLCollectionObject<Column>(this, "columns");
			}

			public string Name {
				get { return GetAttributeValue("name"); }
			}

			public string Id {
				get { return GetAttributeValue("id"); }
			}

			/// <summary>
			/// Returned as the raw attribute text; it is not parsed as a boolean.
			/// </summary>
			public string IsUserDefined {
				get { return GetAttributeValue("IsUserDefined"); }
			}

			public BaseXMLCollectionObject<Column> Columns {
				get { return mColumns; }
			}

			/// <summary>
			/// Concatenates the controls of each column, in column order.
			/// </summary>
			public ReadOnlyCollection<Control> Controls {
				get {
					var Result = new System.Collections.Generic.List<Control>();
					foreach (Column SectionTemp in Columns) {
						Result.AddRange(SectionTemp.Controls);
					}
					return new ReadOnlyCollection<Control>(Result);
				}
			}
		}

		public class Navigation : BaseXMLObject {
			private BaseXMLCollectionObject<NavBarArea> mNavBarAreas = null;

			public Navigation(BaseXMLObject Parent, XElement Element)
				: base(Parent, Element) {
				mNavBarAreas = new BaseXMLCollectionObject<NavBarArea>(this, "NavBarAreas");
			}

			public NavBar NavBar {
				get { return GetChildObject<NavBar>("NavBar"); }
			}

			public BaseXMLCollectionObject<NavBarArea> NavBarAreas {
				get { return mNavBarAreas; }
			}
		}

		/// <summary>
		/// Both item collections are reachable only through private properties, so code outside
		/// NavBar cannot read them.
		/// </summary>
		public class NavBar : BaseXMLObject {
			private BaseCollection<NavBarRelationshipItem> mNavBarRelationshipItems;
			private BaseCollection<NavBarItem> mNavBarItems;

			public NavBar(BaseXMLObject Parent, XElement Element)
				: base(Parent, Element) {
				mNavBarRelationshipItems = new BaseCollection<NavBarRelationshipItem>(this, "NavBarByRelationshipItem");
				mNavBarItems = new BaseCollection<NavBarItem>(this, "NavBarItem");
			}

			private BaseCollection<NavBarRelationshipItem> NavBarRelationshipItems {
				get { return mNavBarRelationshipItems; }
			}

			private BaseCollection<NavBarItem> NavBarItems {
				get { return mNavBarItems; }
			}
		}

		/// <summary>
		/// Base class for navigation elements whose localized text sits in a Titles child
		/// collection.
		/// </summary>
		public class BaseTitleElement : BaseXMLObject {
			private BaseXMLCollectionObject<Title> mTitles = null;

			public BaseTitleElement(BaseXMLObject Parent, XElement Element)
				: base(Parent, Element) {
				mTitles = new BaseXMLCollectionObject<Title>(this, "Titles");
			}

			public BaseXMLCollectionObject<Title> Titles {
				get { return mTitles; }
			}
		}

		public class NavBarRelationshipItem : BaseTitleElement {
			public NavBarRelationshipItem(BaseXMLObject Parent, XElement Element)
				: base(Parent, Element) { }

		}

		public class NavBarItem : BaseTitleElement {
			public NavBarItem(BaseXMLObject Parent, XElement Element)
				: base(Parent, Element) { }
		}

		public class NavBarArea : BaseTitleElement {
			public NavBarArea(BaseXMLObject Parent, XElement Element)
				: base(Parent, Element) { }
		}

		public class Column : BaseXMLObject {
			private BaseXMLCollectionObject<Section> mSections = null;

			public Column(Tab Parent, XElement TabElement)
				: base(Parent, TabElement) {
				mSections = new BaseXMLCollectionObject<Section>(this, "sections");
			}

			public BaseXMLCollectionObject<Section> Sections {
				get { return mSections; }
			}

			public ReadOnlyCollection<Control> Controls {
				get {
					var Result = new System.Collections.Generic.List<Control>();
					foreach (Section SectionTemp in Sections) {
						Result.AddRange(SectionTemp.Controls);
					}
					return new ReadOnlyCollection<Control>(Result);
				}
			}
		}

		public class Row : BaseXMLObject {
			private BaseCollection<Cell> mCells = null;

			public Row(Section Parent, XElement TabElement)
				: base(Parent, TabElement) {
				mCells = new BaseCollection<Cell>(this, "cell");
			}

			public BaseCollection<Cell> Cells {
				get { return mCells; }
			}

			public ReadOnlyCollection<Control> Controls {
				// Cells without a control are left out, so a row of empty cells yields an empty
				// list.
				get { return new ReadOnlyCollection<Control>(Cells.Where(CellTemp => CellTemp.Control != null).Select(CellTemp => CellTemp.Control).ToList()); }
			}
		}

		public class Section : BaseLabelElement {
			private BaseXMLCollectionObject<Row> mRows = null;

			public Section(Tab Tab, XElement SectionElement)
				: base(Tab, SectionElement) {
				mRows = new BaseXMLCollectionObject<Row>(this, "rows");
			}

			public string Name {
				get { return GetAttributeValue("name"); }
			}

			public string Id {
				get { return GetAttributeValue("id"); }
			}

			public BaseXMLCollectionObject<Row> Rows {
				get { return mRows; }
			}

			public ReadOnlyCollection<Control> Controls {
				get {
					var Result = new System.Collections.Generic.List<Control>();
					foreach (Row RowTemp in Rows) {
						Result.AddRange(RowTemp.Controls);
					}
					return new ReadOnlyCollection<Control>(Result);
				}
			}
		}

		public class Cell : BaseLabelElement {
			public Cell(Row Section, XElement CellElement)
				: base(Section, CellElement) {
			}

			public Control Control {
				// Looks the control child up again on each read. Row.Controls drops cells where
				// this is null.
				get { return GetChildObject<Control>("control"); }
			}
		}

		public class Control : BaseXMLObject {
			/// <summary>
			/// Takes the element first and the cell second, the reverse of the parameter order used
			/// by the other nested types.
			/// </summary>
			public Control(XElement AttributeElement, Cell Cell)
				: base(Cell, AttributeElement) { }

			public Cell Cell {
				// Null when the parent is not a Cell, because of the as cast.
				get { return Parent as Cell; }
			}

			public string Id {
				get { return GetAttributeValue("id"); }
			}

			public string DataFieldName {
				get { return GetAttributeValue("datafieldname"); }
			}
		}

		/// <summary>
		/// Reads its values through capitalised attribute names such as Id, unlike the lowercase id
		/// read by tabs, sections and controls. XML names are case-sensitive.
		/// </summary>
		public class NavigationItem : BaseXMLObject {
			public NavigationItem(SystemForm Form, XElement Element)
				: base(Form, Element) { }

			public string Id {
				get { return GetAttributeValue("Id"); }
			}

			public string RelationshipName {
				get { return GetAttributeValue("RelationshipName"); }
			}

			public string Icon {
				get { return GetAttributeValue("Icon"); }
			}

			/// <summary>
			/// Kept as a string, so callers must parse it to sort numerically.
			/// </summary>
			public string Sequence {
				get { return GetAttributeValue("Sequence"); }
			}
		}

		public class Label : BaseXMLObject {
			public Label(BaseXMLObject Parent, XElement LabelElement)
				: base(Parent, LabelElement) {
			}

			public string Description {
				get { return GetAttributeValue("description"); }
			}

			/// <summary>
			/// Reads the lowercase languagecode attribute, while Title.LanguageCode reads LCID.
			/// </summary>
			public string LanguageCode {
				get { return GetAttributeValue("languagecode"); }
			}
		}

		public class Title : BaseXMLObject {
			public Title(BaseXMLObject Parent, XElement Element)
				: base(Parent, Element) {
			}

			public string Text {
				get { return GetAttributeValue("Text"); }
			}

			public string LanguageCode {
				get { return GetAttributeValue("LCID"); }
			}
		}
	}
}
