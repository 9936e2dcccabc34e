using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    // What the contract asks of its procedure: the project and its type, the winners and how many are needed.
    public partial class Reduction
    {
        /// <summary>The procedure's project and project type.</summary>
        public ReductionProjectAndTypeInfo ProjectAndTypeInfo
        {
            get { return new ReductionProjectAndTypeInfo(this); }
        }

        /// <summary>Количество победителей: how many winners the procedure needs.</summary>
        public int Kol { get { return GetValue<int>("Kol"); } set { SetValue("Kol", value); } }

        /// <summary>The procedure's winning offers (not withdrawn).</summary>
        public List<LotParticipant> GetWinners()
        {
            return SearchByAttributes<LotParticipant>(new Hashtable { { "Reduction", this }, { "IsWinner", true }, { "IsCancel", false } })
                .ToList();
        }
    }

    public partial class Reduction
    {
        /// <summary>A fetcher of this reduction (read again from the store); Add names attributes to load.</summary>
        public new ReductionSelfFetcher Fetcher
        {
            get { return new ReductionSelfFetcher(this); }
        }

        /// <summary>A filter over the stored contracts of this reduction.</summary>
        public ReductionContractsFilter GetContractsFilter()
        {
            return new ReductionContractsFilter(this);
        }
    }

    public class ReductionSelfFetcher
    {
        private readonly Reduction _reduction;

        public ReductionSelfFetcher(Reduction reduction)
        {
            _reduction = reduction;
        }

        public ReductionSelfFetcher Add(Path path)
        {
            return this;
        }

        /// <summary>The stored reduction with this one's ID (this one when it is not stored).</summary>
        public Reduction FetchOne()
        {
            return BaseObject.LoadObject<Reduction>(_reduction.ObjectID) ?? _reduction;
        }
    }

    public class ReductionContractsFilter
    {
        private readonly Reduction _reduction;
        private int? _contractId;

        public ReductionContractsFilter(Reduction reduction)
        {
            _reduction = reduction;
        }

        public ReductionContractsFilter ByIdArch(int contractId)
        {
            _contractId = contractId;
            return this;
        }

        public ReductionContracts Fetch()
        {
            return new ReductionContracts(BaseObject.SearchByAttributes<Contract>(new Hashtable { { "Reduction", _reduction } })
                .Where(c => _contractId == null || c.ID == _contractId.Value)
                .ToList());
        }
    }

    /// <summary>Contracts of a reduction.</summary>
    public class ReductionContracts : List<Contract>
    {
        public ReductionContracts(IEnumerable<Contract> contracts) : base(contracts)
        {
        }

        /// <summary>The stored T that refer to these contracts (through their Contract attribute); the name names the relation.</summary>
        public ReductionContractValues<T> Value<T>(string name) where T : BaseObject
        {
            return new ReductionContractValues<T>(ORManager.GetObjectCollection(new Criteria(typeof(T), new Filter(Criterion.Create("Contract", this, CriterionOperator.In))))
                .Cast<T>());
        }
    }

    public class ReductionContractValues<T> : List<T> where T : BaseObject
    {
        public ReductionContractValues(IEnumerable<T> values) : base(values)
        {
        }

        /// <summary>The one value that passes (null when none); more than one is an error.</summary>
        public BaseObject SingleItemOrDefault(Func<T, bool> predicate)
        {
            return this.Where(predicate).SingleOrDefault();
        }
    }

    /// <summary>A procedure with its project and project type.</summary>
    public class ReductionProjectAndTypeInfo
    {
        public ReductionProjectAndTypeInfo(Reduction reduction)
        {
            Reduction = reduction;
        }

        public Reduction Reduction { get; }

        public ReductionProject Project
        {
            get { return Reduction.GetValue<ReductionProject>("Project"); }
        }

        public ReductionProjectType ProjectType
        {
            get { return Reduction.GetValue<ReductionProjectType>("ProjectType"); }
        }
    }

    /// <summary>The project of a procedure.</summary>
    [Serializable]
    public class ReductionProject : BaseObject
    {
        public int ID { get; set; }

        /// <summary>The place of delivery is given by both (two or three) address flags.</summary>
        public bool PlaceOfProvideTwoOrThreeFlags { get; set; }
    }

    /// <summary>The type of a procedure's project.</summary>
    [Serializable]
    public class ReductionProjectType : BaseObject
    {
        public int ID { get; set; }

        public string Code { get; set; }

        /// <summary>The project is of the K2 kind.</summary>
        public bool IsK2
        {
            get { return Code == "K2"; }
        }
    }

    /// <summary>The order states of a winner (LotParticipant.CurrentOrderState).</summary>
    public static class CurrentOrderState
    {
        public const int ActiveParticipantId = 1;
        public const int AbandonedParticipantId = 2;
    }

    public partial class LotParticipant
    {
        /// <summary>The winner's order state (see CurrentOrderState).</summary>
        public int CurrentOrderState { get { return GetValue<int>("CurrentOrderState"); } set { SetValue("CurrentOrderState", value); } }
    }
}
