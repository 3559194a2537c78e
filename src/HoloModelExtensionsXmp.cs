using System.Globalization;

public static partial class HoloModelExtensions
{
    /// <summary>
    /// The number given for key in one XMP line, as attribute (GPano:PoseHeadingDegrees="12.5")
    /// or element (&lt;GPano:PoseHeadingDegrees&gt;12.5&lt;/...&gt;); 0 when it has none.
    /// </summary>
    static float GetValueFromXMP(string line, string key)
    {
        var start = line.IndexOf(key) + key.Length;
        while (start < line.Length && (line[start] == '=' || line[start] == '"' || line[start] == '\'' || line[start] == '>' || line[start] == ' '))
        {
            start++;
        }
        var end = start;
        while (end < line.Length && (char.IsDigit(line[end]) || line[end] == '.' || line[end] == '-' || line[end] == '+' || line[end] == 'e' || line[end] == 'E'))
        {
            end++;
        }
        float.TryParse(line.Substring(start, end - start), NumberStyles.Float, CultureInfo.InvariantCulture, out var value);
        return value;
    }
}
