/*
 * Records a participant signature: the participant's numeric id, the certificate's issuer, serial
 * and hash, and a GUID string that names the signature file. Values are kept in BaseObject storage
 * keyed by ParticipantSignatures.Fields. AllBaseAttributes returns a new collection of these five
 * paths. Unlike the other classes here, it has no ID field, and the paths start with
 * ParticipantId.
 */
using System;
using ORM.Engine;
using Order.Common.Types;
using Telsavel.Models;

namespace Order.Common
{
    [Serializable]
    public class ParticipantSignature : BaseObject
    {
        #region ПоляКласса
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                PathsCollection allpaths = new PathsCollection();
                allpaths.Add(new Path(typeof(ParticipantSignature), ParticipantSignatures.Fields.ParticipantId));
                allpaths.Add(new Path(typeof(ParticipantSignature), ParticipantSignatures.Fields.ParticipantCertIssuer));
                allpaths.Add(new Path(typeof(ParticipantSignature), ParticipantSignatures.Fields.ParticipantCertSerial));
                allpaths.Add(new Path(typeof(ParticipantSignature), ParticipantSignatures.Fields.ParticipantCertHash));
                allpaths.Add(new Path(typeof(ParticipantSignature), ParticipantSignatures.Fields.SignatureFileGuid));
                return allpaths;
            }
        }
        #endregion //ПоляКласса

        #region СвойстваОбъекта

        /// <summary>
        /// A plain int id rather than a loaded Participant object, so reading it does not load the
        /// participant.
        /// </summary>
        public int ParticipantId
        {
            get { return GetValue<int>(ParticipantSignatures.Fields.ParticipantId); }
            set { SetValue(ParticipantSignatures.Fields.ParticipantId, value); }
        }

        /// <summary>
        /// Issuer, serial and hash together identify the signing certificate. They mirror the
        /// issuer, serial and thumbprint used by the certificate lookup.
        /// </summary>
        public string ParticipantCertIssuer
        {
            get { return GetValue<string>(ParticipantSignatures.Fields.ParticipantCertIssuer); }
            set { SetValue(ParticipantSignatures.Fields.ParticipantCertIssuer, value); }
        }

        public string ParticipantCertSerial
        {
            get { return GetValue<string>(ParticipantSignatures.Fields.ParticipantCertSerial); }
            set { SetValue(ParticipantSignatures.Fields.ParticipantCertSerial, value); }
        }
        
        /// <summary>
        /// Kept as a string, so its format is not checked by this class.
        /// </summary>
        public string ParticipantCertHash
        {
            get { return GetValue<string>(ParticipantSignatures.Fields.ParticipantCertHash); }
            set { SetValue(ParticipantSignatures.Fields.ParticipantCertHash, value); }
        }

        /// <summary>
        /// A string rather than System.Guid, so any text can be stored and no parsing happens here.
        /// </summary>
        public string SignatureFileGuid
        {
            get { return GetValue<string>(ParticipantSignatures.Fields.SignatureFileGuid); }
            set { SetValue(ParticipantSignatures.Fields.SignatureFileGuid, value); }
        }
        
        #endregion
    }
}
