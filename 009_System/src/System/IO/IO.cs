using System.Reflection;

namespace System.IO
{
	public static class IO
	{
		/// <summary>
		/// The version of the program's scripts assembly, e.g. "1.0.0.0".
		/// </summary>
		public static string getDllVersion() {
			return typeof(IO).Assembly.GetName().Version.ToString();
		}
	}
}
