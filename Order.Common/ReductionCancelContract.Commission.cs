namespace Order.Common
{
	public partial class ReductionCancelContract
	{
		/// <summary>Тип решения комиссии, принявшей протокол отказа</summary>
		public CommissionResolutionType CommissionResolutionType { get; set; }
	}
}
