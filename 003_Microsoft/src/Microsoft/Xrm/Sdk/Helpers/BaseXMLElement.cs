/*
 * Holds one XElement and reads or writes its attributes by name, treating a missing attribute and
 * an empty value alike; every form helper builds on this.
 */
using System.Xml.Linq;

namespace Microsoft.Xrm.Sdk.Helpers
{
	public class BaseXMLElement
	{
		private XElement mElement;

		public BaseXMLElement(XElement Element)
		{
			this.mElement = Element;
		}

		public XElement Element
		{
			get { return mElement; }
		}

		/// <summary>
		/// Returns string.Empty, never null, when the attribute is absent.
		/// </summary>
		public string GetAttributeValue(string AttributeName)
		{
			if (mElement.Attribute(AttributeName) != null)
			{
				return mElement.Attribute(AttributeName).Value;
			}

			return string.Empty;
		}

		/// <summary>
		/// A null or empty Value removes the attribute; any other value updates it or adds it.
		/// </summary>
		public void SetAttributeValue(string AttributeName, string Value)
		{
			if (mElement.Attribute(AttributeName) != null)
			{
				if (!string.IsNullOrEmpty(Value))
					mElement.Attribute(AttributeName).SetValue(Value);
				else
					mElement.Attribute(AttributeName).Remove();
			}
			else
			{
				if (!string.IsNullOrEmpty(Value))
					mElement.Add(new XAttribute(AttributeName, Value));
			}
		}
	}
}
