/*
 * Tests for ExtractAll: helpers build small zip, tar, tar.gz and bare gzip files with SharpZipLib
 * in the temporary folder, and the facts unpack them through Unpacker. Other facts check the
 * ExistingFile event that decides on overwriting, the skipping of entries that point outside the
 * target, the button texts and states of Wizard for each step type, and a full run of formMain
 * driven through its private controls, which Field reaches by reflection.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ExtractAll;
using ExtractAll.Unpacker_;
using ExtractAll.Wizard_;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tests
{
	public class ExtractAllTests : TempFolder
	{
		/// <summary>
		/// One entry of ASCII text; the using block finishes the archive and closes the file before
		/// the path is returned.
		/// </summary>
		string Zip(string name, string entry, string text)
		{
			string path = Path.Combine(dir, name);
			using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
			{
				byte[] data = Encoding.ASCII.GetBytes(text);
				zip.PutNextEntry(new ZipEntry(entry));
				zip.Write(data, 0, data.Length);
			}
			return path;
		}

		/// <summary>
		/// A name ending in ".gz" wraps the file stream in gzip, so the same helper makes both .tar
		/// and .tar.gz.
		/// </summary>
		string Tar(string name, string entry, string text)
		{
			string path = Path.Combine(dir, name);
			Stream stream = File.Create(path);
			if (name.EndsWith(".gz"))
				stream = new GZipOutputStream(stream);
			using (TarOutputStream tar = new TarOutputStream(stream, Encoding.ASCII))
			{
				byte[] data = Encoding.ASCII.GetBytes(text);
				TarEntry tarEntry = TarEntry.CreateTarEntry(entry);
				// The size must be set before PutNextEntry, which writes the header that holds it.
				tarEntry.Size = data.Length;
				tar.PutNextEntry(tarEntry);
				tar.Write(data, 0, data.Length);
				tar.CloseEntry();
			}
			return path;
		}

		/// <summary>
		/// Bare gzip holds no entry name.
		/// </summary>
		string Gz(string name, string text)
		{
			string path = Path.Combine(dir, name);
			using (GZipOutputStream gz = new GZipOutputStream(File.Create(path)))
			{
				byte[] data = Encoding.ASCII.GetBytes(text);
				gz.Write(data, 0, data.Length);
			}
			return path;
		}

		// Where formMain sends an archive: a folder named after it without its last extension.
		string Target(string archive)
		{
			return Path.Combine(dir, Path.GetFileNameWithoutExtension(archive));
		}

		[Fact]
		public void Unpack_ExtractsZipTarAndTarGz()
		{
			Unpacker unpacker = new Unpacker();
			string zip = Zip("z.zip", "sub/a.txt", "zip");
			string tar = Tar("t.tar", "b.txt", "tar");
			string tgz = Tar("g.tar.gz", "c.txt", "tgz");
			unpacker.Unpack(zip, Target(zip));
			unpacker.Unpack(tar, Target(tar));
			unpacker.Unpack(tgz, Target(tgz));
			// The zip entry's "sub/" folder is created under the target.
			Assert.Equal("zip", File.ReadAllText(Path.Combine(dir, "z", "sub", "a.txt")));
			Assert.Equal("tar", File.ReadAllText(Path.Combine(dir, "t", "b.txt")));
			Assert.Equal("tgz", File.ReadAllText(Path.Combine(dir, "g", "c.txt")));
		}

		[Fact]
		public void ExistingFile_DecidesOverwrite()
		{
			string zip = Zip("z.zip", "a.txt", "new");
			string gz = Gz("n.txt.gz", "new");
			string existing = Write("n.txt", "old");
			Directory.CreateDirectory(Target(zip));
			File.WriteAllText(Path.Combine(Target(zip), "a.txt"), "old");
			Unpacker unpacker = new Unpacker();
			string asked = null;

			// No handler keeps the file.
			unpacker.Unpack(zip, Target(zip));
			Assert.Equal("old", File.ReadAllText(Path.Combine(Target(zip), "a.txt")));

			bool answer = false;
			// The handler reads the captured answer each time it runs, so changing answer later
			// changes its decision; asked records the full path it was offered.
			unpacker.ExistingFile += delegate(object sender, ExistingFileEventArgs e) { asked = e.FileName; e.Overwrite = answer; };
			unpacker.Unpack(gz, Target(gz));
			Assert.Equal(existing, asked);
			Assert.Equal("old", File.ReadAllText(existing));

			// Now the handler allows overwriting, and both the zip entry and the gz output are
			// replaced.
			answer = true;
			unpacker.Unpack(zip, Target(zip));
			unpacker.Unpack(gz, Target(gz));
			Assert.Equal("new", File.ReadAllText(Path.Combine(Target(zip), "a.txt")));
			Assert.Equal("new", File.ReadAllText(existing));
		}

		[Fact]
		public void Unpack_SkipsEntryOutsideDestination()
		{
			// From dir/z, "../outside.txt" would land in dir itself, and from dir/t,
			// "../../far.txt" would land in dir's parent; the asserts below expect neither file to
			// exist.
			string zip = Zip("z.zip", "../outside.txt", "bad");
			string tar = Tar("t.tar", "../../far.txt", "bad");
			Unpacker unpacker = new Unpacker();
			unpacker.Unpack(zip, Target(zip));
			unpacker.Unpack(tar, Target(tar));
			Assert.False(File.Exists(Path.Combine(dir, "outside.txt")));
			Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(dir), "far.txt")));
		}

		[Fact]
		public void Wizard_ButtonsFollowStepTypes()
		{
			Label title = new Label(), text = new Label();
			Button back = new Button(), next = new Button();
			Wizard wizard = new Wizard(title, text, back, next);
			// One step of each type, in this order, so index i of the arrays below holds what step
			// i should show.
			WizardStepTypes[] types = { WizardStepTypes.First, WizardStepTypes.Standard, WizardStepTypes.Start, WizardStepTypes.NoAction, WizardStepTypes.Finish };
			foreach (WizardStepTypes type in types)
			{
				WizardStep step = new WizardStep();
				step.Title = type.ToString();
				step.Type = type;
				wizard.Steps.Add(step);
			}
			string[] nextTexts = { "&Next >", "&Next >", "&Start", "&Next >", "&Finish" };
			// Back is off on First, NoAction and Finish, and Next is off only on NoAction.
			bool[] backEnabled = { false, true, true, false, false };
			bool[] nextEnabled = { true, true, true, false, true };
			for (int i = 0; i < types.Length; i++)
			{
				// Each NextStep moves one step on, and the first call lands on step 0.
				wizard.NextStep();
				Assert.Equal(i, wizard.ActiveStep);
				Assert.Equal(types[i].ToString(), title.Text);
				// The Back button's text is the same on every step.
				Assert.Equal("< &Back", back.Text);
				Assert.Equal(nextTexts[i], next.Text);
				Assert.Equal(backEnabled[i], back.Enabled);
				Assert.Equal(nextEnabled[i], next.Enabled);
			}
			// From step 2 (Start), PreviousStep goes back to the Standard step, which shows "&Next
			// >" and has Back enabled.
			wizard.ActiveStep = 2;
			wizard.PreviousStep();
			Assert.Equal("&Next >", next.Text);
			Assert.True(back.Enabled);
		}

		[Fact]
		public void Start_OpensAtSourceWithoutFolder()
		{
			// An empty folder argument leaves the wizard on step 0 with the source panel showing.
			using (formMain form = new formMain(""))
			{
				form.Show();
				Assert.Equal(0, Field<Wizard>(form, "wizMain").ActiveStep);
				Assert.True(Field<Panel>(form, "panelSource").Visible);
			}
		}

		[Fact]
		public void Wizard_ListsExtractsAndRestarts()
		{
			Zip("a.zip", "a.txt", "a");
			// Upper-case "B.TAR" checks that extensions are matched regardless of case; d.txt is
			// no archive and must not be listed.
			Tar("B.TAR", "b.txt", "b");
			Gz("c.txt.gz", "c");
			Zip("skipped.zip", "s.txt", "s");
			Write("d.txt", "not an archive");
			using (formMain form = new formMain(dir))
			{
				form.Show();
				Wizard wizard = Field<Wizard>(form, "wizMain");
				ListView list = Field<ListView>(form, "listViewArchives");
				// Given a folder, the form opens on step 1 with all four archives listed and
				// checked.
				Assert.Equal(1, wizard.ActiveStep);
				Assert.Equal(4, list.Items.Count);
				Assert.Equal(4, list.CheckedItems.Count);
				Field<Button>(form, "buttonDeselectAll").PerformClick();
				Assert.Empty(list.CheckedItems);
				Field<Button>(form, "buttonSelectAll").PerformClick();
				Assert.Equal(4, list.CheckedItems.Count);
				foreach (ListViewItem item in list.Items)
					item.Checked = item.Text != "skipped.zip";

				Button next = Field<Button>(form, "buttonNext");
				next.PerformClick();
				Assert.Equal(2, wizard.ActiveStep);
				next.PerformClick();
				// The second Next goes from step 2 to step 4, and the checked archives have been
				// extracted by then.
				Assert.Equal(4, wizard.ActiveStep);
				Assert.Equal("a", File.ReadAllText(Path.Combine(dir, "a", "a.txt")));
				Assert.Equal("b", File.ReadAllText(Path.Combine(dir, "B", "b.txt")));
				// The gz file is written out as c.txt next to itself, not into a folder.
				Assert.Equal("c", File.ReadAllText(Path.Combine(dir, "c.txt")));
				Assert.False(Directory.Exists(Path.Combine(dir, "skipped")));

				// Choosing restart makes Next return to step 0 and show the source panel again.
				Field<RadioButton>(form, "radioButtonRestart").Checked = true;
				next.PerformClick();
				Assert.Equal(0, wizard.ActiveStep);
				Assert.True(Field<Panel>(form, "panelSource").Visible);
			}
		}
	}
}
