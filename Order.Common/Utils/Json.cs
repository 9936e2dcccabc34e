#region Usings

using System.Web.Script.Serialization;

#endregion

namespace Order.Common.Utils
{
	/// <summary>
	/// Работа JSON объектами
	/// </summary>
	public static class Json
	{
		#region Private fields
		
		/// <summary>
		/// Объект для сериализации
		/// </summary>
	    private static JavaScriptSerializer jsSer;
		
		#endregion

		#region Private properties

		/// <summary>
		/// Объект для сериализации
		/// </summary>
		private static JavaScriptSerializer JsSer
		{
			get
			{
				// The serializer is created on first use and then reused for every call. Nothing
				// here locks around that first creation.
				if (jsSer == null)
				{
					jsSer = new JavaScriptSerializer();
				}
				return jsSer;
			}
		}

		#endregion

	    #region Public static methods

		/// <summary>
		/// Сериализация в формат JSON
		/// </summary>
		/// <param name="obj">Объект для сериализации</param>
		/// <returns></returns>
		public static string SerializeInJson(object obj)
		{
			return JsSer.Serialize(obj);
		}
		
		#endregion
	}
}
