/*
 * Holds one piece of display text in several languages as a collection of LocalizedLabel children,
 * and picks one of them by a process-wide language code. PopulateFromMetadata copies SDK localized
 * labels in, while UserLocalizedLabel, ToString, the implicit string conversion and CompareTo all
 * read through that same choice.
 */
using System;
using System.Linq;

using Sxml = GaldeRel.Xml;
using Xlinq = System.Xml.Linq;
using Xrmsdk = Microsoft.Xrm.Sdk;

namespace GaldeRel.Crm.Common2011.Metadata
{
    public class Label : Sxml.BaseXMLObject, IComparable
    {
        #region Member Variables

        private Sxml.BaseXMLCollectionObject<LocalizedLabel> mLabels;

        #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Static, so the starting code of 1033 is shared by every Label in the process until
        /// CurrentLanguageCode is set.
        /// </summary>
        static Label()
        {
            CurrentLanguageCode = 1033;
        }

        public Label()
            : this(null, new Xlinq.XElement("Label"))
        {
        }

        public Label(Sxml.BaseXMLObject Collection, Xlinq.XElement Element)
            : base(Collection, Element)
        {
            // Bound to this object under the name "Labels"; it is the only store of the label's
            // texts.
            mLabels = new Sxml.BaseXMLCollectionObject<LocalizedLabel>(this, "Labels");
        }

        public Label(Xrmsdk.Label Label)
            : this()
        {
            PopulateFromMetadata(Label);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Appends one LocalizedLabel per SDK entry, copying text, language code and metadata id.
        /// Entries already present stay, so calling it twice doubles the list. A null Label or
        /// LocalizedLabels would throw, which is why OptionMetadata checks both before calling.
        /// </summary>
        public void PopulateFromMetadata(Xrmsdk.Label Label)
        {
            LocalizedLabel NewLocalLabel;
            foreach (Xrmsdk.LocalizedLabel LocalLabelTemp in Label.LocalizedLabels)
            {
                NewLocalLabel = new LocalizedLabel();
                NewLocalLabel.Label = LocalLabelTemp.Label;
                NewLocalLabel.LanguageCode = LocalLabelTemp.LanguageCode;
                NewLocalLabel.MetadataId = LocalLabelTemp.MetadataId;

                Labels.Add(NewLocalLabel);
            }
        }

        #endregion Methods

        #region Properties

        public Sxml.BaseXMLCollectionObject<LocalizedLabel> Labels
        {
            get { return mLabels; }
        }

        public LocalizedLabel UserLocalizedLabel
        {
            get
            {
                // Falls back to the first stored label when none matches. For example, with labels
                // coded 1031 then 1036 and a current code of 1033, the 1031 label is returned; an
                // empty collection gives null.
                LocalizedLabel UserLabel = Labels.Where(LabelTemp => LabelTemp.LanguageCode == CurrentLanguageCode).FirstOrDefault();
                if (UserLabel == null && Labels != null && Labels.Count > 0)
                {
                    UserLabel = Labels[0];
                }
                return UserLabel;
            }
        }

        #endregion Properties

        #region Statics

        public static int CurrentLanguageCode { get; set; }

        #endregion Statics

        #region Operator Overloads

        public static implicit operator string(Label Label)
        {
            // A null Label converts to null, and so does a Label with no entries or whose chosen
            // entry has null text.
            if (Label != null)
            {
                return Label.ToString();
            }
            return null;
        }

        #endregion Operator Overloads

        #region ToString Overloads

        public override string ToString()
        {
            LocalizedLabel LocalLabel = UserLocalizedLabel;
            if (LocalLabel != null)
            {
                return LocalLabel.Label;
            }
            return null;
        }

        #endregion ToString Overloads

        #region IComparable Members

        /// <summary>
        /// Labels sort by their text, as strings do.
        /// </summary>
        public int CompareTo(object Other)
        {
            // A null Other compares as a null string, which string.Compare orders before any
            // non-null text; two labels with no text compare equal.
            return string.Compare(ToString(), Other == null ? null : Other.ToString(), StringComparison.CurrentCulture);
        }

        #endregion IComparable Members
    }
}
