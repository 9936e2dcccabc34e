namespace Order.Common
{
	public partial class ComplaintExecutionAction
	{
		/// <summary>Вид действия (the Type of the row).</summary>
		public ComplaintExecutionActionType ActionType
		{
			get { return Type; }
		}
	}
}
