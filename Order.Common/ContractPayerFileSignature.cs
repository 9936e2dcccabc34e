/*
 * Ties one signature, held as raw bytes, to a document file and a customer. Each value is kept in
 * the base object under a string key matching the property name, read with Get and written with
 * Set.
 */
using System;

namespace Order.Common
{
    [global::System.Serializable]
    public class ContractPayerFileSignature : global::ORM.Engine.BaseObject
	{
		public new static global::ORM.Engine.PathsCollection AllBaseAttributes { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return default(global::ORM.Engine.PathsCollection); } }

		/// <summary>
		/// PK
		/// </summary>
		public int ID
        {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return Get<int>("ID"); }
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { Set("ID", value); }
		}

		/// <summary>
		/// DocumentFile is the base type of ContractAgreementFile, so an agreement file can be
		/// stored here as well as any other document file.
		/// </summary>
		public DocumentFile DocumentFile { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return Get<DocumentFile>("DocumentFile"); } [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { Set("DocumentFile", value); } }

		public Customer Customer { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return Get<Customer>("Customer"); } [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { Set("Customer", value); } }

		/// <summary>
		/// Nothing here ties these bytes to the content of DocumentFile; the setter stores whatever
		/// array it is given, null included.
		/// </summary>
		public byte[] Signature { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return Get<byte[]>("Signature"); } [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { Set("Signature", value); } }
	}
}
