using ORM.Engine;

namespace Order.Common
{
    public partial class FederalLaw
    {
        public FederalLaw()
        {
        }

        /// <summary>A reference to the law with the given ID (FederalLaws: 44, 223, 0).</summary>
        public FederalLaw(int id)
        {
            ID = (byte)id;
        }

        /// <summary>Закон о контрактной системе (44-ФЗ): the stored law with ID 44.</summary>
        public static FederalLaw ЗаконОКонтрактнойСистеме_44_ФЗ
        {
            get { return LoadObject<FederalLaw>((int)FederalLaws.FZ44); }
        }

        /// <summary>Прочее: the stored law of that name.</summary>
        public static FederalLaw Прочее
        {
            get { return LoadObject<FederalLaw>("Name", "Прочее"); }
        }
    }
}
