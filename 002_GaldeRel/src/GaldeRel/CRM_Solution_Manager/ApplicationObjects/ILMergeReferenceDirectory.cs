/*
 * An XML-backed record that holds one directory path under a FilePath element, stored as given.
 * The parameterless constructor creates a detached ILMergeReferenceDirectory element, and the
 * other wraps an existing element under a parent.
 */
using System.Xml.Linq;

using GaldeRel.Xml;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
    public class ILMergeReferenceDirectory : BaseXMLObject
    {
        public ILMergeReferenceDirectory()
            : this(null, new XElement("ILMergeReferenceDirectory"))
        {
        }

        public ILMergeReferenceDirectory(BaseXMLObject Parent, XElement Element)
            : base(Parent, Element)
        {
        }

        public string FilePath
        {
            get { return this.GetElementValue("FilePath"); }
            set { this.SetElementValue("FilePath", value); }
        }
    }
}
