using System.Collections.Generic;

namespace Order.Common.Documents.Generating
{
	public abstract partial class ProtocolDocumentGenerator
	{
		/// <summary>The texts printed for the values of the protocol (results of the voting, ...).</summary>
		public DisplayStringOptions DisplayStringOptions { get; set; } = new DisplayStringOptions();
	}

	/// <summary>Texts of the protocol's values: Options.Fields.Voting.VoteEnums.</summary>
	public class DisplayStringOptions
	{
		public DisplayStringOptionSet Options { get; set; } = new DisplayStringOptionSet();
	}

	public class DisplayStringOptionSet
	{
		public DisplayStringFieldOptions Fields { get; set; } = new DisplayStringFieldOptions();
	}

	public class DisplayStringFieldOptions
	{
		public VotingDisplayOptions Voting { get; set; } = new VotingDisplayOptions();
	}

	public class VotingDisplayOptions
	{
		/// <summary>The text of each result (vote) type.</summary>
		public List<VoteEnumDisplayString> VoteEnums { get; set; } = new List<VoteEnumDisplayString>();
	}

	/// <summary>The text printed for a result (vote) type.</summary>
	public class VoteEnumDisplayString
	{
		public int VoteType { get; set; }
		public string StringValue { get; set; }
	}
}
