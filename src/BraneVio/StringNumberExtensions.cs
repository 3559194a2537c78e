// Own code of the program, written from its caller (CreateNewProjectUI): reads a typed number.
namespace BraneVio {
	public static class StringNumberExtensions {
		public static long ToLongOrDefault(this string self, long defaultValue) {
			return long.TryParse(self, out var parsed) ? parsed : defaultValue;
		}
	}
}
