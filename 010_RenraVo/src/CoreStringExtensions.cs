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
}
