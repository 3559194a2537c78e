/*
 * Collects named headers and form fields for a request, keeping only the first value given for
 * each name. ToString renders both sets as one ampersand-joined text (headers first, then fields),
 * while ToForm turns only the fields into a Unity WWWForm and puts in a placeholder pair when
 * there are none.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Boxit2
{
    public class ParameterCollection
    {
        public Dictionary<string, string> headers = new Dictionary<string, string>();
        public Dictionary<string, string> fields = new Dictionary<string, string>();
        public override string ToString()
        {
            string fs = "";
            int hi = 0;
            foreach (var h in headers)
            {
                // The ampersand is left off only after the last header and only when no fields
                // follow.
                fs += string.Format("header {0}={1}", h.Key, h.Value)+(hi==headers.Count-1&&fields.Count==0?"":"&" );
                hi++ ;
            }
            hi = 0;
            foreach (var h in fields)
            {
                fs += string.Format("field {0}={1}", h.Key, h.Value)+(hi==fields.Count-1?"":"&" );
                hi++;
            }
            // A leading ampersand is added only to non-empty text, so headers {a:1} and fields
            // {b:2} give "&header a=1&field b=2", and an empty collection gives "".
            if (!string.IsNullOrEmpty(fs)) fs = string.Format("&{0}", fs);
            return fs;
        }
    
        public void AddHeader(string name,string value)
        {
            // A repeated name is ignored silently, so the first value stays.
            if (!headers.ContainsKey(name))
            {
                headers.Add(name, value);
            }
        }
        public void AddField(string name, string value)
        {
            if (!fields.ContainsKey(name))
            {
                fields.Add(name, value);
            }
        }
        public WWWForm ToForm()
        {
            WWWForm form = new WWWForm();
            if (fields==null||fields.Count==0)
            {
                // With no fields, a fixed placeholder pair is added so the form never goes out
                // empty.
                form.AddField("FakeKey", "FakeData");
            }
            else
            {
                foreach (var f in fields)
                {
                    form.AddField(f.Key, f.Value);
                }
            }
          
          
          
            return form;
        }
    }
}
