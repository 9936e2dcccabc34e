// Stand-in for the RecaptchaNet library (the client of the captcha verification service). The
// service cannot be had: the stand-in plays it in memory, issuing challenges with their answers
// for a private key and checking each answer once.
using System;
using System.Collections.Generic;

namespace RecaptchaNet
{
    public class RecaptchaVerificator
    {
        private static readonly Dictionary<string, KeyValuePair<string, string>> _issued = new Dictionary<string, KeyValuePair<string, string>>();

        private readonly string _privateKey;

        public RecaptchaVerificator(string privateKey)
        {
            _privateKey = privateKey;
        }

        /// <summary>Issues a challenge for the key; returns the challenge and its answer.</summary>
        public static KeyValuePair<string, string> IssueChallenge(string privateKey)
        {
            string challenge = Guid.NewGuid().ToString("N");
            string answer = new Random(challenge.GetHashCode()).Next(100000, 999999).ToString();
            lock (_issued)
                _issued[challenge] = new KeyValuePair<string, string>(privateKey, answer);
            return new KeyValuePair<string, string>(challenge, answer);
        }

        /// <summary>
        /// True when the challenge was issued for this verificator's key and the response is its
        /// answer; a challenge can be checked only once.
        /// </summary>
        public bool VerifyCaptcha(string remoteIp, string challenge, string response)
        {
            if (challenge == null)
                return false;
            KeyValuePair<string, string> issued;
            lock (_issued)
            {
                if (!_issued.TryGetValue(challenge, out issued))
                    return false;
                _issued.Remove(challenge);
            }
            return issued.Key == _privateKey && issued.Value == response;
        }
    }
}
