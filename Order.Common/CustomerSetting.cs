using System;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>Настройки заказчика: what the customer requires for its contracts and lots.</summary>
    [Serializable]
    public class CustomerSetting : BaseObject
    {
        // The names of the settings that CheckCustomerSetting asks about.
        public const string ExceedingCalculationRequired = "ExceedingCalculationRequired";
        public const string ExceedingCalculationRequired2016 = "ExceedingCalculationRequired2016";

        public int ID { get; set; }

        public Customer Customer { get; set; }

        /// <summary>Contracts are agreed with the customer's manager.</summary>
        public bool AgreeContractRequired { get { return GetValue<bool>("AgreeContractRequired"); } set { SetValue("AgreeContractRequired", value); } }

        /// <summary>The settings of the customer's lots.</summary>
        public CustomerLotSettings LotSettings
        {
            get { return new CustomerLotSettings(this); }
        }

        /// <summary>The named setting is on.</summary>
        public bool IsOn(string settingName)
        {
            return GetValue<bool>(settingName);
        }
    }

    /// <summary>The lot settings held in a customer's settings.</summary>
    public class CustomerLotSettings
    {
        private readonly CustomerSetting _setting;

        public CustomerLotSettings(CustomerSetting setting)
        {
            _setting = setting;
        }

        /// <summary>The customer justifies an increase of the contract price.</summary>
        public bool CheckIsUsedContractPriceIncreaseJustification()
        {
            return _setting.IsOn("IsUsedContractPriceIncreaseJustification");
        }
    }

    /// <summary>The settings of one customer.</summary>
    public class CustomerSettingList
    {
        private readonly Customer _customer;

        public CustomerSettingList(Customer customer)
        {
            _customer = customer;
        }

        public CustomerSettingFetcher Fetcher
        {
            get { return new CustomerSettingFetcher(_customer); }
        }
    }

    public class CustomerSettingFetcher
    {
        private readonly Customer _customer;

        public CustomerSettingFetcher(Customer customer)
        {
            _customer = customer;
        }

        /// <summary>The stored settings of the customer.</summary>
        public System.Collections.Generic.List<CustomerSetting> Fetch()
        {
            return BaseObject.SearchByAttributes<CustomerSetting>(new System.Collections.Hashtable { { "Customer", _customer } }).ToList();
        }
    }

    public partial class Customer
    {
        /// <summary>The customer's settings.</summary>
        public CustomerSettingList CustomerSettings
        {
            get { return new CustomerSettingList(this); }
        }

        /// <summary>The customer has a money account opened for it.</summary>
        public bool IsIntroducedMoneyAccount
        {
            get { return IntroducedMoneyAccount; }
        }
    }
}
