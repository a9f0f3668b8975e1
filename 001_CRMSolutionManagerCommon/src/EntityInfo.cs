/*
 * Wraps one Xrm SDK entity metadata object and derives display values from it: a display name with
 * fallbacks, the logical name, and server-relative icon paths built from the entity's object type
 * code. The metadata can be replaced through the EntityMetadata property after construction, and
 * every getter reads the current field on each access.
 */
using System;
using System.Windows.Forms;

using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata.Query;
using Microsoft.Xrm.Sdk.Metadata;

namespace CRM_Solution_Manager_Common
{
    public class EntityInfo
    {
        /// <summary>
        /// May be null, in which case DisplayName and LogicalName return null.
        /// </summary>
        Microsoft.Xrm.Sdk.Metadata.EntityMetadata mEntityMeta;

        public EntityInfo(Microsoft.Xrm.Sdk.Metadata.EntityMetadata EntityMeta)
        {
            mEntityMeta = EntityMeta;
        }

        public Microsoft.Xrm.Sdk.Metadata.EntityMetadata EntityMetadata
        {
            get
            {
                return mEntityMeta;
            }

            set
            {
                mEntityMeta = value;
            }
        }

        public string DisplayName
        {
            get
            {
                // Uses the label in the user's language when one exists, otherwise falls back to
                // the logical name, so a UI list still shows something for unlabelled entities;
                // null is returned only when no metadata is set.
                if (mEntityMeta != null && mEntityMeta.DisplayName != null && mEntityMeta.DisplayName.UserLocalizedLabel != null)
                    return mEntityMeta.DisplayName.UserLocalizedLabel.Label;
                else if (mEntityMeta != null)
                    return mEntityMeta.LogicalName;
                else
                    return null;
            }
        }

        public string LogicalName
        {
            get
            {
                if (mEntityMeta != null)
                    return mEntityMeta.LogicalName;
                else
                    return null;
            }
        }

        public string DefaultRibbonImageURL
        {
            get
            {
                // ObjectTypeCode is a nullable int, so code 1 gives
                // "/_imgs/Ribbon/Entity16_1.png", while a null code formats as empty and gives
                // "Entity16_.png".
                return String.Format("/_imgs/Ribbon/Entity16_{0}.png", mEntityMeta.ObjectTypeCode);
            }
        }

        public string DefaultPNGImageURL
        {
            get
            {
                // The 16-pixel PNG, BMP and GIF paths differ only in extension.
                return String.Format("/_imgs/ico_16_{0}.png", mEntityMeta.ObjectTypeCode);
            }
        }

        public string DefaultBMPImageURL
        {
            get
            {
                return String.Format("/_imgs/ico_16_{0}.bmp", mEntityMeta.ObjectTypeCode);
            }
        }

        public string DefaultGIFImageURL
        {
            get
            {
                return String.Format("/_imgs/ico_16_{0}.gif", mEntityMeta.ObjectTypeCode);
            }
        }

        public string Default18PNGImageURL
        {
            get
            {
                // Same pattern as the 16-pixel paths, with the ico_18_ prefix instead of ico_16_.
                return String.Format("/_imgs/ico_18_{0}.png", mEntityMeta.ObjectTypeCode);
            }
        }

        public string Default18BMPImageURL
        {
            get
            {
                return String.Format("/_imgs/ico_18_{0}.bmp", mEntityMeta.ObjectTypeCode);
            }
        }

        public string Default18GIFImageURL
        {
            get
            {
                return String.Format("/_imgs/ico_18_{0}.gif", mEntityMeta.ObjectTypeCode);
            }
        }
    }
}
