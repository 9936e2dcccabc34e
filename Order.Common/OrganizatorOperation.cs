namespace Order.Common
{
    /// <summary>
    /// Действия организатора, записываемые в историю регистратора.
    /// </summary>
    public enum OrganizatorOperation
    {
        /// <summary>
        /// Пакет документов вернул результат импорта на сервер.
        /// </summary>
        DocumentPackageImport
    }
}
