using System.Drawing;

namespace CRM_Solution_Manager_Common
{
    /// <summary>
    /// An image the sitemap editor offers as an icon, with the path a sitemap names it by (a CRM relative URL,
    /// "$webresource:" and a web resource name, or a file under the program's _imgs folder).
    /// </summary>
    public class ImageInfo
    {
        public ImageInfo(string ImagePath, Image Image)
        {
            this.ImagePath = ImagePath;
            this.Image = Image;
        }

        public string ImagePath { get; private set; }

        public Image Image { get; private set; }
    }
}
