namespace Order.Common
{
    /// <summary>
    /// Имена параметров appSettings с отпечатками сертификатов локального рабочего места
    /// (администратора, заказчика, участника).
    /// </summary>
    public static class CommonConstants
    {
        public const string LocalAdminCertificateThumbprint = "LocalAdminCertificateThumbprint";
        public const string LocalCustomerCertificateThumbprint = "LocalCustomerCertificateThumbprint";
        public const string LocalParticipantCertificateThumbprint = "LocalParticipantCertificateThumbprint";
    }
}
