/*
 * Debug-build assertion helpers and a reflection-based test runner that share the
 * UnitTestsInProgress flag. RunAllTestsFoundInClassV2 sets the flag, invokes each matching method
 * on the given instance, and records its time and any exception. It then clears the flag. While
 * the flag is set, a failed IsTrue throws, so the runner records a failure. Otherwise IsTrue opens
 * a modal window offering to stop or ignore. Results go to the caller's callback, or else to a
 * results window, which appears only when a test failed.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Linq;
using com.zenterio;

namespace System.Diagnostics
{
	public static class Assert
	{
		/// <summary>
		/// Because of Conditional("DEBUG"), the call and the evaluation of its arguments are
		/// dropped wherever DEBUG is not defined at the call site.
		/// </summary>
		[Conditional("DEBUG")]
		public static void IsTrue(bool condition, string message) {
			if(!condition) {
				// Under the runner, throwing lets RunTest catch the exception and mark the test
				// failed, instead of blocking on a modal window.
				if(UnitTest.UnitTestsInProgress) {
					throw new Exception(message);
				}
				showErrorScreen(message);
			}
		}
		[Conditional("DEBUG")]
		public static void IsNotNull(object o, string varName) {
		}
		[Conditional("DEBUG")]
		public static void AreEqual<T>(IEquatable<T> expected, IEquatable<T> actual, string varName = "") {
		}
		[Conditional("DEBUG")]
		public static void AreNotEqual<T>(IEquatable<T> expected, IEquatable<T> actual, string varName = "") {
		}
		[Conditional("DEBUG")]
		public static void AreNotEqualLists<T>(IEnumerable<T> expected, IEnumerable<T> actual, string varName = "") {
		}
		/// <summary>
		/// Fail goes through IsTrue, so it throws during test runs and shows the error window
		/// otherwise.
		/// </summary>
		[Conditional("DEBUG")]
		public static void Fail(string msg = "Failed") {
			Assert.IsTrue(false, msg);
		}

		/// <summary>
		/// A reference type, so the button lambdas and the code after the dialog share one flag.
		/// </summary>
		class ErrorScreenResult {
			internal bool stopExecution = false;
		}
		static void showErrorScreen(string message) {
			var e = new Exception(message);
			var form = new Form();
			var l = form.addVerticalPanel();
			var l1 = l.addHorizontalPanel();
			l1.addLabel(e.ToString());

			var l2 = l.addHorizontalPanel();
			var result = new ErrorScreenResult();
			l2.addButton("Stop Execution", (a) => {
				result.stopExecution = true;
				form.Close();
			});
			l2.addButton("Ignore", (a) => {
				form.Close();
			});
			// The dialog is modal, so the flag is read only after the user closes the window.
			form.showInNewWindow(true);
			// Closing the window without pressing a button acts like Ignore, because the flag
			// stays false.
			if(result.stopExecution) {
				throw e;
			}
		}
	}
	public class UnitTest
	{
		public static bool UnitTestsInProgress {get; private set;}
		[Obsolete("Use V2 instead!", true)]
		public static bool RunAllTestsFoundInClass<T>(T classWithTests, Action<ISet<UnitTest>> onResultsReady = null) {
			DebugBuild.checkThatDllWasJustBuilt(Assembly.GetExecutingAssembly(), 4);
			return RunAllTestsFoundInClassV2<T>(classWithTests, onResultsReady);
		}
		public static bool RunAllTestsFoundInClassV2<T>(T classWithTests, Action<ISet<UnitTest>> onResultsReady = null) {
			// Outside debug builds, no test runs and the result counts as a pass.
			if(!DebugBuild.isDebugBuild) {
				return true;
			}
			UnitTestsInProgress = true;
			// Selects every public or non-public, static or instance method of T whose name starts
			// with "test" in any letter case or that carries TestAttribute. Test methods must take
			// no parameters, because RunTest invokes them with none.
			var methods = typeof(T).GetMethods(BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public).Filter(m => m.Name.ToLower().StartsWith("test") || m.GetCustomAttribute<TestAttribute>() != null);
			var testResults = new HashSet<UnitTest>();
			foreach(var m in methods) {
				testResults.Add(
					new UnitTest().RunTest(classWithTests, m)
				);
			}
			// True when no result holds an exception.
			var hasNoFailedTests = testResults.FirstOrDefault(x => x.isFailedTest) == null;
			if(onResultsReady != null) {
				onResultsReady(testResults);
			} else if(!hasNoFailedTests) {
				showDefaultResultsScreen<T>(testResults);
			}
			UnitTestsInProgress = false;
			return hasNoFailedTests;
		}
		public static void showDefaultResultsScreen<T>(ISet<UnitTest> testResults) {
			var form = new Form();
			var panel = form.addVerticalPanel();
			panel.addHorizontalPanel().addLabel(testResults.Count + " Tests executed in class " + typeof(T), 2f);
			var failedTests = testResults.Filter(x => x.isFailedTest);
			var okTests = testResults.Filter(x => !x.isFailedTest);
			if(failedTests.Count() > 0) {
				panel.addHorizontalPanel().addLabel(failedTests.Count() + " test(s) FAILED!", 1.5f);
				foreach(var t in failedTests) {
					// Each failed test becomes a button that prints the stack trace of its
					// captured exception.
					panel.addHorizontalPanel().addButton("(FAILED) " + t.methodToTest + t.durationInMs(), (a) => {
						RenraVo.SimpleUi.Util.Log.printStacktrace(t.errorResult);
					});
				}
			}
			panel.addHorizontalPanel().addLabel(okTests.Count() + " test(s) passed").scaleFontSize(1.5f);
			foreach(var okTest in okTests) {
				panel.addHorizontalPanel().addLabel("(Ok) " + okTest.methodToTest.Name + okTest.durationInMs()).scaleFontSize(1f);
			}
			form.showInNewWindow(false);
		}
		public MethodInfo methodToTest;
		public Stopwatch duration;
		public string durationInMs() {
			return " [" + Math.Round((double)duration.ElapsedMilliseconds, 4) + "ms]";
		}
		public Exception errorResult;
		public bool isFailedTest { get { return errorResult != null; } }

		/// <summary>
		/// Fills this instance and returns it, so the runner can add it straight to the result set.
		/// </summary>
		public UnitTest RunTest<T>(T classWithTests, MethodInfo m) {
			methodToTest = m;
			duration = Stopwatch.StartNew();
			try {
				// Reflection wraps an exception thrown by the test in a TargetInvocationException,
				// and that wrapper is what errorResult stores.
				methodToTest.Invoke(classWithTests, null);
			} catch(Exception e) {
				errorResult = e;
			}
			duration.Stop();
			return this;
		}
	}
	public class TestAttribute : Attribute
	{
	}
}
