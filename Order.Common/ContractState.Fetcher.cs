/*
 * Filters stored contract states in memory: each By call adds a predicate and returns the same
 * fetcher for chaining, and Fetch keeps states matching every predicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	public partial class ContractState
	{
		/// <summary>A query over the stored contract states; a state's constant ID is its fixed ID.</summary>
		public static new ContractStateFetcher Fetcher
		{
			// A fresh fetcher per access, so conditions never carry over between queries.
			get { return new ContractStateFetcher(); }
		}
	}

	public class ContractStateFetcher
	{
		private readonly List<Func<ContractState, bool>> _conditions = new List<Func<ContractState, bool>>();

		public ContractStateFetcher ByConstIdArch(object constId)
		{
			_conditions.Add(s => Convert.ToInt32(constId) == s.ID);
			return this;
		}

		public ContractStateFetcher ByIDArch(object id)
		{
			return ByConstIdArch(id);
		}

		public List<ContractState> Fetch()
		{
			// With no conditions, All is true and every stored state is returned.
			return BaseObject.SearchByAttributes<ContractState>().Where(s => _conditions.All(c => c(s))).ToList();
		}

		public ContractState FetchOne()
		{
			return Fetch().FirstOrDefault();
		}
	}
}
