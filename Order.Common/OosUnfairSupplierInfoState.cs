/*
 * Maps the lookup of states of an unfair-supplier register record to the table
 * OosUnfairSupplierInfoState in schema public, and OosUnfairSupplierInfo.State refers to it
 * through its StateID column. AllBaseAttributes extends the base path list with the three columns
 * declared here.
 */
using ORM.Engine;
using ORM.Engine.Attributes;
using ORM.Engine.SqlEngine.Support;
using System;
using System.Runtime.Serialization;

namespace Order.Common
{
    /// <summary>
    /// Состояния записи в реестре недобросовестных поставщиков
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [Table(Name = "OosUnfairSupplierInfoState", Schema = "public")]
    public class OosUnfairSupplierInfoState : BaseObject
    {
        /// <summary>
        /// All base attributes
        /// </summary>
        public new static PathsCollection AllBaseAttributes
        {
            // Hides the BaseObject getter through new. Each read builds a new local list of three
            // paths and merges it into the base set.
            get
            {
                var ret = BaseObject.AllBaseAttributes;
                PathsCollection attributes = new PathsCollection();

                attributes.Add(Path.OosUnfairSupplierInfoState.ID);
                attributes.Add(Path.OosUnfairSupplierInfoState.Name);
                attributes.Add(Path.OosUnfairSupplierInfoState.Description);

                // Name and Description, each up to 1000 characters, join the base paths here
                // together with ID. These are the same three fields that OosUnfairSupplierInfo
                // loads for its State.
                ret.Merge(attributes);
                return ret;
            }
        }

        /// <summary>
        /// ID is a byte primary key flagged as identity and Autogeneration. The C# type limits IDs
        /// to 0–255, and a new instance reads 0 until an ID is set.
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffByte, IsOutput = true, IsPrimaryKey = true, IsIdentity = true, Name = "ID", Flags = ColumnFlags.Autogeneration),
         Path.Func(DisplayName = "Инетификатор записи")]
        public byte ID { get; set; }

        /// <summary>
        /// Название
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, MaxLength = 1000, Name = "Name"),
         Path.Func(DisplayName = "Название")]
        public string Name { get; set; }

        /// <summary>
        /// Описание
        /// </summary>
        [DataMember]
        [Column(DbType = SqlCommonDbType.ffString, MaxLength = 1000, Name = "Description"),
         Path.Func(DisplayName = "Описание")]
        public string Description { get; set; }
    }
}
