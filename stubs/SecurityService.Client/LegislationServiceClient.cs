// Stand-in for the WCF client of the platform's legislation service
// (SecurityService.Client.LegislationServiceReference.LegislationServiceClient). The service
// itself cannot be had: the client issues the nonces the documents are signed with and keeps them
// in memory.
using System;
using System.Collections.Generic;

namespace SecurityService.Client.LegislationServiceReference
{
    public class LegislationServiceClient : IDisposable
    {
        private static readonly List<string> _nonces = new List<string>();

        /// <summary>The nonces issued so far, oldest first.</summary>
        public static IList<string> Nonces
        {
            get { lock (_nonces) return _nonces.ToArray(); }
        }

        /// <summary>A fresh nonce document.</summary>
        public string GetNonceXml()
        {
            string nonce = "<Nonce>" + Guid.NewGuid().ToString("N") + "</Nonce>";
            lock (_nonces)
                _nonces.Add(nonce);
            return nonce;
        }

        public void Dispose()
        {
        }
    }
}
