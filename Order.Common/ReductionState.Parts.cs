namespace Order.Common
{
    public partial class ReductionState
    {
        /// <summary>Процедура завершена (контракты заключены)</summary>
        public static ReductionState Completed => Контракты_заключены;

        /// <summary>Процедура завершена без заключения контрактов</summary>
        public static ReductionState NotExecuted => Завершена_без_заключения_контрактов;

        /// <summary>Процедура заблокирована</summary>
        public static ReductionState Blocked => GetPregeneratedObject<ReductionState>(10);
    }
}
