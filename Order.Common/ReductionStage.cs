/*
 * Stage object for Reduction records with a stored ID and Name, plus seven static properties that
 * each yield a fixed stage by casting an identifier string to ReductionStage. Code that compares
 * or assigns stages can use those properties instead of repeating the identifiers.
 * AllBaseAttributes gives the ORM helper's property path set for this type.
 */
using System;
using ORM.Engine;
namespace Order.Common
{
	/// <summary>
	/// Класс ReductionStage: бизнес-объект
	/// </summary>
	[Serializable()]
	public partial class ReductionStage : ORM.Engine.BaseObject
	{
		public static ReductionStage Формируется
		{
			get
			{
				// Each of the seven static getters converts its identifier string again on every
				// access, and none of them caches the resulting object in this class.
				return ((ReductionStage)("dfa34d3b-e59e-44ed-a7d0-79de74cb06e6"));
			}
		}
		
		public static ReductionStage Ожидает_начала_торгов
		{
			get
			{
				return ((ReductionStage)("94a08009-67bd-4c99-9728-5abb13f31a04"));
			}
		}
		
		public static ReductionStage Идет
		{
			get
			{
				return ((ReductionStage)("a9f654af-ed20-46da-8f37-9dcd5bef06ce"));
			}
		}
		
		public static ReductionStage Закрыт
		{
			get
			{
				return ((ReductionStage)("52c27c4b-ad3f-48b6-9faf-3baa54b88ea2"));
			}
		}
		
		public static ReductionStage Отменен
		{
			get
			{
				return ((ReductionStage)("3fd70f64-3bc9-41ee-842c-2c729dd84fea"));
			}
		}
		
		public static ReductionStage Не_состоялся
		{
			get
			{
				return ((ReductionStage)("180f6319-bf47-4abf-9d9e-924a615e7efc"));
			}
		}
		
		public static ReductionStage Приостановлены
		{
			get
			{
				return ((ReductionStage)("78c70e74-8043-452e-90a2-1d72e22b8b9f"));
			}
		}
		
		/// <summary>
		/// Общий набор выборки свойств для базового класса ReductionStage
		/// </summary>
		public static ORM.Engine.PathsCollection AllBaseAttributes
		{
			get
			{
				// Follows the same helper call pattern as ReductionFile: a one-element type array,
				// evaluated again on every read.
				ORM.Engine.PathsCollection result = ORM.Engine.SetPartHelper.GetAttributesAllWithvExecution(new System.Type[] {
                            typeof(Order.Common.ReductionStage)});
				return result;
			}
		}
		
		public int ID
		{
			get
			{
				// This is an unboxing cast, so a stored value that is not a boxed int throws
				// rather than giving 0.
				return ((int)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["ID"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["ID"])), value);
			}
		}
		
		public string Name
		{
			get
			{
				return ((string)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Name"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Name"])), value);
			}
		}
	}
}
