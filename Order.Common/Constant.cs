namespace Order.Constant
{
    /// <summary>
    /// Виды договоров, для которых список заказчиков процедуры записывается в ответ (ПКИ, СМП и их учётные
    /// варианты). Коды заданы здесь: других источников в коде нет.
    /// </summary>
    public static class Constant
    {
        public const int VID_PKI = 1;
        public const int VID_UCHET_PKI = 2;
        public const int VID_SMP = 3;
        public const int VID_UCHET_SMP = 4;
    }
}
