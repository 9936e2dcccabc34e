/*
 * Defines the kinds of document template as an ORM-mapped ID and name, with two pregenerated
 * instances exposed as static properties. DocumentTemplate.CreateCriteriaForSelect filters
 * templates by a type's ID, so these keys are what selection matches on.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Тип шаблона документа
    /// </summary>
    [Serializable]
    public class DocumentTemplateType : BaseObject
    {
        /// <summary>
        /// Протокол рассмотрения заявок
        /// </summary>
        public static DocumentTemplateType Протокол_рассмотрения_заявок
        {
            // Looked up by key 1 through GetPregeneratedObject on every read.
            get { return GetPregeneratedObject<DocumentTemplateType>(1); }
        }
        /// <summary>
        /// Протокол подведения итогов
        /// </summary>
        public static DocumentTemplateType Протокол_подведения_итогов
        {
            // Looked up by key 2 in the same way.
            get { return GetPregeneratedObject<DocumentTemplateType>(2); }
        }

        /// <summary>
        /// Получить все атрибуты со всеми вложенными атрибутами
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            // Only ID and Name, since this type has no object-typed members to nest.
            get { return PathsCollection.GetBaseAttribute(_fId, _fName); }
        }

        [ORMClassMember(FieldName = "ID", AttributeIndex = 0, SimpleType = ORMSimpleType.Int, PrimaryKey = ORMBool.Yes)]
        public int ID { get; set; }

        [ORMClassMember(FieldName = "Name", AttributeIndex = 1, SimpleType = ORMSimpleType.NVarChar)]
        public string Name { get; set; }

        #region BasePathsName
        private static PathAttribute _fId = new PathAttribute(DataType.Int);
        private static PathAttribute _fName = new PathAttribute(DataType.VarNChar);
        #endregion
    }
}
