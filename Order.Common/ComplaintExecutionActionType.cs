/*
 * Serializable BaseObject lookup of complaint execution action kinds, where each row carries an
 * integer ID and a Name. The static region exposes nine named entries. Each entry is a getter that
 * loads its row through BaseObject.SelectOne by a fixed Guid on every read, rather than holding a
 * field. Callers compare or assign these results, for example to ComplaintExecutionAction.Type.
 * The Guids, not the property names, are what identify each entry.
 */
using System;
using ORM.Engine;
using ORM.Engine.AttributesFactory;
using ORM.Engine.Search;
using ORM.Engine.Enums;

namespace Order.Common
{
	[global::System.SerializableAttribute()]
	public partial class ComplaintExecutionActionType : BaseObject
	{
        #region Static
        /// <summary>
        /// Every entry below follows this getter pattern. The 32-digit hex string has no hyphens, a
        /// form the Guid(string) constructor accepts, and a malformed string would throw
        /// FormatException on each read.
        /// </summary>
        public static ComplaintExecutionActionType Сброс_протокола_рассмотрения_первых_частей_заявок
        {
            get
            {
                // The as cast yields null instead of throwing when SelectOne returns an object
                // that is not a ComplaintExecutionActionType.
                return BaseObject.SelectOne<ComplaintExecutionActionType>(new Guid("9C78683545A8464882503755E00A7B37")) as ComplaintExecutionActionType;
            }
        } 

        public static ComplaintExecutionActionType Сброс_протокола_проведения_торгов
        {
            get
            {
                return BaseObject.SelectOne<ComplaintExecutionActionType>(new Guid("A987ECF6CCCB4378BCFDE21F62686288")) as ComplaintExecutionActionType;
            }
        } 

        public static ComplaintExecutionActionType Сброс_протокола_подведения_итогов
        {
            get
            {
                return BaseObject.SelectOne<ComplaintExecutionActionType>(new Guid("33506F7B09DC4299965837191EEC9FD4")) as ComplaintExecutionActionType;
            }
        } 

        public static ComplaintExecutionActionType Сброс_контрактов
        {
            get
            {
                return BaseObject.SelectOne<ComplaintExecutionActionType>(new Guid("EAD3175EE8864780B33728C9DACD84E1")) as ComplaintExecutionActionType;
            }
        } 

        public static ComplaintExecutionActionType Сброс_истории_торгов
        {
            get
            {
                return BaseObject.SelectOne<ComplaintExecutionActionType>(new Guid("ECDC7EE7F7CF438D9F3D344ED89DDA2B")) as ComplaintExecutionActionType;
            }
        } 

        public static ComplaintExecutionActionType Назначение_перепроведения_торгов
        {
            get
            {
                return BaseObject.SelectOne<ComplaintExecutionActionType>(new Guid("4BD94A28195849EBA1C9CF67313F8459")) as ComplaintExecutionActionType;
            }
        } 

        public static ComplaintExecutionActionType Замена_протокола_рассмотрения_первых_частей
        {
            get
            {
                return BaseObject.SelectOne<ComplaintExecutionActionType>(new Guid("6A158F4F70B147018E31AD52EC3069D1")) as ComplaintExecutionActionType;
            }
        } 

        public static ComplaintExecutionActionType Замена_протокола_подведения_итогов
        {
            get
            {
                return BaseObject.SelectOne<ComplaintExecutionActionType>(new Guid("71D5701769E141B6BDBD34FEA08ED0E5")) as ComplaintExecutionActionType;
            }
        } 

        public static ComplaintExecutionActionType Замена_протокола_рассмотрения_единственной_заявки
        {
            get
            {
                return BaseObject.SelectOne<ComplaintExecutionActionType>(new Guid("D5007B31CE354A8EAFAFEEE9C11CEDB3")) as ComplaintExecutionActionType;
            }
        } 

        #endregion

        #region *** AllBaseAttributes ***
        public static PathsCollection AllBaseAttributes { get; }
        #endregion
        #region *********************  PART 1 : BASE ATTRIBUTES ************************

        /// <summary>
        /// Integer key of the row; the static entries look rows up by Guid, not by this value.
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Display name of the action kind; the static getters do not read it.
        /// </summary>
        public string Name { get; set; }
        #endregion

    public ComplaintExecutionActionType()
    {
    }
    }
}
