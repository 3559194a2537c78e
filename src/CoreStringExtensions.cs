using System.Security.Cryptography;
using System.Text;
using RenraVo.SimpleUi.Util;

/// String helpers of the SimpleUi core.
public static class CoreStringExtensions
{
    /// The localised text for this key (see Tex.t).
    public static string t(this string key, params object[] args)
    {
        return Tex.t(key, args);
    }

    /// The first count characters, followed by suffix if the string was longer.
    public static string firstXChars(this string self, int count, string suffix = "")
    {
        if (self == null || self.Length <= count) return self;
        return self.Substring(0, count) + suffix;
    }

    public static string aEx_GetSHA1Hash(this string self)
    {
        using (var sha1 = SHA1.Create()) {
            var hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(self));
            var sb = new StringBuilder(hash.Length * 2);
            foreach (var b in hash) sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }

    public static bool isNullOrEmpty(this string self)
    {
        return string.IsNullOrEmpty(self);
    }

    public static bool isNotNullAndNotEmpty(this string self)
    {
        return !string.IsNullOrEmpty(self);
    }

    /// How often part occurs in the string: "1.2.3" and "." give 2.
    public static int CountContains(this string self, string part)
    {
        var count = 0;
        for (var i = self.IndexOf(part); i >= 0; i = self.IndexOf(part, i + part.Length)) count++;
        return count;
    }

    /// The query parameters of the url, e.g. "holo://login?jsession=X" gives {jsession: X}.
    public static System.Collections.Generic.Dictionary<string, string> getQueryParams(this System.Uri self)
    {
        var result = new System.Collections.Generic.Dictionary<string, string>();
        foreach (var pair in self.Query.TrimStart('?').Split(new[] { '&' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            var keyValue = pair.Split(new[] { '=' }, 2);
            result[System.Uri.UnescapeDataString(keyValue[0])] = keyValue.Length > 1 ? System.Uri.UnescapeDataString(keyValue[1]) : "";
        }
        return result;
    }

    /// Splits at every occurrence of the separator string (the string overload newer .NET has).
    public static string[] Split(this string self, string separator)
    {
        return self.Split(new[] { separator }, System.StringSplitOptions.None);
    }

    /// The text after the first occurrence of start (with start if includeStartString), or "" if start is not found.
    public static string SubstringAfter(this string self, string start, bool includeStartString = false)
    {
        var index = self.IndexOf(start, System.StringComparison.Ordinal);
        if (index < 0) return "";
        return self.Substring(includeStartString ? index : index + start.Length);
    }
}
