using LitJson;

namespace SyriTra
{
	public static class JsonDataExtension
	{
		/// <summary>
		/// The number held by the JSON value, as an int.
		/// </summary>
		public static int GetInt(this JsonData data)
		{
			return data.IsLong ? (int)(long)data : (int)data;
		}
	}
}
