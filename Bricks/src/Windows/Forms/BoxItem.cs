namespace Bricks.Windows.Forms
{
	/// <summary>
	/// A list box entry: shows and gives back its Id, and carries a Name beside it.
	/// </summary>
	public class BoxItem
	{
		public string Id;
		public string Name;

		public override string ToString()
		{
			return Id;
		}
	}
}
