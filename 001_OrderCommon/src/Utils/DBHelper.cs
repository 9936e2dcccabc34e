using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;

namespace Order.Common.Utils
{
    /// <summary>
    /// bcrypt in modular text form: "$2a$10$" followed by 22 salt characters and 31 hash
    /// characters, 60 characters in total.
    /// </summary>
    public sealed class BCrypt
    {
        public static string HashString(string source)
        {
            // Length is counted in chars before encoding; longer input is rejected, not truncated.
            if (source.Length > 72)
            {
                throw new ArgumentException("Source string must not exceed 72 characters in length", "source");
            }

            return BCrypt.HashPassword(source, BCrypt.GenerateSalt());
        }

        public static string HashString(string source, int workFactor)
        {
            if (source.Length > 72)
            {
                throw new ArgumentException("Source string must not exceed 72 characters in length", "source");
            }

            return BCrypt.HashPassword(source, BCrypt.GenerateSalt(workFactor));
        }

        public static string HashPassword(string input)
        {
            return HashString(input);
        }

        public static string HashPassword(string input, int workFactor)
        {
            return HashString(input, workFactor);
        }

        public static string HashPassword(string input, string salt)
        {
            // Extract the version
            int offset = 0;
            // Accepted prefixes are "$2$", "$2a$", "$2x$" and "$2y$". offset ends on the first
            // rounds digit, for example 4 for "$2a$10$".
            if (salt[offset] != '$')
            {
                throw new SaltParseException("Invalid salt version");
            }
            offset++;

            char minor = (char)0;

            if (salt[offset] != '2')
            {
                throw new SaltParseException("Invalid salt version");
            }
            offset++;

            if (salt[offset] == '$')
            {
                offset++;
            }
            else
            {
                minor = salt[offset];
                if ((minor != 'a' && minor != 'x' && minor != 'y') || salt[offset + 1] != '$')
                {
                    throw new SaltParseException("Invalid salt revision");
                }
                offset += 2;
            }

            // Extract number of rounds
            if (salt[offset + 2] > '$')
            {
                throw new SaltParseException("Missing salt rounds");
            }

            // Two decimal digits: "$2a$10$" gives 10, which means 2^10 key expansion iterations.
            int rounds = Convert.ToInt32(salt.Substring(offset, 2));

            // From revision a on, a trailing NUL byte is hashed with the text, so "$2$" and "$2a$"
            // hashes of the same text differ.
            byte[] inputbytes = Encoding.Default.GetBytes(input + (minor >= 'a' ? "\0" : String.Empty));
            // The 22 characters after the rounds decode to the 16-byte salt; the hash text follows
            // them.
            byte[] saltbytes = base64_decode(salt.Substring(offset + 3, 22), BCRYPT_SALT_LEN);

            byte[] rs = (new BCrypt()).crypt_raw(inputbytes, saltbytes, rounds);

            StringBuilder rv = new StringBuilder();
            rv.Append("$2");
            if (minor >= 'a')
            {
                rv.Append(minor);
            }

            rv.Append('$');
            // The rounds text is copied verbatim, so rehashing with a stored hash as salt
            // reproduces its whole prefix.
            rv.Append(salt.Substring(offset, 2));

            rv.Append('$');

            rv.Append(base64_encode(saltbytes, saltbytes.Length));
            // crypt_raw returns 24 bytes; only 23 are encoded, which gives 31 characters.
            int bname = 23;
            rv.Append(base64_encode(rs, (bname > rs.Length ? rs.Length : bname)));

            return rv.ToString();
        }

        public static string GenerateSalt(int workFactor)
        {
            byte[] rnd = new byte[BCRYPT_SALT_LEN];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(rnd);
            }

            StringBuilder rs = new StringBuilder();

            rs.Append("$2a$");
            // Written as two decimal digits: 10 gives "10" and 4 gives "04". Values outside 4..31
            // are rejected only later, in crypt_raw.
            rs.Append((char)('0' + workFactor / 10));
            rs.Append((char)('0' + workFactor % 10));

