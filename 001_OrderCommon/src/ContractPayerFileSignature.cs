using System;

namespace Order.Common
{
    /// <summary>
    /// One customer's signature on one document file; DocumentFile, Customer and Signature together
    /// make up the record.
    /// </summary>
    [global::System.Serializable]
    public class ContractPayerFileSignature : global::ORM.Engine.BaseObject
	{
		/// <summary>
		/// Hides the inherited AllBaseAttributes through new.
		/// </summary>
		public new static global::ORM.Engine.PathsCollection AllBaseAttributes { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return default(global::ORM.Engine.PathsCollection); } }

		/// <summary>
		/// PK
		/// </summary>
		public int ID
        {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return default(int); }
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { }
		}

		/// <summary>
		/// Typed as the base DocumentFile, so a subtype such as ContractAgreementFile can be the
		/// signed file.
		/// </summary>
		public DocumentFile DocumentFile { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return default(DocumentFile); } [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

		public Customer Customer { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return default(Customer); } [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }

		/// <summary>
		/// Signature stored as raw bytes, with no format enforced by this type.
		/// </summary>
		public byte[] Signature { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return default(byte[]); } [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { } }
	}
}
