namespace Order.Common
{
    /// <summary>
    /// Codes of the trading platforms, as the setting Код_площадки_для_ООС (or Код_ООС) names
    /// them.
    /// </summary>
    public static class Брокерский_сервер
    {
        public const string ЭТП_ШАГ = "ЭТП_ШАГ";
    }
}
