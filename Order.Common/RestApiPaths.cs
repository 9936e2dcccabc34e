/*
 * Constant strings naming attribute paths for the REST API notification load. Each nested class
 * groups the paths rooted at one entity, and every path starts with that entity's name followed by
 * dot-separated members.
 */
namespace Order.Common
{
    /// <summary>
    /// Пути атрибутов заказчиков процедуры, загружаемых для уведомлений REST API.
    /// </summary>
    public static class RestApiPaths
    {
        /// <summary>
        /// Unlike the other constants, this names a single column with no entity prefix.
        /// </summary>
        public const string NotificationSettingId = "NotificationSetting_ID";

        public static class Customer
        {
            public const string MainNamePath = "Customer.MainName";
            public const string ICPathFullPath = "Customer.ICPathFull";
            public const string OmsEmailPath = "Customer.OmsEmail";
        }

        public static class ReductionCustomer
        {
            public const string DelegatedCustomerMainNamePath = "ReductionCustomer.DelegatedCustomer.MainName";
            public const string NotificationSettingsPath = "ReductionCustomer.NotificationSettings";
        }

        public static class NotificationSettings
        {
            public const string SettingDataPath = "NotificationSettings.SettingData";
        }
    }
}
