/*
 * Converts data-contract objects to and from UTF-8 JSON bytes with DataContractJsonSerializer,
 * building a new serializer for type T on each call.
 */
using System.IO;
using System.Runtime.Serialization.Json;

namespace Order.Common
{
    /// <summary>
    /// Перевод объектов контрактов данных в JSON (UTF-8) и обратно.
    /// </summary>
    public static class JSONHelper
    {
        public static byte[] ToBytes<T>(T value)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new DataContractJsonSerializer(typeof(T)).WriteObject(stream, value);
                // ToArray copies out the written bytes, so they outlive the disposed stream.
                return stream.ToArray();
            }
        }

        public static T FromBytes<T>(byte[] bytes)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
            }
        }
    }
}
