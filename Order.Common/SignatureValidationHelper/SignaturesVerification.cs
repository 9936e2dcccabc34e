/*
 * Puts a certificate revocation list into a CMS signature and loads that list from a configured
 * file. AddCrlToSignature uses the small Der reader to split the signature into nested node lists
 * (ContentInfo, then SignedData) and adds the list to the crls field or creates that field. It
 * then re-encodes each level outward so every length is recomputed. ECPVerification reads the list
 * file and turns a PEM list into DER, which is what AddCrlToSignature expects as its crl argument.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Order.Common.SignatureValidationHelper
{
    /// <summary>
    /// Work on CMS signatures (PKCS #7 SignedData, DER) beyond what SignedCms offers.
    /// </summary>
    public static class SignaturesVerification
    {
        /// <summary>
        /// DER tag of a constructed universal SEQUENCE.
        /// </summary>
        private const byte Sequence = 0x30;
        /// <summary>
        /// Context-specific constructed tag [0], which wraps the content of a ContentInfo.
        /// </summary>
        private const byte ContextZero = 0xA0;
        /// <summary>
        /// Context-specific constructed tag [1], the crls field of SignedData.
        /// </summary>
        private const byte Crls = 0xA1;

        /// <summary>
        /// The signature with the certificate revocation list (DER CertificateList) put into its crls field, after the
        /// lists already there; a list that is already there is not added twice. An empty signature or list leaves the
        /// signature as it is.
        /// </summary>
        public static byte[] AddCrlToSignature(byte[] signature, byte[] crl)
        {
            if (signature == null || signature.Length == 0 || crl == null || crl.Length == 0)
                return signature;

            // ContentInfo holds the content type and then the [0] wrapper, so the wrapper's
            // content is the SignedData SEQUENCE.
            var contentInfo = Der.ReadSingle(signature, Sequence, "ContentInfo");
            var contentInfoParts = Der.ReadAll(contentInfo.Content);
            if (contentInfoParts.Count < 2 || contentInfoParts[1].Tag != ContextZero)
                throw new FormatException("Подпись не содержит SignedData");

            var signedData = Der.ReadSingle(contentInfoParts[1].Content, Sequence, "SignedData");
            var parts = Der.ReadAll(signedData.Content);

            // The crls field's content is the concatenated encodings of its lists, so appending
            // the raw DER of one more list adds one element.
            var crls = parts.FirstOrDefault(p => p.Tag == Crls);
            if (crls != null)
            {
                // The duplicate check compares whole re-encoded lists byte for byte with the given
                // one.
                if (Der.ReadAll(crls.Content).Any(c => c.Encoded.SequenceEqual(crl)))
                    return signature;
                crls.Content = crls.Content.Concat(crl).ToArray();
            }
            else
            {
                // crls comes after the certificates and before the signer infos (the last field).
                parts.Insert(parts.Count - 1, new Der.Node(Crls, crl));
            }

            // The SignedData content has grown, so each enclosing length must be rebuilt in order:
            // SignedData, then the [0] wrapper (its content is replaced before it is encoded),
            // then ContentInfo.
            var newSignedData = Der.Encode(Sequence, parts.SelectMany(p => p.Encode()).ToArray());
            contentInfoParts[1].Content = newSignedData;
            return Der.Encode(Sequence, contentInfoParts.SelectMany(p => p.Encode()).ToArray());
        }

        /// <summary>A minimal DER reader and writer (definite lengths, one-byte tags).</summary>
        internal static class Der
        {
            internal class Node
            {
                public Node(byte tag, byte[] content) { Tag = tag; Content = content; }
                public byte Tag { get; }
                public byte[] Content { get; set; }
                public byte[] Encoded { get { return Encode(); } }
                public byte[] Encode() { return Der.Encode(Tag, Content); }
            }

            /// <summary>
            /// Only the first top-level node is checked and returned; anything after it is ignored.
            /// </summary>
            public static Node ReadSingle(byte[] data, byte expectedTag, string what)
            {
                var nodes = ReadAll(data);
                if (nodes.Count == 0 || nodes[0].Tag != expectedTag)
                    throw new FormatException("Ожидалась структура " + what);
                return nodes[0];
            }

            /// <summary>
            /// Reads sibling tag-length-value nodes at one level without descending, copying each
            /// content. Example: bytes 30 82 01 F4 give tag 0x30, long form with 2 length bytes,
            /// length 0x01F4 = 500.
            /// </summary>
            public static List<Node> ReadAll(byte[] data)
            {
                var nodes = new List<Node>();
                var pos = 0;
                while (pos < data.Length)
                {
                    var tag = data[pos++];
                    // All five low bits set mark the multi-byte tag form.
                    if ((tag & 0x1F) == 0x1F)
                        throw new NotSupportedException("Многобайтовые теги DER не поддерживаются");
                    if (pos >= data.Length)
                        throw new FormatException("Обрезанная структура DER");
                    int length = data[pos++];
                    if (length == 0x80)
                        throw new NotSupportedException("Неопределенная длина BER не поддерживается");
                    if ((length & 0x80) != 0)
                    {
                        var count = length & 0x7F;
                        // At most four length bytes are read into an int. A leading byte of 0x80
                        // or more makes the length negative, which the next check rejects.
                        if (count > 4 || pos + count > data.Length)
                            throw new FormatException("Неверная длина DER");
                        length = 0;
                        for (var i = 0; i < count; i++)
                            length = (length << 8) | data[pos++];
                    }
                    if (length < 0 || pos + length > data.Length)
                        throw new FormatException("Неверная длина DER");
                    var content = new byte[length];
                    Buffer.BlockCopy(data, pos, content, 0, length);
                    pos += length;
                    nodes.Add(new Node(tag, content));
                }
                return nodes;
            }

            /// <summary>
            /// Short form for lengths under 128, else long form with the minimal big-endian length
            /// bytes.
            /// </summary>
            public static byte[] Encode(byte tag, byte[] content)
            {
                var result = new List<byte>(content.Length + 6) { tag };
                if (content.Length < 0x80)
                {
                    result.Add((byte)content.Length);
                }
                else
                {
                    // Example on a little-endian machine: 300 gives 2C 01 00 00, reversed 00 00 01
                    // 2C, leading zeros dropped to 01 2C, so the length byte is 0x82.
                    var lengthBytes = BitConverter.GetBytes(content.Length).Reverse().SkipWhile(b => b == 0).ToArray();
                    result.Add((byte)(0x80 | lengthBytes.Length));
                    result.AddRange(lengthBytes);
                }
                result.AddRange(content);
                return result.ToArray();
            }
        }
    }

    /// <summary>
    /// Проверка ЭЦП: the certificate revocation list of the certification authority, as it is put into signatures.
    /// </summary>
    public class ECPVerification
    {
        /// <summary>The setting that names the file of the revocation list (DER or PEM).</summary>
        public const string CrlFileSetting = "Order.Common.ECPVerification.CrlFile";

        /// <summary>
        /// The revocation list (DER) read from the file the setting names.
        /// </summary>
        public byte[] GetCRLByteArrayForCMS()
        {
            // The configured path to the list file; an empty value is rejected below.
            var path = CommonSystem.Config.App.Get(CrlFileSetting);
            if (string.IsNullOrWhiteSpace(path))
                throw new InvalidOperationException("Не задан файл списка отзыва сертификатов (" + CrlFileSetting + ")");

            var bytes = File.ReadAllBytes(path);
            // The ASCII text is used only to find PEM markers. A file without the begin marker is
            // returned unchanged as DER.
            var text = Encoding.ASCII.GetString(bytes);
            const string begin = "-----BEGIN X509 CRL-----", end = "-----END X509 CRL-----";
            var from = text.IndexOf(begin, StringComparison.Ordinal);
            if (from < 0)
                return bytes;
            from += begin.Length;
            var to = text.IndexOf(end, from, StringComparison.Ordinal);
            if (to < 0)
                throw new FormatException("Неполный список отзыва сертификатов в формате PEM");
            // The Base64 body between the markers is decoded after its line breaks are removed.
            return Convert.FromBase64String(text.Substring(from, to - from).Replace("\r", "").Replace("\n", "").Trim());
        }
    }
}
