using System;
using ORM.Engine;

namespace Order.Common
{
	public partial class ComplaintAction
	{
		#region Поля свойств
		private int _ID;
		private Complaint _Complaint;
		private ComplaintAction _ComplaintActionParent;
		private ComplaintCardType _CardType;
		private string _Number;
		private string _RegistryNumber;
		private ComplaintActionType _Type;
		private DateTime _Date;
		private string _Name;
		private User _User;
		private Participant _Participant;
		private Customer _Customer;
		private byte[] _Signature;
		private string _Comment;
		private bool _IsSend;
		private User _SendToSupervisoryAuthority;
		private DateTime _DateOfComplaint;
		private string _PlaceOfComplaint;
		private string _RequiredActions;
		private DateTime _RequiredActionsEndDate;
		private DateTime _RequiredActionsSendDocEndDate;
		private string _RequiredDocuments;
		private bool _RequiredBlockReduction;
		private bool _RequiredBlockContract;
		private bool _IsExecuted;
		private int _Flags;
		private DateTime _StartDate;
		#endregion

		/// <summary>
		/// The action's own attributes, as its path set loads them.
		/// </summary>
		private static PathsCollection _AllBaseAttributes
		{
			get
			{
				return new PathsCollection("ID", "Complaint", "ComplaintActionParent", "CardType", "Number", "RegistryNumber", "Type", "Date",
					"StartDate", "Name", "User", "Participant", "Customer", "Signature", "Comment", "IsSend", "SendToSupervisoryAuthority",
					"DateOfComplaint", "PlaceOfComplaint", "RequiredActions", "RequiredActionsEndDate", "RequiredActionsSendDocEndDate",
					"RequiredDocuments", "RequiredBlockReduction", "RequiredBlockContract", "IsExecuted", "Flags");
			}
		}

		/// <summary>
		/// Дата начала действия карточки: the date by which cards of one type are ordered.
		/// </summary>
		public DateTime StartDate
		{
			get => _StartDate;
			set
			{
				_StartDate = value;
				OnPropertyChanged(nameof(StartDate));
			}
		}

		/// <summary>
		/// Records the action (its name) in the history of the complaint, with the complaint's state, the action's
		/// user and the server time; an action without a complaint has no history to record in.
		/// </summary>
		private void DoAction(string действие)
		{
			if (Complaint == null)
				return;
			var запись = new ComplaintHistory
			{
				Complaint = Complaint,
				EventDate = Core.Instance.TimeManager.GetCurrentTime(),
				Comment = действие,
				State = Complaint.State,
				User = User
			};
			запись.Save();
		}

		#region Пути атрибутов карточки
		public static PropertyPath AtComplaintActionDescription { get { return new PropertyPath("Description", typeof(string)); } }
		public static PropertyPath AtComplaintActionExpiration { get { return new PropertyPath("Expiration", typeof(ComplaintExpiration)); } }
		public static PropertyPath AtComplaintActionStartDate { get { return new PropertyPath("StartDate", typeof(DateTime)); } }
		public static PropertyPath AtComplaintActionEndDate { get { return new PropertyPath("EndDate", typeof(DateTime)); } }
		public static PropertyPath AtComplaintActionDatePDF { get { return new PropertyPath("DatePDF", typeof(DateTime)); } }
		public static PropertyPath AtComplaintActionPDFDocID { get { return new PropertyPath("PDFDocID", typeof(int)); } }
		public static PropertyPath AtComplaintActionPDFDocIDEasUMSC { get { return new PropertyPath("PDFDocIDEasUMSC", typeof(int)); } }
		#endregion
	}
}
