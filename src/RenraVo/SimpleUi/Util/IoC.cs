/*
 * Resolves instances per type from a locked registry of keyed provider callbacks and of default
 * singletons. inject copies the providers under the lock and asks them outside it, newest first,
 * taking the first non-null answer. After that it falls back to the default singleton and, for
 * Component types, to Singleton.instance. Keys identify providers for removal, and a default
 * singleton serves as its own key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RenraVo.SimpleUi.Util
{
    /// Simple dependency injection: providers are registered per type under a key and asked, newest
    /// first, for an instance for a requester; a default singleton answers when no provider does.
    public static class IoC
    {
        private class Provider
        {
            public object key;
            public Action<object, bool, Action<object>> provide;
        }

        private static readonly object lockObj = new object();
        private static readonly Dictionary<Type, List<Provider>> providers = new Dictionary<Type, List<Provider>>();
        private static readonly Dictionary<Type, object> defaultSingletons = new Dictionary<Type, object>();

        public static void registerProvider<T>(object key, Action<object, bool, Action<T>> provider)
        {
            lock (lockObj) {
                List<Provider> list;
                if (!providers.TryGetValue(typeof(T), out list)) {
                    list = new List<Provider>();
                    providers[typeof(T)] = list;
                }
                // The typed provider is wrapped so that one list can hold providers of any type;
                // its result is passed on as object.
                list.Add(new Provider { key = key, provide = (requester, createIfNull, onResult) => provider(requester, createIfNull, t => onResult(t)) });
            }
        }

        public static void registerDefaultSingletonProvider<T>(T instance)
        {
            lock (lockObj) {
                defaultSingletons[typeof(T)] = instance;
            }
        }

        public static void unregisterProvider<T>(object key)
        {
            lock (lockObj) {
                List<Provider> list;
                if (providers.TryGetValue(typeof(T), out list)) {
                    // Keys are compared by reference, so an equal but distinct string or boxed
                    // value key removes nothing.
                    list.RemoveAll(p => ReferenceEquals(p.key, key));
                }
                object singleton;
                // Passing the default singleton itself as the key also removes it.
                if (defaultSingletons.TryGetValue(typeof(T), out singleton) && ReferenceEquals(singleton, key)) {
                    defaultSingletons.Remove(typeof(T));
                }
            }
        }

        public static void unregisterAllProviders<T>()
        {
            lock (lockObj) {
                providers.Remove(typeof(T));
                defaultSingletons.Remove(typeof(T));
            }
        }

        public static List<object> getRegisteredProviders<T>()
        {
            lock (lockObj) {
                List<Provider> list;
                return providers.TryGetValue(typeof(T), out list) ? list.Select(p => p.key).ToList() : new List<object>();
            }
        }

        /// Asks the providers of T (newest first), then the default singleton; with optional or
        /// faultTolerant false a missing instance is logged, with both false it throws.
        public static T inject<T>()
        {
            return inject<T>(null);
        }

        public static T inject<T>(this object requester, bool createIfNull = false, bool optional = true, bool faultTolerant = true)
        {
            Provider[] list;
            object singleton;
            lock (lockObj) {
                List<Provider> registered;
                list = providers.TryGetValue(typeof(T), out registered) ? registered.ToArray() : new Provider[0];
                defaultSingletons.TryGetValue(typeof(T), out singleton);
            }
            // Iterating from the end makes the latest registration win: with A registered before
            // B, B is asked first, and A only if B gives null.
            for (var i = list.Length - 1; i >= 0; i--) {
                object result = null;
                // A result counts only if the provider calls onResult before returning; an answer
                // delivered later is treated as none.
                list[i].provide(requester, createIfNull, r => result = r);
                if (result != null) {
                    return (T)result;
                }
            }
            if (singleton != null) {
                return (T)singleton;
            }
            if (typeof(Component).IsAssignableFrom(typeof(T))) {
                // Singleton.instance<T> requires a Component, so it is called by reflection after
                // checking T at runtime.
                var comp = typeof(Singleton).GetMethod("instance").MakeGenericMethod(typeof(T)).Invoke(null, new object[] { createIfNull });
                if (comp != null) {
                    return (T)comp;
                }
            }
            // With the defaults, a miss silently returns default(T). If either flag is false the
            // miss is logged, and if both are false the logged exception is thrown.
            if (!optional || !faultTolerant) {
                var e = Log.e("IoC: no instance of " + typeof(T).Name + " for requester " + requester);
                if (!optional && !faultTolerant) throw e;
            }
            return default(T);
        }

        /// inject for components: falls back to the scene singleton (created if createIfNull).
        public static T injectComp<T>(object requester, bool createIfNull = true) where T : Component
        {
            return inject<T>(requester, createIfNull);
        }

        public static T getOrAddSingleton<T>() where T : Component
        {
            return injectComp<T>(null, true);
        }
    }
}
