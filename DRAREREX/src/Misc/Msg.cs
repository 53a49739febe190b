using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DRAREREX.Serialization;

namespace DRAREREX.Misc
{
    /// <summary>
    /// A host message: the source object's type and id, an action and named parameters, written as
    /// TYPE|ID|ACTION|name&lt;value&gt;,name&lt;value&gt;. Lists are kept as name_count and
    /// name_field_i parameters.
    /// </summary>
    public class Msg
    {
        /// <summary>
        /// The separators of the text form, which a parameter value can't hold.
        /// </summary>
        public static readonly char[] FORBIDDEN_CHARACTERS = { '|', ',', '<', '>' };

        private readonly Dictionary<string, string> _params = new Dictionary<string, string>();

        public Msg(string sourceType, string sourceId, string action)
        {
            SourceType = sourceType;
            SourceId = sourceId;
            Action = action;
        }

        public Msg(string text)
        {
            var parts = text.Split(new[] { '|' }, 4);
            SourceType = parts[0];
            SourceId = parts.Length > 1 ? parts[1] : string.Empty;
            Action = parts.Length > 2 ? parts[2] : string.Empty;
            if (parts.Length > 3)
            {
                foreach (var param in parts[3].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var open = param.IndexOf('<');
                    if (open > 0 && param.EndsWith(">"))
                    {
                        _params[param.Substring(0, open)] = param.Substring(open + 1, param.Length - open - 2);
                    }
                }
            }
        }

        public string SourceType { get; private set; }
        public string SourceId { get; private set; }
        public string Action { get; private set; }

        /// <summary>
        /// The value, or null when the message has no such parameter.
        /// </summary>
        public string GetParam(string name)
        {
            string value;
            return _params.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>
        /// A field of the i-th object of a list.
        /// </summary>
        public string GetParam(string obj, string field, int i)
        {
            return GetParam(obj + "_" + field + "_" + i);
        }

        /// <summary>
        /// The length of a list; 0 when the message has none.
        /// </summary>
        public int GetCount(string obj)
        {
            return ContainsParam(obj + "_count") ? GetParamAsInt32(obj + "_count") : 0;
        }

        public bool ContainsParam(string name)
        {
            return _params.ContainsKey(name);
        }

        public int GetParamAsInt32(string name)
        {
            return int.Parse(GetParam(name), CultureInfo.InvariantCulture);
        }

        public double GetParamAsDouble(string name)
        {
            return double.Parse(GetParam(name), CultureInfo.InvariantCulture);
        }

        public Guid GetParamAsGuid(string name)
        {
            return ContainsParam(name) ? new Guid(GetParam(name)) : Guid.Empty;
        }

        /// <summary>
        /// A parameter that holds Base64.
        /// </summary>
        public byte[] GetParamAsByteArray(string name)
        {
            return Convert.FromBase64String(GetParam(name));
        }

        public void SetParam(string name, string value)
        {
            _params[name] = value;
        }

        /// <summary>
        /// Stores the object as Base64 of its XML.
        /// </summary>
        public void SetXmlParam<T>(string name, T value)
        {
            var serializer = new XmlStringSerializer<T>();
            if (serializer.Serialize(value))
            {
                SetParam(name, StringEncoder.EncodeBase64(serializer.XML));
            }
        }

        public override string ToString()
        {
            return SourceType + "|" + SourceId + "|" + Action + "|" + string.Join(",", _params.Select(p => p.Key + "<" + p.Value + ">"));
        }
    }
}
