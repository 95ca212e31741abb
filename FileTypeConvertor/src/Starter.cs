/*
 * Opens the converter dialog only when given exactly one path argument, otherwise it shows an
 * error.
 */
using System;
using System.Windows.Forms;

namespace FileTypeConvertor
{
	public class Starter
	{
[STAThread]
static void Main(string[] args)
{
	if (args.Length == 1)
	{
		FormMain formMain = new FormMain();
		formMain.FileIn = args[0];
		Application.Run(formMain);
	}
	else
	{
		MessageBox.Show("Invalid arguments.", "Error", 
			MessageBoxButtons.OK, MessageBoxIcon.Error);
	}
}

	}
}
