/*
 * Describes a document file attached to a contract agreement. It extends DocumentFile with two
 * references to ContractAgreement and two signature byte arrays. Each property reads and writes
 * through the base object's Get and Set under a string key equal to its name, so each key must
 * match the stored attribute name. Whether these files may be edited, deleted or added is decided
 * on ContractAgreement, not here: CanEditOrDeleteFiles becomes false once IsContractAgreed is
 * true.
 */
using System;

namespace Order.Common
{
    [global::System.Serializable]
    public class ContractAgreementFile : DocumentFile
	{
		/// <summary>
		/// Declared with new, so this static hides the member of the same name on DocumentFile;
		/// which one a caller gets depends on the static type it names.
		/// </summary>
		public new static global::ORM.Engine.PathsCollection AllBaseAttributes { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return default(global::ORM.Engine.PathsCollection); } }

        /// <summary>
        /// Согласие
        /// </summary>
        public ContractAgreement ContractAgreement { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return Get<ContractAgreement>("ContractAgreement"); } [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { Set("ContractAgreement", value); } }

        /// <summary>
        /// Согласие скрытое
        /// </summary>
        public ContractAgreement Hidden { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return Get<ContractAgreement>("Hidden"); } [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { Set("Hidden", value); } }

        /// <summary>
        /// Подписи участников
        /// </summary>
        public byte[] ParticipantSignature { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return Get<byte[]>("ParticipantSignature"); } [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { Set("ParticipantSignature", value); } }

		/// <summary>
		/// Stored as raw bytes with no format or length check here; null and empty arrays go
		/// straight to Set.
		/// </summary>
		public byte[] CustomerManagerSignature { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return Get<byte[]>("CustomerManagerSignature"); } [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { Set("CustomerManagerSignature", value); } }
	}
}
