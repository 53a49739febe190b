using System;
using System.IO;
using System.Xml.Serialization;
using DRAREREX.Misc;

namespace DRAREREX.Serialization
{
    /// <summary>
    /// XmlSerializer to and from a string; failures are reported through OnError, not thrown.
    /// </summary>
    public class XmlStringSerializer<T> : IErrorReporter
    {
        public XmlStringSerializer()
        {
        }

        public XmlStringSerializer(string xml)
        {
            XML = xml;
        }

        public string XML { get; private set; }

        public event ContainingEventHandler<Exception> OnError;

        public bool Serialize(T value)
        {
            try
            {
                using (var writer = new StringWriter())
                {
                    new XmlSerializer(typeof(T)).Serialize(writer, value);
                    XML = writer.ToString();
                }
                return true;
            }
            catch (Exception e)
            {
                this.Call(OnError, e);
                return false;
            }
        }

        /// <summary>
        /// The object that XML holds, or the default of T when it can't be read.
        /// </summary>
        public T Deserialize()
        {
            try
            {
                using (var reader = new StringReader(XML))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                }
            }
            catch (Exception e)
            {
                this.Call(OnError, e);
                return default(T);
            }
        }
    }
}
