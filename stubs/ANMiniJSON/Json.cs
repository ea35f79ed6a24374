// Replacement for the plug-in's JSON writer: hands on to System.Text.Json.
namespace ANMiniJSON
{
	public static class Json
	{
		public static string Serialize(object obj)
		{
			return System.Text.Json.JsonSerializer.Serialize(obj);
		}
	}
}
