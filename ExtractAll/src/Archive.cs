/*
 * Pairs an archive's source path with the directory it extracts to.
 */
using System.Windows.Forms;

namespace ExtractAll
{
	public struct Archive
	{
		public string Source;
		public string Destination;
	}
}
