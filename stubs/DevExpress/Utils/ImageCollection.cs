// Stand-in for DevExpress.Utils.ImageCollection, Images, ImageCollectionStreamer and SharedImageCollection: a
// component holding a list of images by index and key.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection()
        {
            Images = new Images();
            ImageSize = new Size(16, 16);
        }

        public ImageCollection(IContainer Container) : this()
        {
            if (Container != null)
            {
                Container.Add(this);
            }
        }

        public Images Images { get; private set; }

        public Size ImageSize { get; set; }

        /// <summary>
        /// The serialised images of a designer's resources: setting it replaces the collection's images.
        /// </summary>
        public ImageCollectionStreamer ImageStream
        {
            get { return new ImageCollectionStreamer(Images); }
            set
            {
                Images.Clear();
                if (value != null)
                {
                    Images.AddRange(value.Images);
                }
            }
        }

        public void AddImage(Image Image)
        {
            Images.Add(Image);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// The images of an ImageCollection with an optional key per image.
    /// </summary>
    public class Images : List<Image>
    {
        private readonly Dictionary<int, string> mKeys = new Dictionary<int, string>();

        public void SetKeyName(int Index, string Name)
        {
            mKeys[Index] = Name;
        }

        public Image this[string Key]
        {
            get
            {
                foreach (KeyValuePair<int, string> KeyTemp in mKeys)
                {
                    if (KeyTemp.Value == Key && KeyTemp.Key < Count)
                    {
                        return this[KeyTemp.Key];
                    }
                }
                return null;
            }
        }
    }

    [Serializable]
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer(IEnumerable<Image> Images)
        {
            this.Images = new List<Image>(Images);
        }

        public List<Image> Images { get; private set; }
    }

    public class SharedImageCollection : Component
    {
        public SharedImageCollection()
        {
            // Each instance gets its own new ImageCollection in this stub, while in DevExpress the
            // instances of a SharedImageCollection class share one image source that is loaded
            // once.
            ImageSource = new ImageCollection();
        }

        public SharedImageCollection(IContainer Container) : this()
        {
            if (Container != null)
            {
                Container.Add(this);
            }
        }

        public ImageCollection ImageSource { get; set; }
    }
}
