/*
 * Loads a JSON locale from resources and looks up translated strings by key, passing them through
 * string.Format when arguments are given. A key maps either to a plain string or to an object
 * holding "zero", "one" and "other" forms, and the form is chosen from the first argument's
 * numeric value. The locale name lives in PlayerPrefs and is read again for currentCulture each
 * time an instance is built.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Lib.SimpleJSON;
using RenraVo.SimpleUi.Util;
using UnityEngine;
using Log=RenraVo.SimpleUi.Util.Log;

namespace RenraVo.SimpleUi.Localization {
    public sealed class I18n {
    
        private JSONNode currentLocale;
        public I18n(FileX localePathInResources) {
            Log.e("Loading localePathInResources.path="+localePathInResources);
            var txt = IO.loadAsset<TextAsset>(localePathInResources);
            if (txt != null) {
                currentLocale =  JSON.Parse(txt.text);
            }
        }
 
 
        /// <summary>
        /// Returns null when no locale loaded or the key is absent, so callers must handle null.
        /// </summary>
        public string __(string key, params object[] args) {
            if (currentLocale == null) {
                return null;
            }
            
            if (currentLocale [key] == null) {
                return null;
            }
 
            string result = null;
            // A node with no children is used directly as the text; otherwise it is read as an
            // object of plural forms.
            if (currentLocale [key].Count == 0) {
                result = currentLocale [key];
            } else {
                result = FindSingularOrPlural (key, args);
            }
            // Format runs only when arguments exist, so text containing literal braces is returned
            // unchanged when no arguments are passed.
            if (result != null && args.Length > 0) {
                result = string.Format (result, args);
            }
            return result;
        }
 
        private string FindSingularOrPlural(string key, object[] args) {
            var PluralAndSingular = currentLocale [key].AsObject;
            // If the chosen plural form is missing, the key itself is returned, and it is still
            // formatted with the arguments.
            string result = key;
            string pluralType;
            switch (GetCountAmount(args)) {
            case 0:
                pluralType = "zero";
                break;
            case 1 :
                pluralType = "one";
                break;
            default :
                pluralType = "other";
                break;
            }
            if (PluralAndSingular [pluralType] != null) {
                result = PluralAndSingular [pluralType];
            }
            return result;
        }
        private int GetCountAmount(object[] args) {
            int count = 0;
            // No arguments or a non-numeric first argument gives 0, so "zero". Examples: 1 or -1
            // gives "one"; 1.4 converts to 1 but differs from 1.0, so it becomes 2 and "other";
            // 0.3 likewise gives "other"; true gives "one".
            if (args.Length > 0 && IsNumeric(args[0])) {
                count = Math.Abs(Convert.ToInt32(args[0]));
                if (count == 1 && Math.Abs(Convert.ToDouble(args[0])) != 1.0d) {
                    count = 2;
                } else if (count == 0 && Math.Abs (Convert.ToDouble (args [0])) != 0.0d) {
                    count = 2;
                }
            }
            return count;
        }
 
        private bool IsNumeric (object Expression) {
            if (Expression == null || Expression is DateTime)
                return false;
 
            // Only these types count as numeric; bytes and unsigned integers fall through to false
            // and so select "zero".
            if (Expression is Int16 || Expression is Int32 || Expression is Int64 || Expression is Decimal || Expression is Single || Expression is Double || Expression is Boolean)
                return true;
 
            return false;
        }

        public const string LOCALES_FOLDER = "Locales";
        private const string PREF_KEY_LOCALE = "I18n.locale";

        /// <summary>
        /// Runs for each new instance and falls back to "en" when nothing was stored.
        /// </summary>
        public CultureInfo currentCulture = new CultureInfo(loadPersistedLocale());

        public static string loadPersistedLocale() {
            return PlayerPrefs.GetString(PREF_KEY_LOCALE, "en");
        }

        /// Persists the locale; it is loaded on the next start.
        public Task SetLocale(string name) {
            PlayerPrefs.SetString(PREF_KEY_LOCALE, name);
            PlayerPrefs.Save();
            // Only the culture changes here; the loaded locale strings stay as they are, and the
            // returned task is already complete.
            currentCulture = new CultureInfo(name);
            return Task.FromResult(true);
        }
    }
}
