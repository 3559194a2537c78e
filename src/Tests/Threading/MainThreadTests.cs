/*
 * Queues a main-thread action that starts a Future, queues two more throwing main-thread actions,
 * and then throws itself. The Future's task queues a fourth throwing action, so exceptions arise
 * from nested and background-scheduled callbacks.
 */
using RenraVo.SimpleUi.Util;
using UnityEngine;

namespace Tests.Threading
{
    class MainThreadTests : MonoBehaviour
    {
        private void OnEnable()
        {
            MainThread.InvokeAsync(() => {
                
                var future = new Future<bool>().setTask( () =>{
                    MainThread.InvokeAsync(() => {
                        throw Log.e("Crash 1");
                    }, false);
                    return true;
                })
                .startTask(-1, true);

                MainThread.InvokeAsync(() => {
                    throw Log.e("Crash 2");
                }, false);
                MainThread.InvokeAsync(() => {
                    throw Log.e("Crash 3");
                }, false);
                throw Log.e("Crash 4");
            }, false);
        }
    }
}
