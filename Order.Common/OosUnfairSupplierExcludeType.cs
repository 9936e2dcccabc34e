using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// 2016г.: для аукционов участникам запрещено допускать к участию в аукционе иностранные юрлица и работающих на территории др. стран
    /// Исключения:
    /// 1	Поставщики, подрядчики, исполнители, с которыми заключается соответствующие судебные решения, вступившие в законную силу о понуждении к заключению такой сделки
    /// 2	Ранее вступившие в судебное разбирательство с иностранными государствами, международными или иностранными юридическими лицами, контракты, в которых заключено условие об отсутствии необходимости заключения МК об аукционе с иностранными государствами, международными или иностранными юридическими лицами
    /// 3	Поставщики, подрядчики, исполнители, с которыми заказчиками заключаются соответствующие контракты на выполнение работ в районах районах Крайнего Севера и приравненных к ним местностях и контракты на услуги, связанные с осуществлением таких работ
    /// 4	Поставщики, подрядчики, исполнители, с которыми заказчиком заключается договор о создании объекта, признанным по решению Правительства Российской Федерации имеющим важное социально-экономическое или общественное значение для Российской Федерации, за исключением случаев, если международными договорами Российской Федерации не предусмотрено предоставление преференций иностранным юридическим лицам в отношении участия в закупках товаров, работ, услуг для определенных государственных нужд Заказчиков
    /// 5	Поставщики, подрядчики, исполнители, с которыми заключаются контракты в случае, предусмотренном пунктом 13 части 1 статьи 93 44ФЗ
    /// </summary>
    [global::System.Serializable]
    public partial class OosUnfairSupplierExcludeType : BaseObject
    {

        /// <summary>
        /// Returns a new collection on every read. Unlike the reason type, it includes Code and
        /// leaves out any description, because this type declares no Description property.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                PathsCollection paths = new PathsCollection();
                paths.Add(OosUnfairSupplierExcludeType.Paths.ID.ToString());
                paths.Add(OosUnfairSupplierExcludeType.Paths.Code.ToString());
                paths.Add(OosUnfairSupplierExcludeType.Paths.Name.ToString());
                return paths;
            }
        }



        /// <summary>
        /// Byte key, so identifiers are limited to 0 to 255. Code is kept apart from ID, so the two
        /// need not match.
        /// </summary>
        public byte ID { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }
        public string Code { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }
        public string Name { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get; [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set; }
    }
}
