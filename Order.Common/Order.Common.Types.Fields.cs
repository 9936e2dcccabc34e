// Field names of the participant tables that the entities in Order.Common.Participant.*.cs read and
// write through GetValue/SetValue. Each name is also the entity property of that name, so paths and
// criteria built from these fields read the same value.
namespace Order.Common.Types
{
    /// <summary>
    /// Nests the certificate table's names as DataMoving.DigitCertificate.Fields, so a short name
    /// such as ID or Participant is read with its table and is not confused with the same name of
    /// another table.
    /// </summary>
    public static class DataMoving
    {
        public static class DigitCertificate
        {
            public static class Fields
            {
                /// <summary>
                /// The names are kept in alphabetical order.
                /// </summary>
                public const string AdditionalInformation = "AdditionalInformation";
                public const string ClientID = "ClientID";
                public const string CompanyName = "CompanyName";
                public const string CreateDate = "CreateDate";
                public const string EMail = "EMail";
                public const string ExpirationDate = "ExpirationDate";
                public const string FIO = "FIO";
                public const string FksEmployeeChangeDate = "FksEmployeeChangeDate";
                public const string FksEmployeeId = "FksEmployeeId";
                public const string ID = "ID";
                public const string INN = "INN";
                public const string IsIndividual = "IsIndividual";
                public const string Issued = "Issued";
                public const string IssuerName = "IssuerName";
                public const string KPP = "KPP";
                public const string Login = "Login";
                public const string OtcEmployeeId = "OtcEmployeeId";
                public const string OtcLastChangeDate = "OtcLastChangeDate";
                public const string OwnerType = "OwnerType";
                public const string Participant = "Participant";
                public const string ParticipantType = "ParticipantType";
                public const string Phone = "Phone";
                public const string Post = "Post";
                public const string SerialNumber = "SerialNumber";
                public const string Status = "Status";
                public const string Thumbprint = "Thumbprint";
                public const string WarrantExpirationDate = "WarrantExpirationDate";
            }
        }
    }

    public static class ParticipantInterestGoods
    {
        public static class Fields
        {
            /// <summary>
            /// Each constant's value is its own name as a string; changing a value changes the
            /// field that every path or criterion built from it addresses, while renaming only the
            /// constant does not.
            /// </summary>
            public const string ID = "ID";
            public const string Participant = "Participant";
            public const string OKDP = "OKDP";
        }
    }

    /// <summary>
    /// Unlike the goods and regions tables beside it, this one has no Participant field: only its
    /// ID and the two procedure price bounds.
    /// </summary>
    public static class ParticipantInterestParameterses
    {
        public static class Fields
        {
            public const string ID = "ID";
            /// <summary>
            /// Min and Max are separate fields; nothing here keeps Min at or below Max.
            /// </summary>
            public const string ProcedurePriceMin = "ProcedurePriceMin";
            public const string ProcedurePriceMax = "ProcedurePriceMax";
        }
    }

    public static class ParticipantInterestRegions
    {
        public static class Fields
        {
            public const string ID = "ID";
            public const string Participant = "Participant";
            public const string Region = "Region";
        }
    }

    /// <summary>
    /// This table has no ID field, and it names its participant link ParticipantId rather than the
    /// Participant used by the certificate and interest tables.
    /// </summary>
    public static class ParticipantSignatures
    {
        public static class Fields
        {
            public const string ParticipantId = "ParticipantId";
            public const string ParticipantCertIssuer = "ParticipantCertIssuer";
            public const string ParticipantCertSerial = "ParticipantCertSerial";
            public const string ParticipantCertHash = "ParticipantCertHash";
            public const string SignatureFileGuid = "SignatureFileGuid";
        }
    }
}
