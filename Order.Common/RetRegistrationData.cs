/*
 * Maps an XML answer rooted at registration_data onto properties through XmlSerializer, reading
 * its date, id and url elements into plain backing fields.
 */
using System;
using System.Xml.Serialization;

namespace Order.Common 
{
	[XmlRoot("registration_data")]
	public class RetRegistrationData
	{
		private DateTime _date;

		private int _id;

		private string _url;

		[XmlElement("date")]
		public DateTime Date
		{
			get
			{
				return _date;
			}
			set
			{
				_date = value;
			}
		}

		[XmlElement("id")]
		public int Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		[XmlElement("url")]
		public string Url
		{
			get
			{
				return _url;
			}
			set
			{
				_url = value;
			}
		}
	}
}
