using System;

namespace Order.Common
{
    /// <summary>
    ///  Файл доверенности для формирования электронных документов (ссылка Query)
    /// </summary>
    [Serializable]
    public class CustomerPowerAttorneyQueryFile : CustomerPowerAttorneyFile
    {
        public CustomerPowerAttorney CustomerPowerAttorney { get { return Query; } set { Query = value; } }
    }

    /// <summary>
    ///  Файл документа об отзыве полномочий по доверенности (ссылка Cancel)
    /// </summary>
    [Serializable]
    public class CustomerPowerAttorneyCancelFile : CustomerPowerAttorneyFile
    {
        public CustomerPowerAttorney CustomerPowerAttorney { get { return Cancel; } set { Cancel = value; } }
    }

    /// <summary>
    ///  Файл документа о наделении полномочиями по использованию УКЭП (ссылка Allow)
    /// </summary>
    [Serializable]
    public class CustomerPowerAttorneyAllowFile : CustomerPowerAttorneyFile
    {
        public CustomerPowerAttorney CustomerPowerAttorney { get { return Allow; } set { Allow = value; } }
    }
}
