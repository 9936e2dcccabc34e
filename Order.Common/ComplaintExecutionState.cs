/*
 * Serializable BaseObject lookup of complaint execution states, each with an integer ID and a
 * Name. Five static getters each load one fixed row through BaseObject.SelectOne by Guid on every
 * read. Each result is cast with as, so a row of another type gives null. Unlike the action
 * classes, this class is not declared partial.
 */
using System;
using ORM.Engine;
using ORM.Engine.AttributesFactory;
using ORM.Engine.Search;
using ORM.Engine.Enums;

namespace Order.Common
{
	[global::System.SerializableAttribute()]
	public class ComplaintExecutionState : BaseObject
	{
        #region Static
        public static ComplaintExecutionState Не_рассмотрено
        {
            get
            {
                // This Guid string mixes upper- and lower-case hex digits. Guid parsing ignores
                // case, so it names the same value as an all-uppercase spelling.
                return BaseObject.SelectOne<ComplaintExecutionState>(new Guid("0A8E020F65D04fbeB60E05CECF96A5F7")) as ComplaintExecutionState;
            }
        } 

        public static ComplaintExecutionState Исполнено
        {
            get
            {
                return BaseObject.SelectOne<ComplaintExecutionState>(new Guid("607E28BA02774474B507A1B3AE02F92E")) as ComplaintExecutionState;
            }
        } 

        public static ComplaintExecutionState Ожидает_ответа_с_ООС
        {
            get
            {
                return BaseObject.SelectOne<ComplaintExecutionState>(new Guid("1E3CF4AB64DA47AFBEFD17CA127C25F1")) as ComplaintExecutionState;
            }
        } 

        public static ComplaintExecutionState Отклонено_по_решению_суда
        {
            get
            {
                return BaseObject.SelectOne<ComplaintExecutionState>(new Guid("5B50D9668E014382857CED3957B55654")) as ComplaintExecutionState;
            }
        } 

        public static ComplaintExecutionState Отменено
        {
            get
            {
                return BaseObject.SelectOne<ComplaintExecutionState>(new Guid("2471426FA05947FC960BF763C3D0B511")) as ComplaintExecutionState;
            }
        } 

        #endregion

        #region *** AllBaseAttributes ***
        public static PathsCollection AllBaseAttributes { get; }
        #endregion
        #region *********************  PART 1 : BASE ATTRIBUTES ************************

        /// <summary>
        /// Row key; the lookups above go by Guid, so this value is not used here.
        /// </summary>
        public int ID { get; set; }

        public string Name { get; set; }
        #endregion

    public ComplaintExecutionState()
    {
    }
    }
}
