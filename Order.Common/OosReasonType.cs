using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Класс ORM: Тип причины формирования решения об отказе от статьи 30 или 31 44ФЗ:
    /// 1	Решение суда
    /// 2	Предписание органа по контролю в сфере размещения заказов государственного оборонного заказа
    /// 3	Предписание иного органа по контролю в сфере размещения заказов
    /// 4	Решение заказчика об отказе от исполнения контракта
    /// </summary>
    [global::System.Serializable]
    public partial class OosReasonType : BaseObject
    {

        /// <summary>
        /// Returns a new collection on every read, so a caller may add paths to it without changing
        /// what other callers get. It lists only ID, Name and Description; a caller that needs
        /// further attributes must add them.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                    PathsCollection paths = new PathsCollection();
                    paths.Add(OosReasonType.Paths.ID.ToString());
                    paths.Add(OosReasonType.Paths.Name.ToString());                    
                    paths.Add(OosReasonType.Paths.Description.ToString());

                return paths;
            }
        }


        /// <summary>
        /// Решение суда
        /// </summary>
        public static OosReasonType CourtDecision
        {
            // The stored row with the ID listed in the class summary.
            get { return GetPregeneratedObject<OosReasonType>(1); }
        }

        /// <summary>
        /// Предписание органа по контролю в сфере размещения заказов государственного оборонного заказа
        /// </summary>
        public static OosReasonType AuthorityReestrPrescription
        {
            get { return GetPregeneratedObject<OosReasonType>(2); }
        }

        /// <summary>
        /// Предписание иного органа по контролю в сфере размещения заказов
        /// </summary>
        public static OosReasonType AuthorityExternalPrescription
        {
            get { return GetPregeneratedObject<OosReasonType>(3); }
        }

        /// <summary>
        /// Решение заказчика об отказе от исполнения контракта
        /// </summary>
        public static OosReasonType ResponsibleDecision
        {
            get { return GetPregeneratedObject<OosReasonType>(4); }
        }

        /// <summary>
        /// Byte key, so identifiers are limited to 0 to 255. NoInlining on the accessors keeps each
        /// get and set a real method call.
        /// </summary>
        public byte ID { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }
        public string Name { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }
        public string Description { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }
    }
}
