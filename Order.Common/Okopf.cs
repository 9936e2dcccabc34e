/*
 * Maps database rows to Okopf objects. AllBaseAttributes returns a new PathsCollection on each
 * read, pairing a row-reading lambda with attribute paths. The lambda casts each column directly,
 * so OID, UPDATED_AT, CODE, FULL_NAME, SINGULAR_NAME, DATE_END and ROW_CREATED_AT must hold
 * non-null values. Actual is true only when DATE_END is later than DateTime.Now at mapping time.
 */
using ORM.Engine;
using RTS.SignatureValidationService;
using SecurityService.Contract;
using System;

namespace Order.Common
{
    /// <summary>
    /// Организационно-правовые формы согласно ОКОПФ
    /// </summary>
    [Serializable]
    public partial class Okopf : BaseObject
    {
        /// <summary>
        /// Все базовые атрибуты
        /// </summary>
        public static PathsCollection AllBaseAttributes => new PathsCollection(r => new Okopf()
        {
            Oid = (Guid)r["OID"],
            UpdatedAt = (DateTime)r["UPDATED_AT"],
            Code = (string)r["CODE"],
            FullName = (string)r["FULL_NAME"],
            SungularName = (string)r["SINGULAR_NAME"],
            Actual = (DateTime)r["DATE_END"] > DateTime.Now,
            CreatedAt = (DateTime)r["ROW_CREATED_AT"],
        }, 
        Bopm.CodeAttr,
        Bopm.SingularNameAttr,
        Bopm.FullNameAttr,
        Oebs.Auction.Okopf.IdAttribute);

        /// <summary>
        /// Код ОКОПФ
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Filled from the FULL_NAME column by the AllBaseAttributes mapper.
        /// </summary>
        public string FullName { get; set; }
        /// <summary>
        /// Filled from the SINGULAR_NAME column by the AllBaseAttributes mapper.
        /// </summary>
        public string SungularName { get; set; }

        /// <summary>
        /// Актуальна ли запись на текущую дату
        /// </summary>
        public bool Actual { get; set; }
    }
}
