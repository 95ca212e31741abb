namespace Bricks.Windows.Forms
{
	using System.Windows.Forms;

	/// <summary>
	/// Lets the user pick a folder; FolderPath is "" when the dialog is cancelled.
	/// </summary>
	public class ShellFolderBrowser
	{
		public string Title="";

		private string folderPath="";
		public string FolderPath
		{
			get { return folderPath; }
		}

		public DialogResult ShowDialog()
		{
			FolderBrowserDialog dialog=new FolderBrowserDialog();
			dialog.Description=Title;
			DialogResult result=dialog.ShowDialog();
			folderPath=(result==DialogResult.OK) ? dialog.SelectedPath : "";
			dialog.Dispose();
			return result;
		}
	}
}
