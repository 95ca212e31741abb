/*
 * A dialog converts the file whose path is set in FileIn and writes the result next to it. On the
 * first activation, Init reads the file's extension and fills the list with the other formats of
 * its family: image formats for an image, or htm for txt. An unsupported extension shows an error
 * and exits. OK or a double-click on the list runs Convert. Convert builds the output path from
 * the source folder, base name and selected item, and asks before overwriting. It then converts an
 * image through GraphicsConvertor, or wraps text from TextConvertor.Txt2Html in an html/body
 * skeleton, and the application exits afterwards. FileIn must be set before the form is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Bricks;
using Bricks.Windows.Forms;

namespace FileTypeConvertor
{
	public class FormMain : Form
	{
		// Strings.
		string[] supportedGraphicsExtensions =
			new string[] 
			{ 	"bmp", 
				"emf", 
				"gif", 
				"ico", 
				"jpg", 
				"jpeg", 
				"png", 
				"tif", 
				"tiff", 
				"wmf"
			};
		string[] supportedDocumentExtensions =
			new string[] { "txt" };
		// Public variables.
		public string FileIn;

		// Windows controls.
		private Button buttonOK;
		private Button buttonCancel;
		private GroupBox groupBox1;
		private Label label2;
		private Label label1;
		private ListBox listBoxTypes;
		private TextBox textBoxFile;

		private Container components = null;

		public FormMain()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			this.groupBox1 = new GroupBox();
			this.textBoxFile = new TextBox();
			this.listBoxTypes = new ListBox();
			this.label2 = new Label();
			this.label1 = new Label();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();

			this.buttonOK.Location = new Point(248, 232);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new EventHandler(buttonOK_Click);

			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(328, 232);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new EventHandler(buttonCancel_Click);

			this.groupBox1.Controls.Add(this.textBoxFile);
			this.groupBox1.Controls.Add(this.listBoxTypes);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(395, 216);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;

			this.textBoxFile.Location = new Point(80, 24);
			this.textBoxFile.Name = "textBoxFile";
			this.textBoxFile.ReadOnly = true;
			this.textBoxFile.Size = new Size(304, 20);
			this.textBoxFile.TabIndex = 8;
			this.textBoxFile.Text = "";

			this.listBoxTypes.Location = new Point(80, 48);
			this.listBoxTypes.Name = "listBoxTypes";
			this.listBoxTypes.Size = new Size(304, 160);
			this.listBoxTypes.TabIndex = 7;
			this.listBoxTypes.DoubleClick += new EventHandler(listBoxTypes_DoubleClick);

			this.label2.Location = new Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new Size(72, 23);
			this.label2.TabIndex = 4;
			this.label2.Text = "Convert to:";

			this.label1.Location = new Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new Size(72, 23);
			this.label1.TabIndex = 3;
			this.label1.Text = "File:";

			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new Size(408, 262);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormMain";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Tool Bucket: File Type Convertor";
			this.Activated += new EventHandler(FormMain_Activated);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void AddFileType(string extension, string text, 
			string fileExt)
		{
			// Only an exact match is skipped, so a jpg source gets seven entries while a jpeg or
			// tiff source keeps all eight.
			if (extension != fileExt)
			{
				BoxItem bx = new BoxItem();
				bx.Id = extension;
				bx.Name = text;
				listBoxTypes.Items.Add(bx);
			}
		}

		/// <summary>
		/// Runs on the first activation; the list is cleared first to avoid adding the same types
		/// twice.
		/// </summary>
		private void Init()
		{
			Cursor = Cursors.WaitCursor;
			listBoxTypes.Items.Clear();
			textBoxFile.Text = FileIn;
			// TrimStart drops the leading dot, so "photo.JPG" gives "jpg"; a path with no
			// extension gives an empty string, which is unsupported.
			string extension = Path.GetExtension(FileIn).TrimStart('.').ToLower();
			if (ArrayContain(supportedGraphicsExtensions, extension))
			{
				AddFileType("bmp", "bmp", extension);
				AddFileType("emf", "emf", extension);
				AddFileType("gif", "gif", extension);
				AddFileType("ico", "ico", extension);
				AddFileType("jpg", "jpg", extension);
				AddFileType("png", "png", extension);
				AddFileType("tif", "tif", extension);
				AddFileType("wmf", "wmf", extension);
			}
			else if (ArrayContain(supportedDocumentExtensions, 
				extension))
			{
				AddFileType("htm", "htm", extension);
			}
			else
			{
				MessageBox.Show("Unsupported extension", "Error", 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				Application.Exit();
			}

			// Preselecting the first entry gives Convert a SelectedItem even when OK is pressed at
			// once.
			if (listBoxTypes.Items.Count > 0)
			{
				listBoxTypes.SelectedIndex = 0;
			}
			Cursor = Cursors.Default;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			Convert();
			Application.Exit();
		}

		private void Convert()
		{
			try
			{
				// File exists.
				bool fileExists = true;
				// A missing source only clears fileExists, so the output path is still built but
				// nothing is written.
				if (File.Exists(FileIn) == false)
				{
					string text = "The file \"" + FileIn + "\" does not exist.";
					MessageBox.Show(text, "Information", MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					fileExists = false;
				}
				// Target file.
				string fileCur = textBoxFile.Text;
				string fileBare = Path.GetFileNameWithoutExtension(fileCur);
				// For example, C:\pics\photo.jpg with an item that reads "png" gives photo.png,
				// which is then placed in C:\pics.
				string fileOut = fileBare + "." + listBoxTypes.SelectedItem.ToString();
				fileOut = Path.Combine(Path.GetDirectoryName(fileCur), fileOut);
				// The question is asked only for an existing source, and answering No reuses
				// fileExists to skip the conversion.
				if (fileExists && File.Exists(fileOut))
				{
					string text = "The file \"" + fileOut + 
						"\" already exists. Do you want to overwrite it?";
					DialogResult result = MessageBox.Show(text, "Question", 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (result == DialogResult.No)
					{
						fileExists = false;
					}
				}
				// Convert.
				if (fileExists)
				{
					Cursor = Cursors.WaitCursor;
					// The family is chosen by the source's extension, the same way Init chose the
					// list entries.
					string extension = Path.GetExtension(FileIn).Substring(1).ToLower();
					if (ArrayContain(supportedGraphicsExtensions, extension))
					{
						GraphicsConvertor.Convert(fileCur, fileOut);
					}
					else if (ArrayContain(
						supportedDocumentExtensions, extension))
					{
						// The whole text is read into memory, and the converted result is written
						// on one line inside the body.
						StreamReader sr = new StreamReader(fileCur);
						string html = sr.ReadToEnd();
						sr.Close();
						html = TextConvertor.Txt2Html(html);
						StreamWriter sw = new StreamWriter(fileOut);
						sw.WriteLine("<html>");
						sw.WriteLine("\t<body>");
						sw.WriteLine("\t\t" + html);
						sw.WriteLine("\t</body>");
						sw.WriteLine("</html>");
						sw.Close();
					}
				}
			}
			catch (Exception exc)
			{
				Cursor = Cursors.Default;
				string txt = "An error occured while trying to convert the file.\n\n" +
					"Message: " + exc.ToString();
				MessageBox.Show(txt, "Error", MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			finally
			{
				// Exiting here covers success, a declined overwrite, a missing file and an error
				// alike.
				Cursor = Cursors.Default;
				Application.Exit();
			}
		}

		/// <summary>
		/// Scans every entry with case-sensitive equality, so callers lowercase the extension
		/// first; an empty array gives false.
		/// </summary>
		private bool ArrayContain(string[] array, string text)
		{
			bool ret = false;
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] == text)
				{
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// Adds each entry in order except those equal to exclude.
		/// </summary>
		private void AddItems(string[] items, string exclude)
		{
			for (int i = 0; i < items.Length; i++)
			{
				if (items[i] != exclude)
				{
					listBoxTypes.Items.Add(items[i]);
				}
			}
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		private void listBoxTypes_DoubleClick(object sender, EventArgs e)
		{
			Convert();
			Application.Exit();
		}

		private void FormMain_Activated(object sender, EventArgs e)
		{
			// Only the first activation fills the list, so a later one keeps the chosen type.
			Activated -= new EventHandler(FormMain_Activated);
			Init();
		}
	}
}
