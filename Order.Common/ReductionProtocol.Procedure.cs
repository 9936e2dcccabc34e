using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	/// <summary>
	/// The object a reduction protocol is drawn up on: a lot object, or a set of lot objects for a
	/// summary protocol.
	/// </summary>
	public interface IReductionProtocolProcedure
	{
		int ID { get; }

		/// <summary>Номер лота в процедуре</summary>
		int Number { get; }

		/// <summary>The customers' delivery places of the procedure object.</summary>
		ReductionCustomerManager ReductionCustomerManager { get; }
	}

	public partial class ReductionLotObject : IReductionProtocolProcedure
	{
		/// <summary>Номер лота в процедуре</summary>
		public int Number { get { return GetValue<int>("Number"); } set { SetValue("Number", value); } }

		public ReductionCustomerManager ReductionCustomerManager { get { return new ReductionCustomerManager(); } }
	}

	public partial class ReductionLotObjectsContainer : IReductionProtocolProcedure
	{
		/// <summary>Номер лота в процедуре</summary>
		public int Number { get { return GetValue<int>("Number"); } set { SetValue("Number", value); } }

		public ReductionCustomerManager ReductionCustomerManager { get { return new ReductionCustomerManager(); } }
	}

	/// <summary>Reads the customers' delivery places of lots.</summary>
	public class ReductionCustomerManager
	{
		/// <summary>The stored delivery places of the procedure object with the ID, in stored order.</summary>
		public IEnumerable<CustomerLotDeliveryPlace> GetCustomerLotDeliveryPlaces(int procedureId)
		{
			return BaseObject.SearchByAttributes<CustomerLotDeliveryPlace>(new Hashtable { { "ProcedureID", procedureId } });
		}
	}

	/// <summary>A customer's place of delivery for a lot (procedure object).</summary>
	public class CustomerLotDeliveryPlace : BaseObject
	{
		/// <summary>ID of the lot object or set of lot objects</summary>
		public int ProcedureID { get { return GetValue<int>("ProcedureID"); } set { SetValue("ProcedureID", value); } }

		public DeliveryPlace DeliveryPlace { get { return GetValue<DeliveryPlace>("DeliveryPlace"); } set { SetValue("DeliveryPlace", value); } }
	}

	/// <summary>Место доставки</summary>
	public class DeliveryPlace : BaseObject
	{
		public string Name { get { return GetValue<string>("Name"); } set { SetValue("Name", value); } }
	}

	public partial class ReductionProtocol
	{
		/// <summary>ID of the customer (organizer) the protocol is issued for</summary>
		public int SellerOrganizationInfo { get { return GetValue<int>("SellerOrganizationInfo"); } set { SetValue("SellerOrganizationInfo", value); } }

		/// <summary>Количество заявок по видам: the stored counts of this protocol</summary>
		public List<ProtocolVoteCount> TotalVoteCounts
		{
			get { return new ChildList(this, typeof(ProtocolVoteCount), "Protocol").Cast<ProtocolVoteCount>().ToList(); }
		}
	}

	/// <summary>A number of applications (votes) counted for a protocol.</summary>
	public class ProtocolVoteCount : BaseObject
	{
		public ReductionProtocol Protocol { get { return GetValue<ReductionProtocol>("Protocol"); } set { SetValue("Protocol", value); } }

		public int VoteCount { get { return GetValue<int>("VoteCount"); } set { SetValue("VoteCount", value); } }
	}

	/// <summary>Finds customers.</summary>
	public class CustomerManager
	{
		/// <summary>The stored customer with the ID; null when there is none.</summary>
		public Customer GetCustomer(int customerId)
		{
			return BaseObject.LoadObject<Customer>(customerId);
		}
	}
}
