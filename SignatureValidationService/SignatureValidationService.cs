/*
 * Provides a factory that builds a generic service client bound to the ISignatureValidationService
 * contract from a remote address. It also defines two data contracts in the Contract namespace.
 * SignatureInfo derives from ValidationResult, so a SignatureInfo also carries Valid and
 * ErrorMessage. Contract and member names are set explicitly, so their serialized names stay fixed
 * even if the C# members are renamed.
 */
namespace SignatureValidationService {

    public static class ClientFactory
    {

        /// <summary>
        /// Конструктор сервиса
        /// </summary>
        /// <param name="remoteAddress">Адрес сервиса</param>
        /// <returns>Клиент сервиса</returns>
        public static global::Services.Common.Utils.ServiceClient<global::SignatureValidationService.Contract.ISignatureValidationService> Create(string remoteAddress)
        {
            // The address is passed through unchanged, and each call constructs a new client
            // rather than reusing one.
            return new global::Services.Common.Utils.ServiceClient<global::SignatureValidationService.Contract.ISignatureValidationService>(remoteAddress);
        }
    }
}

namespace SignatureValidationService.Contract {

    /// <summary>
    /// Serializable allows runtime binary serialization. DataContract makes DataContractSerializer
    /// write only the members marked DataMember, which here is every field.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SignatureInfo")]
    public class SignatureInfo : global::SignatureValidationService.Contract.ValidationResult
    {
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Name="Attached")]
        public bool Attached;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Name="Certificate")]
        public byte[] Certificate;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Name="ContentLength")]
        public long ContentLength;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Name="Content")]
        public byte[] Content;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Name="DateIsPresent")]
        public bool DateIsPresent;
        
        /// <summary>
        /// DateTime is a value type and cannot be null, so Date holds DateTime.MinValue unless it
        /// is assigned.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name="Date")]
        public global::System.DateTime Date;
        
        public SignatureInfo()
        {}
    }

    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ValidationResult")]
    public class ValidationResult
    {
        
        /// <summary>
        /// An instance that is never filled in reads as invalid, because a bool defaults to false
        /// and ErrorMessage defaults to null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name="Valid")]
        public bool Valid;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Name="ErrorMessage")]
        public string ErrorMessage;
        
        public ValidationResult()
        {}
    }
}