            rs.Append('$');

            rs.Append(base64_encode(rnd, rnd.Length));

            return rs.ToString();
        }

        public static string GenerateSalt()
        {
            // Work factor 10 means 1024 expansion iterations.
            return BCrypt.GenerateSalt(10);
        }

        public static bool Verify(string text, string hash)
        {
            // Rehashes the text using the stored hash as salt, which reuses its revision, rounds
            // and salt, so equal strings mean the same text.
            return String.Equals(hash, BCrypt.HashPassword(text, hash));
        }

        public BCrypt()
        {
        }

        // Initial contents of key schedule
        private static readonly uint[] P_orig;
        private static readonly uint[] S_orig;

        // bcrypt IV: "OrpheanBeholderScryDoubt"
        private static readonly uint[] bf_crypt_ciphertext = new uint[] { 0x4f727068, 0x65616e42, 0x65686f6c, 0x64657253, 0x63727944, 0x6f756274 };

        /// <summary>
        /// bcrypt's own alphabet, which starts with "./"; unlike standard Base64, no padding is
        /// written.
        /// </summary>
        private static readonly char[] base64_code =
			new char[]{
				'.', '/', 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z', 'a', 'b', 'c', 'd', 'e', 'f', 'g', 'h', 'i', 'j', 'k', 'l', 'm', 'n', 'o', 'p', 'q', 'r', 's', 't', 'u', 'v', 'w', 'x', 'y', 'z', '0', '1', '2', '3', '4', '5', '6', '7', '8', '9'
			};

        // Table for Base64 decoding
        private static readonly int[] index_64 = new int[]
                                                     {
                                                         -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
                                                         -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
                                                         -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 0, 1, 54,
                                                         55, 56, 57, 58, 59, 60, 61, 62, 63, -1, -1, -1, -1, -1, -1,
                                                         -1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17,
                                                         18, 19, 20, 21, 22, 23, 24, 25, 26, 27, -1, -1, -1, -1, -1,
                                                         -1, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41,
                                                         42, 43, 44, 45, 46, 47, 48, 49, 50, 51, 52, 53, -1, -1, -1,
                                                         -1, -1
                                                     };

        private uint[] P;
        private uint[] S;

        private const int BCRYPT_SALT_LEN = 16;

        // Blowfish parameters
        private const int BLOWFISH_NUM_ROUNDS = 16;

        // bcrypt parameters
        private const int BCRYPT_MIN_ROUNDS = 4;

        /// <summary>
        /// Encodes the first len bytes as 4 characters per 3 bytes without padding; 16 bytes give
        /// 22 characters.
        /// </summary>
        private static string base64_encode(byte[] d, int len)
        {
            StringBuilder rs = new StringBuilder();
            int off = 0, c1, c2;

            while (off < len)
            {
                c1 = d[off++] & 0xff;
                rs.Append(base64_code[(c1 >> 2) & 0x3f]);
                c1 = (c1 & 0x03) << 4;
                if (off >= len)
                {
                    rs.Append(base64_code[c1 & 0x3f]);
                    break;
                }
                c2 = d[off++] & 0xff;
                c1 |= (c2 >> 4) & 0x0f;
                rs.Append(base64_code[c1 & 0x3f]);
                c1 = (c2 & 0x0f) << 2;
                if (off >= len)
                {
                    rs.Append(base64_code[c1 & 0x3f]);
                    break;
                }
                c2 = d[off++] & 0xff;
                c1 |= (c2 >> 6) & 0x03;
                rs.Append(base64_code[c1 & 0x3f]);
                rs.Append(base64_code[c2 & 0x3f]);
            }

            return rs.ToString();
        }

