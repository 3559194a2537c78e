using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RenraVo.SimpleUi.Localization;
using UnityEngine;

namespace RenraVo.SimpleUi.Util
{
    /// Localisation: a text is looked up in the loaded locale table; without a table (or without
    /// the key) the key itself is the text. Arguments are filled in with string.Format.
    public static class Tex
    {
        public const string LANGUAGE_DID_CHANGE = "LanguageDidChange";

        private static I18n i18n;

        public static I18n GetI18n()
        {
            if (i18n == null) {
                i18n = new I18n(new FileX(I18n.LOCALES_FOLDER + "/" + I18n.loadPersistedLocale()));
            }
            return i18n;
        }

        public static List<CultureInfo> availableLanguages()
        {
            return Resources.LoadAll<TextAsset>(I18n.LOCALES_FOLDER).Select(locale => new CultureInfo(locale.name)).ToList();
        }

        public static string t(string key, params object[] args)
        {
            if (key == null) {
                return null;
            }
            var text = GetI18n().__(key, args);
            if (text != null) {
                return text;
            }
            return args == null || args.Length == 0 ? key : string.Format(key, args);
        }
    }
}
