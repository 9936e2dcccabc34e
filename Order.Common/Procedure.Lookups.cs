using System;
using System.Linq;
using ORM.Engine;
using ORM.Engine.DataMapping;

namespace Order.Common
{
    // References to lookup rows built from the values a procedure is filled with.

    public partial class ProcedureType
    {
        public ProcedureType()
        {
        }

        /// <summary>A reference to the procedure type of the given code.</summary>
        public ProcedureType(string code)
        {
            Code = code;
        }

        public string Code { get { return GetValue<string>("Code"); } set { SetValue("Code", value); } }
    }

    public partial class ProcedureState
    {
        public ProcedureState()
        {
        }

        /// <summary>The procedure state of the reduction's current stage (its ID is the stage's).</summary>
        public ProcedureState(ReductionStage stage)
        {
            ReductionStage = stage;
            if (stage != null)
            {
                SetValue("ID", stage.ObjectID);
            }
        }

        public ReductionStage ReductionStage { get { return GetValue<ReductionStage>("ReductionStage"); } set { SetValue("ReductionStage", value); } }
    }

    public partial class CustomerLevel
    {
        public CustomerLevel()
        {
        }

        /// <summary>A reference to the customer level with the given ID (none for null).</summary>
        public CustomerLevel(int? id)
        {
            if (id.HasValue)
            {
                SetValue("ID", id.Value);
            }
        }
    }

    public partial class Etp
    {
        public Etp()
        {
        }

        /// <summary>A reference to the platform with the given ID (none for null).</summary>
        public Etp(int? id)
        {
            if (id.HasValue)
            {
                ID = id.Value;
            }
        }
    }

    public partial class Kladr
    {
        /// <summary>The first stored KLADR entry that meets the condition, or null.</summary>
        public static Kladr Select(ComplexCondition condition)
        {
            return SearchByAttributes<Kladr>().FirstOrDefault(k => condition.Match(k));
        }
    }

    public partial class Address
    {
        /// <summary>The most precise KLADR code of the address: street, locality, city, then region.</summary>
        public string KladrCode
        {
            get
            {
                return new[] { KladrCodeStreet, KladrCodePopulatedLocality, KladrCodeCity, KladrCodeRegionRF }
                    .FirstOrDefault(c => !string.IsNullOrEmpty(c));
            }
        }
    }

    public partial class Currency
    {
        /// <summary>The alphabetic code of the currency (its character code, e.g. RUB).</summary>
        public string AlphabeticalCode
        {
            get { return CharCode; }
        }
    }

    public partial class Customer
    {
        /// <summary>The organization the customer belongs to.</summary>
        public CustomerOrganization Organization { get { return GetValue<CustomerOrganization>("Organization"); } set { SetValue("Organization", value); } }

        /// <summary>The department (ведомство) of the customer.</summary>
        public CustomerDepartament Departament { get { return GetValue<CustomerDepartament>("Departament"); } set { SetValue("Departament", value); } }
    }

    /// <summary>An organization customers belong to.</summary>
    [Serializable]
    public class CustomerOrganization : BaseObject
    {
        public int ID { get; set; }

        public string Name { get; set; }
    }

    /// <summary>A department (ведомство) of customers.</summary>
    [Serializable]
    public class CustomerDepartament : BaseObject
    {
        public int ID { get; set; }

        public string Name { get; set; }
    }

    public partial class Procedure
    {
        /// <summary>Stores the procedure (and its added productions).</summary>
        public void Saving()
        {
            Save();
        }
    }

    public static class ProcedureValueExtensions
    {
        /// <summary>The date itself (a date that always has a value).</summary>
        public static DateTime GetValueOrDefault(this DateTime value)
        {
            return value;
        }
    }
}