        /// <summary>
        /// Stops at maxolen bytes or at the first invalid character, so the result can be shorter
        /// than maxolen. crypt_raw then rejects a salt that is not 16 bytes.
        /// </summary>
        private static byte[] base64_decode(string s, int maxolen)
        {
            byte[] ret = new byte[maxolen];
            int off = 0, slen = s.Length, olen = 0;
            int c1, c2, c3, c4;

            while (off < slen - 1 && olen < maxolen)
            {
                c1 = char64(s[off++]);
                c2 = char64(s[off++]);
                if (c1 == -1 || c2 == -1)
                {
                    break;
                }
                ret[olen] = (byte)((c1 << 2) | ((c2 & 0x30) >> 4));
                if (++olen >= maxolen || off >= slen)
                {
                    break;
                }
                c3 = char64(s[off++]);
                if (c3 == -1)
                {
                    break;
                }
                ret[olen] = (byte)(((c2 & 0x0f) << 4) | ((c3 & 0x3c) >> 2));
                if (++olen >= maxolen || off >= slen)
                {
                    break;
                }
                c4 = char64(s[off++]);
                ret[olen] = (byte)(((c3 & 0x03) << 6) | c4);
                ++olen;
            }

            if (olen < maxolen)
            {
                byte[] result = new byte[olen];
                Array.Copy(ret, result, olen);
                return result;
            }

            return ret;
        }

        /// <summary>
        /// Characters past the end of the table map to -1, as do table entries marked -1.
        /// </summary>
        private static int char64(char x)
        {
            if (x >= index_64.Length)
            {
                return -1;
            }
            return index_64[x];
        }

        private void encipher(uint[] lr, int off)
        {
            uint i;
            uint n;
            uint l = lr[off];
            uint r = lr[off + 1];

            l ^= this.P[0];
            // Sixteen Feistel rounds, two per iteration; i is advanced inside the body.
            for (i = 0; i <= BCrypt.BLOWFISH_NUM_ROUNDS - 2; )
            {
                // Feistel substitution on left word
                n = this.S[(l >> 24) & 0xff];
                n += this.S[0x100 | ((l >> 16) & 0xff)];
                n ^= this.S[0x200 | ((l >> 8) & 0xff)];
                n += this.S[0x300 | (l & 0xff)];
                r ^= n ^ this.P[++i];

                // Feistel substitution on right word
                n = this.S[(r >> 24) & 0xff];
                n += this.S[0x100 | ((r >> 16) & 0xff)];
                n ^= this.S[0x200 | ((r >> 8) & 0xff)];
                n += this.S[0x300 | (r & 0xff)];
                l ^= n ^ this.P[++i];
            }

            // Halves are swapped on output, and the last subkey is applied to the right word.
            lr[off] = r ^ this.P[BCrypt.BLOWFISH_NUM_ROUNDS + 1];
            lr[off + 1] = l;
        }

        /// <summary>
        /// Reads 4 bytes big-endian from offp, wrapping to the start of data, so a short key
        /// repeats cyclically. offp is advanced for the next call.
        /// </summary>
        private static uint streamtoword(byte[] data, ref int offp)
        {
            uint i;
            uint word = 0;
            int off = offp;

            for (i = 0; i < 4; i++)
            {
                word = (word << 8) | (uint)(data[off] & 0xff);
                off = (off + 1) % data.Length;
            }

            offp = off;
            return word;
        }

        private void init_key()
        {
            // Each hash starts from fresh copies of the initial tables, so instances never share
            // modified tables.
            this.P = (uint[])BCrypt.P_orig.Clone();
            this.S = (uint[])BCrypt.S_orig.Clone();
        }

