using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common.Documents.Generating
{
	public abstract partial class ProtocolDocumentGenerator
	{
		/// <summary>A protocol's document made from the template with the ID.</summary>
		protected ProtocolDocumentGenerator(object templatePrimaryKey, object protocolPrimaryKey) : base(templatePrimaryKey, protocolPrimaryKey)
		{
		}

		/// <summary>The protocol with the ID (the generator's data object); null when there is none.</summary>
		protected override BaseObject SelectDataObject(object primaryKey)
		{
			return primaryKey == null ? null : BaseObject.LoadObject<ReductionProtocol>(System.Convert.ToInt32(primaryKey));
		}

		/// <summary>The object the protocol document is generated for (the generator's data object).</summary>
		protected BaseObject ParentObject
		{
			get { return DataObject; }
		}

		/// <summary>The commission's results of the given kind.</summary>
		protected virtual List<CommissionResultInfo> SelectCommissionResults(CommissionResultsType type)
		{
			return GetCommissionResultInfos(Protocol.CommissionResults, type).ToList();
		}

		/// <summary>Adds the present and the absent commission members to the lists.</summary>
		protected virtual void InitCommissionUserLists(ref List<CommissionUser> presentCommissionUsers, ref List<CommissionUser> absentCommissionUsers)
		{
			presentCommissionUsers.AddRange(PresentCommissionUsers);
			absentCommissionUsers.AddRange(AbsentCommissionUsers);
		}

		/// <summary>Short name of a vote result: the result's name.</summary>
		protected virtual string GetCommissionResultName(CommissionResult res)
		{
			return res.Name;
		}

		/// <summary>Name of a member's vote result: the result's name.</summary>
		protected virtual string GetCommissionUserResultName(CommissionResult res)
		{
			return res.Name;
		}

		/// <summary>Full name of a member's vote result: the result's name.</summary>
		protected virtual string GetCommissionUserResultFullName(CommissionResult result)
		{
			return result.Name;
		}
	}
}
