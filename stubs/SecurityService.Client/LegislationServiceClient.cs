// Stand-in for the WCF client of the platform's legislation service
// (SecurityService.Client.LegislationServiceReference.LegislationServiceClient). The service
// itself cannot be had: the client builds the unsigned document of each request from the request
// and keeps the requests and the nonces it issued in memory.
using System;
using System.Collections.Generic;
using System.Security;

namespace SecurityService.Client.LegislationServiceReference
{
    public class LegislationServiceClient : IDisposable
    {
        private static readonly List<string> _requests = new List<string>();
        private static readonly List<string> _nonces = new List<string>();

        /// <summary>The unsigned documents issued so far, oldest first.</summary>
        public static IList<string> Requests
        {
            get { lock (_requests) return _requests.ToArray(); }
        }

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

        private static string Escape(object value)
        {
            return value == null ? string.Empty : SecurityElement.Escape(value.ToString());
        }

        private static string Document(string type, int id, params KeyValuePair<string, object>[] fields)
        {
            string body = string.Empty;
            foreach (KeyValuePair<string, object> field in fields)
                body += "<" + field.Key + ">" + Escape(field.Value) + "</" + field.Key + ">";
            string xml = string.Format("<Document type=\"{0}\"><Action Id=\"{1}\">{2}</Action></Document>", type, id, body);
            lock (_requests)
                _requests.Add(xml);
            return xml;
        }

        private static KeyValuePair<string, object> Field(string name, object value)
        {
            return new KeyValuePair<string, object>(name, value);
        }

        public string GetResetFirstProtocolXml(int reductionProtocolId, string comment, int customerDigitCertificateId)
        {
            return Document("ResetFirstProtocol", reductionProtocolId, Field("Comment", comment), Field("CustomerDigitCertificateId", customerDigitCertificateId));
        }

        public string GetResetSecondProtocolXml(int reductionProtocolId, string comment, int customerDigitCertificateId)
        {
            return Document("ResetSecondProtocol", reductionProtocolId, Field("Comment", comment), Field("CustomerDigitCertificateId", customerDigitCertificateId));
        }

        public string GetResetSingleProtocolXml(int reductionProtocolId, string comment, int customerDigitCertificateId)
        {
            return Document("ResetSingleProtocol", reductionProtocolId, Field("Comment", comment), Field("CustomerDigitCertificateId", customerDigitCertificateId));
        }

        public string GetResetCancelContractProtocolXml(int cancelContractProtocolId, string comment, int customerDigitCertificateId)
        {
            return Document("ResetCancelContractProtocol", cancelContractProtocolId, Field("Comment", comment), Field("CustomerDigitCertificateId", customerDigitCertificateId));
        }

        public string GetCancelParticipantXml(int lotParticipantId)
        {
            return Document("CancelParticipant", lotParticipantId);
        }

        public string GetSendContractTemplateXml(int contractId, int customerDigitCertificateId)
        {
            return Document("SendContractTemplate", contractId, Field("CustomerDigitCertificateId", customerDigitCertificateId));
        }

        public string GetContractActionXml(int contractId, string actionType)
        {
            return Document("ContractAction", contractId, Field("ActionType", actionType));
        }

        public void Dispose()
        {
        }
    }
}
