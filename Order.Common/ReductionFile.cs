/*
 * Document file object that can be tied to Reduction objects through eleven separate stored
 * references, each under its own property key. Because every role is a distinct property, one file
 * can point to different Reduction objects, or to the same one, in several roles at once.
 * AllBaseAttributes supplies the set of property paths that the ORM helper collects for this type.
 */
using System;
using ORM.Engine;
namespace Order.Common
{
	/// <summary>
	/// Класс ReductionFile: бизнес-объект
	/// </summary>
	[Serializable()]
	public class ReductionFile : Order.Common.DocumentFile
	{
		/// <summary>
		/// Общий набор выборки свойств для базового класса ReductionFile
		/// </summary>
		public static ORM.Engine.PathsCollection AllBaseAttributes
		{
			get
			{
				// Calls the helper on every read with a one-element type array that names only
				// ReductionFile. Nothing is cached in this class, so callers that reuse the set
				// should keep the result.
				ORM.Engine.PathsCollection result = ORM.Engine.SetPartHelper.GetAttributesAllWithvExecution(new System.Type[] {
                            typeof(Order.Common.ReductionFile)});
				return result;
			}
		}
		
		public Reduction Reduction
		{
			get
			{
				// This is a reference cast, so a stored null comes back as null and a value of
				// another type throws InvalidCastException. The same holds for each Reduction
				// property below.
				return ((Reduction)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Reduction"])))));
			}
			set
			{
				// Writing one role leaves the other ten untouched, so detaching a file from a
				// Reduction in every role needs each property set separately.
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Reduction"])), value);
			}
		}
		
		public Reduction ReductionFirstFile
		{
			get
			{
				return ((Reduction)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["ReductionFirstFile"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["ReductionFirstFile"])), value);
			}
		}
		
		public Reduction ReductionFileAuction
		{
			get
			{
				return ((Reduction)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["ReductionFileAuction"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["ReductionFileAuction"])), value);
			}
		}
		
		public Reduction ReductionFileOther
		{
			get
			{
				return ((Reduction)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["ReductionFileOther"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["ReductionFileOther"])), value);
			}
		}
		
		public Reduction ReductionFileSecond_p1_ch1
		{
			get
			{
				// The _p1_ch1 and _p1_ch2 suffixes are part of the property keys, and the strings
				// here must match them exactly.
				return ((Reduction)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["ReductionFileSecond_p1_ch1"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["ReductionFileSecond_p1_ch1"])), value);
			}
		}
		
		public Reduction ReductionFileSecond_p1_ch2
		{
			get
			{
				return ((Reduction)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["ReductionFileSecond_p1_ch2"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["ReductionFileSecond_p1_ch2"])), value);
			}
		}
		
		public Reduction CapitalConstruction
		{
			get
			{
				return ((Reduction)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["CapitalConstruction"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["CapitalConstruction"])), value);
			}
		}
		
		public Reduction History
		{
			get
			{
				return ((Reduction)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["History"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["History"])), value);
			}
		}
		
		public Reduction Cancel
		{
			get
			{
				return ((Reduction)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Cancel"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Cancel"])), value);
			}
		}
		
		public Reduction Judgement
		{
			get
			{
				return ((Reduction)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Judgement"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Judgement"])), value);
			}
		}
		
		public Reduction Hidden
		{
			get
			{
				// Hidden is a Reduction reference like the others, not a boolean flag, so test it
				// against null rather than true or false.
				return ((Reduction)(__GetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Hidden"])))));
			}
			set
			{
				__SetValue(((ORM.Engine.DataServiceObject.NetProperty)(__properties["Hidden"])), value);
			}
		}
	}
}