        /// <summary>
        /// Blowfish key schedule: lr carries over from block to block, chaining each encryption
        /// into the next.
        /// </summary>
        private void key(byte[] key)
        {
            int i;
            int koffp = 0;
            uint[] lr = new uint[] { 0, 0 };
            uint plen = (uint)this.P.Length;
            uint slen = (uint)this.S.Length;

            for (i = 0; i < plen; i++)
            {
                this.P[i] = this.P[i] ^ streamtoword(key, ref koffp);
            }

            for (i = 0; i < plen; i += 2)
            {
                this.encipher(lr, 0);
                this.P[i] = lr[0];
                this.P[i + 1] = lr[1];
            }

            for (i = 0; i < slen; i += 2)
            {
                this.encipher(lr, 0);
                this.S[i] = lr[0];
                this.S[i + 1] = lr[1];
            }
        }

        /// <summary>
        /// Like key, but data words are XORed into the block before each encryption.
        /// </summary>
        private void ekskey(byte[] data, byte[] key)
        {
            int i;
            int koffp = 0, doffp = 0;
            uint[] lr = new uint[] { 0, 0 };
            uint plen = (uint)this.P.Length;
            uint slen = (uint)this.S.Length;

            for (i = 0; i < plen; i++)
            {
                this.P[i] = this.P[i] ^ streamtoword(key, ref koffp);
            }

            for (i = 0; i < plen; i += 2)
            {
                lr[0] ^= streamtoword(data, ref doffp);
                lr[1] ^= streamtoword(data, ref doffp);
                this.encipher(lr, 0);
                this.P[i] = lr[0];
                this.P[i + 1] = lr[1];
            }

            for (i = 0; i < slen; i += 2)
            {
                lr[0] ^= streamtoword(data, ref doffp);
                lr[1] ^= streamtoword(data, ref doffp);
                encipher(lr, 0);
                this.S[i] = lr[0];
                this.S[i + 1] = lr[1];
            }
        }

        private byte[] crypt_raw(byte[] data, byte[] salt, int log_rounds)
        {
            // Validate the salt
            int real_salt_length = salt.Length;
            if (real_salt_length != BCrypt.BCRYPT_SALT_LEN)
                throw new Exception(String.Format("Required a salt of size {0}, received one of size {1}",
                    BCRYPT_SALT_LEN, real_salt_length));

            // The upper bound of 31 keeps 1 << log_rounds within 32 bits.
            if ((log_rounds < BCRYPT_MIN_ROUNDS) || (log_rounds > 31))
            {
                throw new ArgumentException("Bad number of rounds");
            }

            uint rounds, i;
            uint j;
            uint[] ciphertext = (uint[])BCrypt.bf_crypt_ciphertext.Clone();
            uint clen = (uint)ciphertext.Length;

            rounds = (uint)(1 << log_rounds);

            this.init_key();
            this.ekskey(salt, data);
            // Alternates password and salt, 2^log_rounds times; 10 gives 1024 iterations.
            do
            {
                this.key(data);
                this.key(salt);
            } while (--rounds > 0);

            // Encrypts the 24-byte constant 64 times with the final state, as three 8-byte blocks
            // per pass.
            for (i = 0; i < 64; i++)
            {
                for (j = 0; j < (clen >> 1); j++)
                {
                    this.encipher(ciphertext, (int)(j << 1));
                }
            }

            // Six words are written big-endian, giving 24 bytes.
            byte[] ret = new byte[clen * 4];
            for (i = 0, j = 0; i < clen; i++)
            {
                ret[j++] = (byte)((ciphertext[i] >> 24) & 0xff);
                ret[j++] = (byte)((ciphertext[i] >> 16) & 0xff);
                ret[j++] = (byte)((ciphertext[i] >> 8) & 0xff);
                ret[j++] = (byte)(ciphertext[i] & 0xff);
            }

            return ret;
        }
    }

    /// <summary>
    /// Thrown by HashPassword when the salt or stored hash has an unrecognised version, revision or
    /// rounds field.
    /// </summary>
    public class SaltParseException : ApplicationException
    {
        public SaltParseException()
            : base()
        { }

        public SaltParseException(string message)
            : base(message)
        { }

        public SaltParseException(string message, Exception innerException)
            : base(message, innerException)
        { }

        protected SaltParseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }
}
