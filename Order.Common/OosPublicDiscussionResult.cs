/*
 * Represents a stored public discussion of results as an ORM object, with a lookup used during
 * import. Its scalar and reference properties read and write named attributes through the base
 * class's Get and Set. Its stages and files are exposed as child lists fetched by name. A
 * discussion is matched by the pair of its number and revision. It refers to a phase, a customer
 * and a reduction, while stage and file objects refer back to it through their own
 * PublicDiscussionResult attributes.
 */
using System;
using System.Collections;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Общественное обсуждение результатов
    /// </summary>
    [Serializable]
    public class OosPublicDiscussionResult : BaseObject
    {
        #region Methods

        /// <summary>
        /// Finds a discussion for import by its number and revision; null when none is stored.
        /// </summary>
        public static OosPublicDiscussionResult GetForImport(
            string publicDiscussionNum, string revisionNumber)
        {
            // The filter keys are spelled exactly like the attribute names used by the
            // PublicDiscussionNum and RevisionNumber properties, so renaming an attribute means
            // changing both places. If several stored rows share the same number and revision,
            // FirstOrDefault returns whichever one the search sequence yields first.
            return SearchByAttributes<OosPublicDiscussionResult>(new Hashtable
            {
                { "PublicDiscussionNum", publicDiscussionNum },
                { "RevisionNumber", revisionNumber }
            }).FirstOrDefault();
        }

        #endregion

        #region Properties

        public static PathsCollection AllBaseAttributes { get => default; }
        public int ID { get => Get<int>("ID"); set { Set("ID", value); } }
        public string PublicDiscussionNum { get => Get<string>("PublicDiscussionNum"); set { Set("PublicDiscussionNum", value); } }
        public string RevisionNumber { get => Get<string>("RevisionNumber"); set { Set("RevisionNumber", value); } }
        public DateTime PublishDate { get => Get<DateTime>("PublishDate"); set { Set("PublishDate", value); } }
        /// <summary>
        /// Nullable, unlike PublishDate, so a discussion that was never updated can carry no value
        /// here.
        /// </summary>
        public DateTime? UpdatePublishDate { get => Get<DateTime?>("UpdatePublishDate"); set { Set("UpdatePublishDate", value); } }
        public OosPublicDiscussionResultPhase Phase { get => Get<OosPublicDiscussionResultPhase>("Phase"); set { Set("Phase", value); } }
        public Customer Customer { get => Get<Customer>("Customer"); set { Set("Customer", value); } }
        public string PlanNumber { get => Get<string>("PlanNumber"); set { Set("PlanNumber", value); } }
        public string PositionNumber { get => Get<string>("PositionNumber"); set { Set("PositionNumber", value); } }
        public string PlanObjectInfo { get => Get<string>("PlanObjectInfo"); set { Set("PlanObjectInfo", value); } }
        public int Year { get => Get<int>("Year"); set { Set("Year", value); } }
        public decimal PlanContractMaxPrice { get => Get<decimal>("PlanContractMaxPrice"); set { Set("PlanContractMaxPrice", value); } }
        public Reduction Reduction { get => Get<Reduction>("Reduction"); set { Set("Reduction", value); } }
        public int? LotNumber { get => Get<int?>("LotNumber"); set { Set("LotNumber", value); } }
        public string ObjectInfo { get => Get<string>("ObjectInfo"); set { Set("ObjectInfo", value); } }
        /// <summary>
        /// Nullable, unlike PlanContractMaxPrice, so the contract price may be absent while the
        /// plan price is always a plain decimal.
        /// </summary>
        public decimal? ContractMaxPrice { get => Get<decimal?>("ContractMaxPrice"); set { Set("ContractMaxPrice", value); } }
        public string Place { get => Get<string>("Place"); set { Set("Place", value); } }
        public DateTime Date { get => Get<DateTime>("Date"); set { Set("Date", value); } }
        /// <summary>
        /// Stages and Files have no setters, so callers work with the list GetChildList returns and
        /// cannot assign a new one.
        /// </summary>
        public ChildList Stages { get => GetChildList("Stages"); }

        public ChildList Files { get => GetChildList("Files"); }

        #endregion

    }
}
