using System;
using System.Drawing;
using System.IO;

namespace RenbeTra.Automation.Helper
{
	/// <summary>
	/// Finds the files and images shipped beside the program.
	/// </summary>
	public class WinFormsUtility
	{
		private const string IMAGE_FOLDER = "Images";
		private const string IMAGE_EXTENSION = ".png";

		/// <summary>
		/// The path of a file in the program's folder.
		/// </summary>
		public static string FullPath(string file)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
		}

		/// <summary>
		/// The named image from the Images folder (".png" when the name has no extension), or null
		/// when there is no such image.
		/// </summary>
		public static Image GetImage(string name)
		{
			if (name == null || name.Length == 0)
				return null;
			if (!Path.HasExtension(name))
				name += IMAGE_EXTENSION;
			string path = FullPath(Path.Combine(IMAGE_FOLDER, name));
			if (!File.Exists(path))
				return null;
			// A copy, so the file is not kept locked.
			using (Image image = Image.FromFile(path))
				return new Bitmap(image);
		}
	}
}
