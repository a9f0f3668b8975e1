/*
 * An attribute metadata collection that uses reflection to build each child XML element into the
 * class in this namespace with the same name. Names that match no type are skipped.
 */
using System;
using System.Xml.Linq;
using GaldeRel.Xml;

namespace GaldeRel.Crm.Common2011.Metadata {
	public class StringCollection : AttributeMetadataCollection {
		public StringCollection(EntityMetadata Parent, string CollectionName)
			: base(Parent, CollectionName) {
		}

		protected override void LoadObjects() {
			foreach (XElement Element in Element.Elements()) {
				string TypeName = "GaldeRel.Crm.Common2011.Metadata." + Element.Name;
				Type ChildType = Type.GetType(TypeName);
				if (ChildType != null) {
					// Each such class needs a public (AttributeMetadataCollection, XElement)
					// constructor, as the String, Picklist, State and Status attribute classes
					// have.
					Type[] TypeArray = new Type[] { typeof(AttributeMetadataCollection), typeof(XElement) };
					var Constructor = ChildType.GetConstructor(TypeArray);
					Add((AttributeMetadata)Constructor.Invoke(new object[] { this, Element }));
				}
			}
		}
	}
}
