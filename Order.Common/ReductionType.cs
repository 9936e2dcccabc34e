using System;

namespace Order.Common
{
    /// <summary>
    /// A kind named by its code: the trade type of a reduction (its Code names the procedure type), and the kinds
    /// of the credit's money movements that the write-offs record.
    /// </summary>
    [Serializable]
    public class ReductionType
    {
        public ReductionType(string code)
        {
            Code = code;
        }

        public string Code { get; private set; }

        /// <summary>Процент за кредит перечислен: the interest on the credit paid out.</summary>
        public static readonly ReductionType Процент_за_кредит_перечислен = new ReductionType("Процент_за_кредит_перечислен");

        /// <summary>Сумма полученных процентов: the interest received.</summary>
        public static readonly ReductionType Сумма_полученных_процентов = new ReductionType("Сумма_полученных_процентов");

        public override string ToString()
        {
            return Code;
        }
    }

    public partial class Reduction
    {
        /// <summary>The trade type of the reduction (null when not set).</summary>
        public ReductionType ReductionType
        {
            get { return GetValue<ReductionType>("ReductionType"); }
            set { SetValue("ReductionType", value); }
        }
    }
}
