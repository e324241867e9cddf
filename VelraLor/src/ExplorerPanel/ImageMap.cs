namespace ExplorerPanel
{
	using System.Drawing;
	using System.Resources;

	/// <summary>
	/// Background pictures of the explorer header bar: a left part and a tile repeated to the
	/// right, one pair for the shown and one for the hidden explorer.
	/// </summary>
	public class ImageMap
	{
		private ResourceManager resources = new ResourceManager(typeof(ImageMap));

		public Image BackGroundLeft(bool explorerVisible)
		{
			return (Image)resources.GetObject(explorerVisible ? "BackGroundLeft.Visible" : "BackGroundLeft.Hidden");
		}

		public Image BackGroundTile(bool explorerVisible)
		{
			return (Image)resources.GetObject(explorerVisible ? "BackGroundTile.Visible" : "BackGroundTile.Hidden");
		}
	}
}
