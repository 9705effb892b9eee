namespace SyriTra
{
	/// <summary>
	/// Saved modules; the name is part of the storage keys ("Module-Level-1").
	/// </summary>
	public enum ModuleType
	{
		Account,
		Level,
	}
}
