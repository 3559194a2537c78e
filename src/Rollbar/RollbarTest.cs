/*
 * Editor check that turns on RollbarApi's editor reporting and causes two null reference
 * exceptions, each caught and logged with Log.e. After a later frame it switches reporting off
 * again. Every step is deferred through execOnNextFrame, and an empty delegate is scheduled first.
 */
namespace Rollbar {
    using System;
    using RenraVo.SimpleUi.Util;

    using UnityEngine;

    public class RollbarTest {
        public static void testIfNullPointerErrorsAreSentCorrectlyToRollbar(){
            var rollbarApi = RollbarApi.instance(true);
            rollbarApi.execOnNextFrame(delegate {}, 1, 1f);

            rollbarApi.execOnNextFrame(delegate {
                rollbarApi.enableRollbarEventsInUnityEditor = true;
            
                try {
                    methodWhereFirstNullpointerErrorWillHappen();
                    // Runs after the helper has already caught its own exception, so this produces
                    // a second report with a different stack trace.
                    var myLength = ((string)null).Length;
                } catch (Exception e) {
                    Log.e(e);
                }
        
                rollbarApi.execOnNextFrame(delegate {
                    rollbarApi.enableRollbarEventsInUnityEditor = false;
                }, 1, 1f, 3f);
            }, 1, 1f, 3f);

        }

        static void methodWhereFirstNullpointerErrorWillHappen() {
            try {
                var myLength = ((string)null).Length;
            } catch (Exception e) {
                Log.e(e);
            }
        }
    }
}
