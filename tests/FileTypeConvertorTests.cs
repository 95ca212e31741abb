/*
 * Drives the FileTypeConvertor FormMain without showing it: a test sets FileIn, calls the
 * protected OnActivated to fill the list of target types, then calls buttonOK_Click to convert. It
 * covers PNG to GIF, text to HTML, and a file without an extension.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Bricks.Windows.Forms;
using FileTypeConvertor;
using Xunit;

namespace Tests
{
	public class FileTypeConvertorTests : TempFolder
	{
		FormMain Open(string file)
		{
			FormMain form = new FormMain();
			form.FileIn = file;
			// The form is never shown, so activation is raised by reflection.
			Call(form, "OnActivated", EventArgs.Empty);
			return form;
		}

		[Fact]
		public void Png_ListsOtherTypesAndConvertsToGif()
		{
			string png = Path.Combine(dir, "pic.png");
			using (Bitmap bitmap = new Bitmap(20, 10))
				bitmap.Save(png, ImageFormat.Png);
			using (FormMain form = Open(png))
			{
				ListBox types = Field<ListBox>(form, "listBoxTypes");
				string[] listed = new string[types.Items.Count];
				for (int i = 0; i < listed.Length; i++)
					listed[i] = types.Items[i].ToString();
				// The source's own type, png, is not offered, and the list is in alphabetical
				// order; each item is a BoxItem, which shows its Id.
				Assert.Equal("bmp emf gif ico jpg tif wmf", string.Join(" ", listed));
				Assert.Equal("gif", ((BoxItem)types.Items[2]).Name);
				types.SelectedIndex = 2;
				// Coming back to the window keeps the chosen type.
				Call(form, "OnActivated", EventArgs.Empty);
				Call(form, "buttonOK_Click", null, EventArgs.Empty);
			}
			using (Image gif = Image.FromFile(Path.Combine(dir, "pic.gif")))
			{
				Assert.Equal(ImageFormat.Gif.Guid, gif.RawFormat.Guid);
				Assert.Equal(new Size(20, 10), gif.Size);
			}
		}

		[Fact]
		public void Txt_OkWritesEscapedHtml()
		{
			string txt = Write("notes.txt", "a < b & \"c\"\n");
			using (FormMain form = Open(txt))
			{
				// For a text file, htm is selected at once.
				Assert.Equal("htm", Field<ListBox>(form, "listBoxTypes").SelectedItem.ToString());
				Call(form, "buttonOK_Click", null, EventArgs.Empty);
			}
			Assert.Equal("<html>\n\t<body>\n\t\ta &lt; b &amp; &quot;c&quot;<br>\n\n\t</body>\n</html>\n",
				File.ReadAllText(Path.Combine(dir, "notes.htm")).Replace("\r\n", "\n"));
		}

		[Fact]
		public void NoExtension_ShowsUnsupported()
		{
			// A thread of its own, so that no Application.Exit of another test ends the message
			// box at once; a timer in its modal loop closes it.
			string caption = null;
			int listed = -1;
			Exception error = null;
			string file = Write("README", "text");
			Thread thread = new Thread(delegate()
			{
				Timer timer = new Timer();
				timer.Interval = 200;
				timer.Tick += delegate
				{
					// Every 200 ms the timer treats any open form other than FormMain as the
					// message box, records its caption and closes it.
					foreach (Form open in Application.OpenForms)
					{
						if (!(open is FormMain))
						{
							caption = open.Text;
							open.Close();
							timer.Stop();
							return;
						}
					}
				};
				timer.Start();
				try
				{
					using (FormMain form = Open(file))
						listed = Field<ListBox>(form, "listBoxTypes").Items.Count;
				}
				catch (Exception e)
				{
					error = e;
				}
			});
			thread.Start();
			thread.Join();
			// error brings any exception out of the thread, so it fails the test here.
			Assert.Null(error);
			Assert.Equal("Error", caption);
			// With no extension, no target types are listed.
			Assert.Equal(0, listed);
		}
	}
}
