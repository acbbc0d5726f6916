// A stand-in for XNA's ContentManager: Load reads the asset's file under RootDirectory (any
// extension), an image for a Texture2D or a font description for a SpriteFont.
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content
{
	public class ContentManager
	{
		public string RootDirectory { get; set; } = "";

		/// <summary>
		/// A font description is XML naming the font in a FontName element and its size in a Size
		/// element.
		/// </summary>
		public T Load<T>(string assetName)
		{
			string path = Path.Combine(RootDirectory, assetName);
			string file = Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(path)), Path.GetFileName(path) + ".*")[0];
			if (typeof(T) == typeof(SpriteFont))
			{
				XElement font = XDocument.Load(file).Root;
				return (T)(object)new SpriteFont(new Font(font.Element("FontName").Value, float.Parse(font.Element("Size").Value, CultureInfo.InvariantCulture)));
			}
			using (FileStream stream = File.OpenRead(file))
				return (T)(object)Texture2D.FromStream(null, stream);
		}
	}
}
