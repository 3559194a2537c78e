// Stand-in for the JsonFx 2 library (not served as a package): writes an object graph as compact
// JSON (objects by their resolver strategy's members, dictionaries, lists, enums by name, dates
// in ISO 8601). Written from the project's callers; only the members they call.
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using JsonFx.Serialization;

namespace JsonFx.Json
{
    public class JsonWriter
    {
        const int MaxDepth = 64;
        readonly DataWriterSettings settings;

        public JsonWriter() : this(new DataWriterSettings())
        {
        }

        public JsonWriter(DataWriterSettings settings)
        {
            this.settings = settings ?? new DataWriterSettings();
        }

        public string Write(object data)
        {
            var sb = new StringBuilder();
            writeValue(sb, data, 0);
            return sb.ToString();
        }

        void writeValue(StringBuilder sb, object value, int depth)
        {
            if (depth > MaxDepth) {
                throw new InvalidOperationException("JsonWriter: maximum depth " + MaxDepth + " exceeded (a cycle in the object graph?)");
            }
            if (value == null || value is DBNull) {
                sb.Append("null");
            } else if (value is string || value is char || value is Guid || value is Uri) {
                writeString(sb, value.ToString());
            } else if (value is bool) {
                sb.Append((bool)value ? "true" : "false");
            } else if (value is Enum) {
                writeString(sb, value.ToString());
            } else if (value is DateTime) {
                var date = (DateTime)value;
                writeString(sb, date.ToString(date.Kind == DateTimeKind.Utc ? "yyyy-MM-ddTHH:mm:ss.FFFFFFFZ" : "yyyy-MM-ddTHH:mm:ss.FFFFFFFK", CultureInfo.InvariantCulture));
            } else if (value is float || value is double) {
                var d = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                if (double.IsNaN(d) || double.IsInfinity(d)) {
                    sb.Append("null");
                } else {
                    sb.Append(value is float ? ((float)value).ToString("R", CultureInfo.InvariantCulture) : d.ToString("R", CultureInfo.InvariantCulture));
                }
            } else if (value.GetType().IsPrimitive || value is decimal) {
                sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            } else if (value is IDictionary) {
                var dict = (IDictionary)value;
                sb.Append('{');
                var first = true;
                foreach (DictionaryEntry entry in dict) {
                    if (!first) sb.Append(',');
                    first = false;
                    writeString(sb, Convert.ToString(entry.Key, CultureInfo.InvariantCulture));
                    sb.Append(':');
                    writeValue(sb, entry.Value, depth + 1);
                }
                sb.Append('}');
            } else if (value is IEnumerable) {
                sb.Append('[');
                var first = true;
                foreach (var item in (IEnumerable)value) {
                    if (!first) sb.Append(',');
                    first = false;
                    writeValue(sb, item, depth + 1);
                }
                sb.Append(']');
            } else {
                sb.Append('{');
                var first = true;
                foreach (var member in settings.ResolverStrategy.GetMembers(value.GetType())) {
                    var memberValue = member.Getter(value);
                    if (member.IsIgnored != null && member.IsIgnored(value, memberValue)) {
                        continue;
                    }
                    if (!first) sb.Append(',');
                    first = false;
                    writeString(sb, member.Name);
                    sb.Append(':');
                    writeValue(sb, memberValue, depth + 1);
                }
                sb.Append('}');
            }
        }

        static void writeString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (var c in s) {
                switch (c) {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ') {
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        } else {
                            sb.Append(c);
                        }
                        break;
                }
            }
            sb.Append('"');
        }
    }
}
