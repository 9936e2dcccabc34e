/*
 * Declares a WCF service contract for signature handling, where each member is an operation that
 * clients can call remotely; the interface itself holds no state and sets no order of calls.
 */
#pragma warning disable
using System.ServiceModel;

namespace SignatureValidationService.Contract
{
	[ServiceContract]
	public interface ISignatureValidationService
	{
		/// <summary>
		/// The Try operations hand back a ValidationResult, while their Verify counterparts return
		/// nothing to the caller.
		/// </summary>
		[OperationContract]
		ValidationResult TryVerifyAttachedSignature(object signature);

		[OperationContract]
		ValidationResult TryVerifyDetachedSignature(object data, object signature);

		[OperationContract]
		void VerifyAttachedSignature(object signature);

		[OperationContract]
		void VerifyDetachedSignature(object data, object signature);

		[OperationContract]
		void VerifyXmlSignature(object signature);

		/// <summary>
		/// The file operations identify their data by a guid string instead of receiving the data
		/// itself.
		/// </summary>
		[OperationContract]
		void VerifyFileSignature(string guid);

		[OperationContract]
		void VerifyFileDetachedSignature(string guid, object signature);

		[OperationContract]
		ValidationResult TryVerifyFileDetachedSignature(string guid, object signature);

		[OperationContract]
		byte[] ExtractCertificate(object signature);

		[OperationContract]
		byte[] ExtractMessage(object signature);

		[OperationContract]
		string ExtractMessageString(object signature);

		[OperationContract]
		SignatureInfo VerifySignature(object data, object signature);

		/// <summary>
		/// Unlike the other file operations, this one takes the signature as a path string rather
		/// than an object.
		/// </summary>
		[OperationContract]
		SignatureInfo VerifyFileSignatureExt(string guid, string signaturePath);
	}
}
