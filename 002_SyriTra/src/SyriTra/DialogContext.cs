namespace SyriTra
{
	/// <summary>
	/// Hands out the tags that pair a shown dialog with its hide.
	/// </summary>
	public class DialogContext : ModuleContext
	{
		int _lastTag;

		public int GetNewTag()
		{
			return ++_lastTag;
		}
	}
}
