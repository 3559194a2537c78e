/*
 * Extension methods on MethodBase: a debug-only log call with an empty body, and a "Type.Method"
 * name formatter.
 */
using System.Reflection;
using System.Diagnostics;
using System.Net.Mime;
using System.Windows.Forms;

public static class LogMethodEntered {
	[Conditional("DEBUG")]
	public static void log(this MethodBase self, params object[] args) {

	}
    public static string NameV2(this MethodBase self) {
        return self.DeclaringType.Name + "." + self.Name;
    }
}
