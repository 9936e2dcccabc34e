using ORM.Engine;
using System;

namespace Order.Common
{
    /// <summary>
    /// A ground for refusing to sign a contract, tied to the federal law it cites.
    /// </summary>
    [Serializable]
    public class ContractRefusalCause : BaseObject
    {
        /// <summary>
        /// The static members name the grounds for refusal under the 94-FZ and 44-FZ procurement
        /// laws. Each reads its stored row (IDs chosen, see ReferenceRows.txt).
        /// </summary>
        public static ContractRefusalCause Признать_уклонистом_в_соответствии_с_ч_11_ст_41_12_94_ФЗ
        {
            get
            {
                return GetPregeneratedObject<ContractRefusalCause>(1);
            }
        }

        public static ContractRefusalCause Отказываюсь_заключать_контракт_в_соответствии_с_ч_3_ст_9_94_ФЗ
        {
            get
            {
                return GetPregeneratedObject<ContractRefusalCause>(2);
            }
        }

        public static ContractRefusalCause В_связи_с_признанием_участника_аукциона_уклонившимся_от_заключения_контракта_на_основании_ст_70_44_ФЗ
        {
            get
            {
                return GetPregeneratedObject<ContractRefusalCause>(3);
            }
        }

        public static ContractRefusalCause На_основании_частей_9_и_10_ст_31_44_ФЗ
        {
            get
            {
                return GetPregeneratedObject<ContractRefusalCause>(4);
            }
        }

        public static ContractRefusalCause Непредоставление_информации_предусмотренной_ч_3_ст_37_44_ФЗ
        {
            get
            {
                return GetPregeneratedObject<ContractRefusalCause>(5);
            }
        }

        public static ContractRefusalCause Признание_информации_предусмотренной_ч_3_ст_37_44_ФЗ_недостоверной
        {
            get
            {
                return GetPregeneratedObject<ContractRefusalCause>(6);
            }
        }

        public static ContractRefusalCause Невыполнение_требования_о_предоставлении_обоснования_цены_контракта_44_ФЗ
        {
            get
            {
                return GetPregeneratedObject<ContractRefusalCause>(7);
            }
        }

        public static ContractRefusalCause В_связи_с_признанием_предложенной_цены_необоснованной_на_основании_ч_10_ст_37_44_ФЗ
        {
            get
            {
                return GetPregeneratedObject<ContractRefusalCause>(8);
            }
        }

        public static ContractRefusalCause Отказано_Контролирующим_органом_в_согласовании_в_соответствии_с_чч_1_3_ст_71_44_ФЗ
        {
            get
            {
                return GetPregeneratedObject<ContractRefusalCause>(9);
            }
        }

        public static ContractRefusalCause В_связи_с_признанием_участника_аукциона_уклонившимся_от_заключения_контракта_на_основании_части_5_статьи_96_Закона_44_ФЗ_непредоставление_обеспечения_исполнения_контракта
        {
            get
            {
                return GetPregeneratedObject<ContractRefusalCause>(10);
            }
        }

        public int ID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Links the cause to its governing law, so causes can be grouped by law.
        /// </summary>
        public FederalLaw FederalLaw { get; set; }

        /// <summary>
        /// A flag read as whether the organizer may pick this cause; this class does not enforce
        /// it.
        /// </summary>
        public bool IsOrganizerAllowed { get; set; }
    }
}
