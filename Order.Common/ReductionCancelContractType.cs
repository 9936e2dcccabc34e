using System;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Вид действия с документом отмены (отказа) от заключения контракта: схема и наименование
    /// документа, размещаемого в реестре. Строки справочника ищутся по коду.
    /// </summary>
    [Serializable]
    public class ReductionCancelContractType : BaseObject
    {
        /// <summary>Код действия "размещение документа"</summary>
        public const string ACTION_PLACED_DOCUMENT = "PLACED_DOCUMENT";

        public string Code { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string TypeName { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string FormatDescription { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string DocumentName { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }
        public string ActionType { get { return GetPropertyValue<string>(); } set { SetPropertyValue(value); } }

        /// <summary>Строка справочника с данным кодом; её отсутствие - ошибка справочника.</summary>
        public static ReductionCancelContractType Load(string code)
        {
            var type = LoadObject<ReductionCancelContractType>("Code", code);
            if (type == null)
                throw new InvalidOperationException("Не найден вид действия с документом отмены контракта: " + code);
            return type;
        }
    }
}
