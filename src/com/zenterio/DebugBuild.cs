using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace com.zenterio
{
	/// <summary>
	/// Whether the program's scripts run as a debug build: the assembly was compiled without
	/// optimisation, with JIT tracking on.
	/// </summary>
	public static class DebugBuild
	{
		public static bool isDebugBuild {
			get {
				var debuggable = typeof(DebugBuild).Assembly.GetCustomAttributes(typeof(DebuggableAttribute), false).Cast<DebuggableAttribute>().FirstOrDefault();
				return debuggable != null && debuggable.IsJITTrackingEnabled;
			}
		}

		/// <summary>
		/// Throws when the assembly's file is older than maxAgeInMinutes, i.e. the code that runs is
		/// not the code just built.
		/// </summary>
		public static void checkThatDllWasJustBuilt(Assembly assembly, int maxAgeInMinutes) {
			var age = DateTime.Now - File.GetLastWriteTime(assembly.Location);
			if(age.TotalMinutes > maxAgeInMinutes) {
				throw new Exception(assembly.GetName().Name + " was built " + (int)age.TotalMinutes + " minutes ago, not just now");
			}
		}
	}
}
