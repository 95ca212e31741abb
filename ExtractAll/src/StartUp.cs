/*
 * Runs the main form with the first argument as its directory, or an empty string when none is
 * given, and shows an error dialog instead if that directory does not exist.
 */
using System;
using System.Windows.Forms;

namespace ExtractAll
{
	public class StartUp
	{
		/// <summary>
		/// THe main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.DoEvents();

			if (args.Length > 0)
			{
				if (System.IO.Directory.Exists(args[0]) == false)
				{
					MessageBox.Show("Invalid directory.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				Application.Run(new formMain(args[0]));
			}
			else
			{
				Application.Run(new formMain(""));
			}
		}
	}
}
