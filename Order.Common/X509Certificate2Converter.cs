using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Web.Script.Serialization;

namespace Order.Common
{
    public sealed class X509Certificate2Converter : JavaScriptConverter
    {
        public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
        {
            // The raw DER bytes are cloned so the serialized dictionary does not share an array
            // with the certificate. Any object that is not an X509Certificate2 yields null.
            return
                obj is X509Certificate2 certificate ?
                new Dictionary<string, object>
                {
                    ["Certificate"] = (byte[])certificate.GetRawCertData().Clone()
                }
                : null;
        }

        public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
        {
            // The DER bytes come back as a list of numbers when read from JSON text.
            return
                dictionary.TryGetValue("Certificate", out object raw) ?
                new X509Certificate2(serializer.ConvertToType<byte[]>(raw))
                : null;
        }

        // Предоставляет доступ к потенциально обработанным сериализатором типам.
        // Должен возвращать коллекцию только тех типов, которые включены в
        // операции сериализации и десериализации.
        public override IEnumerable<Type> SupportedTypes => _supportedTypes;
        private static readonly Type[] _supportedTypes = { typeof(X509Certificate2) };
    }
}
