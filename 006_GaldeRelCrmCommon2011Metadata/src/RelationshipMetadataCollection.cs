/*
 * Keeps a list of relationship metadata objects backed by XML. LoadObjects uses reflection to turn
 * each child element into an instance of the class in this namespace with the same name.
 * AddOrUpdateRelationshipMetadata merges one SDK relationship into the list: a match by MetadataId
 * is refreshed in place, otherwise a new one-to-many or many-to-many item is added.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using GaldeRel.Xml;

namespace GaldeRel.Crm.Common2011.Metadata {
	public class RelationshipMetadataCollection : BaseXMLCollectionObject<RelationshipMetadataBase> {
		public RelationshipMetadataCollection(BaseXMLObject Parent, string CollectionName)
			: base(Parent, CollectionName) {
		}

		protected override void LoadObjects() {
			// In the in-clause, Element is the collection's own element; inside the loop it is the
			// child being loaded.
			foreach (XElement Element in Element.Elements()) {
				string TypeName = "GaldeRel.Crm.Common2011.Metadata." + Element.Name;
				Type ChildType = Type.GetType(TypeName);
				if (ChildType != null) {
					Type[] TypeArray = new Type[] { typeof(RelationshipMetadataCollection), typeof(XElement) };
					// A matching class must declare a public constructor taking
					// (RelationshipMetadataCollection, XElement). Elements whose name matches no
					// type are skipped.
					var Constructor = ChildType.GetConstructor(TypeArray);
					Add((RelationshipMetadataBase)Constructor.Invoke(new object[] { this, Element }));
				}
			}
		}

		public void AddOrUpdateRelationshipMetadata(Microsoft.Xrm.Sdk.Metadata.RelationshipMetadataBase Metadata) {
			// Only the first item with an equal MetadataId is updated.
			var ChildMetadata = (from Temp in this
								 where Temp.MetadataId == Metadata.MetadataId
								 select Temp).FirstOrDefault();

			if (ChildMetadata != null) {
				ChildMetadata.PopulateFromCRM(Metadata);
			} else {
				RelationshipMetadataBase NewMetadata = null;
				if (Metadata is Microsoft.Xrm.Sdk.Metadata.OneToManyRelationshipMetadata) {
					NewMetadata = new Metadata.OneToManyRelationshipMetadata();
				} else if (Metadata is Microsoft.Xrm.Sdk.Metadata.ManyToManyRelationshipMetadata) {
					NewMetadata = new Metadata.ManyToManyRelationshipMetadata();
				}
				// Any other SDK relationship kind leaves NewMetadata null and is not added.
				if (NewMetadata != null) {
					Add(NewMetadata);
					NewMetadata.PopulateFromCRM(Metadata);
				}
			}
		}
	}
}
