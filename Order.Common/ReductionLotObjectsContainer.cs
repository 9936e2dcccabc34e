using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Набор предметов лотов, по которому составляется сводный протокол.
    /// </summary>
    [Serializable]
    public partial class ReductionLotObjectsContainer : BaseObject
    {
        public int ID { get; set; }

        /// <summary>Предметы лотов набора: the stored lot objects whose Container is this one, in stored order.</summary>
        public List<ReductionLotObject> LotObjects
        {
            get { return new ChildList(this, typeof(ReductionLotObject), "Container").Cast<ReductionLotObject>().ToList(); }
        }
    }

    public partial class ReductionLotObject
    {
        /// <summary>The set of lot objects of a summary protocol the object belongs to (null: none).</summary>
        public ReductionLotObjectsContainer Container
        {
            get { return GetValue<ReductionLotObjectsContainer>("Container"); }
            set { SetValue("Container", value); }
        }
    }
}
