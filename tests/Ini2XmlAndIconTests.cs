/*
 * Tests INI-to-XML conversion and icon loading. Sections loads the converted XML and returns its
 * /configuration/section nodes. Ico writes a 48×48 icon filled with one colour, which the icon
 * facts read back at the large and small sizes. The registry fact maps a test extension to that
 * icon and removes its keys again in a finally block.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Xml;
using Bricks;
using Bricks.Config;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
	public class Ini2XmlAndIconTests : TempFolder
	{
		static XmlNodeList Sections(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(xml);
			return doc.SelectNodes("/configuration/section");
		}

		[Fact]
		public void Ini2Xml_ConvertsSectionsAndSettings()
		{
			string ini = Write("app.ini", "; settings\n[Main]\nname=A & <B>\ncount=2\n\n[Other]\nkey=value\n");
			string named = Path.Combine(dir, "named.xml");
			// With one argument, Convert writes app.xml next to the INI file, and that file must
			// match the one written under an explicit name.
			Assert.True(Ini2Xml.Convert(ini));
			Assert.True(Ini2Xml.Convert(ini, named));
			Assert.Equal(File.ReadAllText(named), File.ReadAllText(Path.Combine(dir, "app.xml")));
			XmlNodeList sections = Sections(named);
			Assert.Equal(2, sections.Count);
			Assert.Equal("Main", sections[0].Attributes["name"].Value);
			Assert.Equal("Other", sections[1].Attributes["name"].Value);
			XmlNodeList settings = sections[0].SelectNodes("setting");
			Assert.Equal(2, settings.Count);
			Assert.Equal("name", settings[0].Attributes["name"].Value);
			// "&" and "<" must come back unchanged through the XML attribute; settings keep their
			// order in the file.
			Assert.Equal("A & <B>", settings[0].Attributes["value"].Value);
			Assert.Equal("2", settings[1].Attributes["value"].Value);
			Assert.Equal("value", sections[1].SelectSingleNode("setting[@name='key']").Attributes["value"].Value);
		}

		[Fact]
		public void Ini2Xml_GrowsBufferForManySections()
		{
			StringBuilder ini = new StringBuilder();
			// Sixty sections named Section00 to Section59, so the count and the last name and
			// value show that none were lost.
			for (int i = 0; i < 60; i++)
				ini.Append("[Section" + i.ToString("00") + "]\nk=" + i + "\n");
			string xml = Path.Combine(dir, "many.xml");
			Ini2Xml.Convert(Write("many.ini", ini.ToString()), xml);
			XmlNodeList sections = Sections(xml);
			Assert.Equal(60, sections.Count);
			Assert.Equal("Section59", sections[59].Attributes["name"].Value);
			Assert.Equal("59", sections[59].SelectSingleNode("setting").Attributes["value"].Value);
		}

		/// <summary>
		/// Opaque, so the pixel read back from the icon can be compared to it directly.
		/// </summary>
		static readonly Color Red = Color.FromArgb(255, 200, 30, 60);

		string Ico()
		{
			string path = Path.Combine(dir, "red.ico");
			using (Bitmap bitmap = new Bitmap(48, 48))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
					graphics.Clear(Red);
				using (FileStream stream = File.Create(path))
					Icon.FromHandle(bitmap.GetHicon()).Save(stream);
			}
			return path;
		}

		[Fact]
		public void IconsFromFile_OneInAnIconNoneInText()
		{
			// The file holds one 48×48 image; Large must give exactly one icon at 32×32 whose
			// centre pixel has the fill colour.
			Icon[] icons = IconHandler.IconsFromFile(Ico(), IconSize.Large);
			Assert.Single(icons);
			Assert.Equal(new Size(32, 32), icons[0].Size);
			Assert.Equal(Red, icons[0].ToBitmap().GetPixel(16, 16));
			// A file with no icons gives an empty array.
			Assert.Empty(IconHandler.IconsFromFile(Write("a.txt", "text"), IconSize.Large));
		}

		[Fact]
		public void IconFromFile_SmallAndPastTheEnd()
		{
			string ico = Ico();
			Assert.Equal(new Size(16, 16), IconHandler.IconFromFile(ico, IconSize.Small, 0).Size);
			// Small gives 16×16, and index 1, past the only icon, gives null.
			Assert.Null(IconHandler.IconFromFile(ico, IconSize.Large, 1));
		}

		[Fact]
		public void IconFromExtention_FollowsTheRegistry()
		{
			string ico = Ico();
			RegistryKey root = Registry.ClassesRoot;
			try
			{
				// The extension key's default value names a class, and that class's DefaultIcon
				// holds "path,index".
				root.CreateSubKey(".brickstest").SetValue("", "BricksTest.File");
				RegistryKey icon = root.CreateSubKey("BricksTest.File\\DefaultIcon");
				icon.SetValue("", ico + ",0");
				// The extension is found with or without its leading dot.
				Assert.Equal(new Size(32, 32), IconHandler.IconFromExtention("brickstest", IconSize.Large).Size);
				// A path with no ",index" part must work too.
				icon.SetValue("", ico);
				Assert.Equal(new Size(16, 16), IconHandler.IconFromExtention(".brickstest", IconSize.Small).Size);
			}
			finally
			{
				// The keys are deleted even if an assert above fails, so no test extension stays
				// registered.
				root.DeleteSubKeyTree(".brickstest");
				root.DeleteSubKeyTree("BricksTest.File");
			}
			// Once the keys are gone, the extension has no icon and null is returned.
			Assert.Null(IconHandler.IconFromExtention(".brickstest", IconSize.Large));
		}
	}
}
