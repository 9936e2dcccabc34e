/*
 * A serializable cache record that pairs an Ogrn string with an Xml payload and its
 * LastUpdateDate. No expiry check is done in this class.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
	[global::System.Serializable]
	public class SkrinFreeReportDataCache : global::ORM.Engine.BaseObject
	{
		public static global::ORM.Engine.PathsCollection AllBaseAttributes { get; private set; }

		public string Ogrn { get; set; }

		public string Xml { get; set; }

		public global::System.DateTime LastUpdateDate { get; set; }
	}
}
