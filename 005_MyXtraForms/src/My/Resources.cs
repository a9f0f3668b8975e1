using System.Drawing;

namespace MyXtraForms.My.Resources
{
	/// <summary>
	/// The images the forms show. The original art is not available, so each is a blank image.
	/// </summary>
	internal static class Resources
	{
		internal static Bitmap Collate
		{
			get { return new Bitmap(32, 32); }
		}

		internal static Bitmap NoCollation
		{
			get { return new Bitmap(32, 32); }
		}
	}
}
