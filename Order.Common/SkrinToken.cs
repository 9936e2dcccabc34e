namespace Order.Common
{
    /// <summary>
    /// Определяет Skrin-токен.
    /// </summary>
    public sealed class SkrinToken
    {
        /// <summary>
        /// Получает или задает регистрационный номер.
        /// </summary>
        public string RegNum { get; set; }
    }
}
