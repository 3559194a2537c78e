/*
 * Runs the in-app test runner against a small fixture class and checks which methods it picks,
 * what it reports and how it reports it. With a callback, the results go to the callback. Without
 * one, the runner shows a results window, and a WinForms timer reads that window's labels and
 * closes it so that the run can return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using UnitTest = System.Diagnostics.UnitTest;

namespace Tests.SystemHelpers
{
    public class UnitTestRunnerTests
    {
        /// <summary>
        /// The runner should pick three methods here: `testOk`, the private `testBad` (both named
        /// with a `test` prefix) and `byAttribute` (marked `[Test]`). The method `other` fits
        /// neither rule, so `otherRan` stays false.
        /// </summary>
        public class Checks
        {
            public bool otherRan;
            public void testOk() { }
            void testBad() { System.Diagnostics.Assert.IsTrue(false, "bad"); }
            [System.Diagnostics.Test]
            public void byAttribute() { }
            public void other() { otherRan = true; }
        }

        [Fact]
        public void runsTheTestMethodsAndHandsTheResultsToTheCallback()
        {
            var checks = new Checks();
            ISet<UnitTest> results = null;
            // The return value is false because one picked method fails, and the callback receives
            // the set of all three results.
            var allPassed = UnitTest.RunAllTestsFoundInClassV2(checks, r => results = r);
            Assert.False(allPassed);
            Assert.Equal(3, results.Count);
            var failed = results.Single(r => r.isFailedTest);
            Assert.Equal("testBad", failed.methodToTest.Name);
            // The failure message `bad` is on the inner exception of the recorded error, not on
            // the error itself.
            Assert.Equal("bad", failed.errorResult.InnerException.Message);
            Assert.False(checks.otherRan);
            Assert.False(UnitTest.UnitTestsInProgress);
        }

        /// <summary>
        /// Flattens a control tree depth-first, putting the control itself ahead of all of its
        /// descendants, so that labels nested in panels are found too.
        /// </summary>
        static IEnumerable<Control> all(Control c)
        {
            return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(all));
        }

        [Fact]
        public void aFailedRunWithoutCallbackShowsTheResultsWindow()
        {
            var texts = new List<string>();
            // The timer ticks on this thread's message loop while the results window is up. Every
            // 300 ms it looks for an open form and does nothing until one exists.
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) => {
                var form = Application.OpenForms.Cast<Form>().FirstOrDefault();
                if (form == null) return;
                // The timer is stopped before reading and closing, so a later tick cannot read a
                // second time while the form is closing.
                timer.Stop();
                texts.AddRange(all(form).OfType<Label>().Select(l => l.Text));
                form.Close();
            };
            timer.Start();
            var allPassed = UnitTest.RunAllTestsFoundInClassV2(new Checks());
            timer.Dispose();
            Assert.False(allPassed);
            Assert.Contains(texts, t => t.StartsWith("3 Tests executed in class"));
            Assert.Contains("1 test(s) FAILED!", texts);
            Assert.Contains("2 test(s) passed", texts);
        }
    }
}
