using ORM.Engine;

namespace Order.Common.Documents.Generating
{
	public abstract partial class ProtocolDocumentGenerator
	{
		/// <summary>The protocol generators name no template or data object key when created.</summary>
		protected ProtocolDocumentGenerator() : base(null, null)
		{
		}

		/// <summary>The object the protocol document is generated for (the generator's data object).</summary>
		protected BaseObject ParentObject
		{
			get { return DataObject; }
		}
	}
}
