using System;
using System.Drawing;
using System.IO;
using Bricks;
using Bricks.Config;

namespace BricksExample
{
	/// <summary>
	/// Shows a caller of Bricks: an .ini file is turned into XML, any other file is searched for icons.
	/// </summary>
	public class Program
	{
		static void Main(string[] args)
		{
			foreach (string file in args)
			{
				if (Path.GetExtension(file).ToLower() == ".ini")
				{
					string xml = Path.ChangeExtension(file, ".xml");
					Ini2Xml.Convert(file, xml);
					Console.WriteLine(File.ReadAllText(xml));
				}
				else
				{
					Icon[] icons = IconHandler.IconsFromFile(file, IconSize.Large);
					Console.WriteLine(file + ": " + icons.Length + " icon(s)");
					foreach (Icon icon in icons)
						Console.WriteLine("  " + icon.Width + "x" + icon.Height);
				}
			}
		}
	}
}
