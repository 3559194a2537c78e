/*
 * Puts scene singletons under one root GameObject named "Singletons" that survives scene loads;
 * the root is found by name or created once, then cached. instance searches the whole scene for an
 * existing component first, and only then adds a child named after the type. GameObject singletons
 * are looked up by name among the root's direct children.
 */
using UnityEngine;

namespace RenraVo.SimpleUi.Util
{
    /// Scene-wide single instances: components found in the scene or created on a GameObject
    /// below one shared "Singletons" container, and named GameObject singletons.
    public static class Singleton
    {
        private const string MASTER_GO_NAME = "Singletons";
        private static GameObject masterGo;

        public static GameObject getSingletonsMasterGo()
        {
            // Unity's == makes a destroyed root count as missing, so it is looked up or created
            // again.
            if (masterGo == null) {
                masterGo = GameObject.Find(MASTER_GO_NAME);
                if (masterGo == null) {
                    masterGo = new GameObject(MASTER_GO_NAME);
                    Object.DontDestroyOnLoad(masterGo);
                }
            }
            return masterGo;
        }

        public static T instance<T>(bool createIfNull = true) where T : Component
        {
            // FindObjectOfType skips inactive objects, so a component on an inactive GameObject is
            // not found and a second one is created.
            var found = Object.FindObjectOfType<T>();
            if (found != null || !createIfNull) {
                return found;
            }
            return getSingletonsMasterGo().aEx_addChild(new GameObject(typeof(T).Name)).AddComponent<T>();
        }

        public static GameObject aEx_GetGOSingleton(string name)
        {
            // transform.Find with a plain name searches only the direct children of the root.
            var master = getSingletonsMasterGo().transform.Find(name);
            return master == null ? null : master.gameObject;
        }

        public static GameObject aEx_GetOrAddGOSingleton(string name)
        {
            var existing = aEx_GetGOSingleton(name);
            if (existing != null) {
                return existing;
            }
            return getSingletonsMasterGo().aEx_addChild(new GameObject(name));
        }
    }
}
