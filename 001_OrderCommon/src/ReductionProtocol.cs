using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	[Serializable]
	public partial class ReductionProtocol : BaseObject
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddNotification(Message message)
		{

		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddNotification(RegistratorHistory reg_history)
		{

		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public List<CommissionUser> Получить_полный_список_комиссии()
		{
			return default(List<CommissionUser>);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public List<CommissionUser> GetAttendantCommissionUsers()
		{
			return default(List<CommissionUser>);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CommissionResult[] GetAvailableCommissionResults(bool onlyCommon)
		{
			return default(CommissionResult[]);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CommissionResult GetDefaultCommissionUserResult(ProtocolLotParticipant participantRequest)
		{
			return default(CommissionResult);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Синхронизировать_комиссию()
		{

		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetDefaultCommissionUserRejectReason(ProtocolLotParticipant participantRequest)
		{
			return default(string);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Очистить_решения_комиссии(bool keepCommonResolution, bool keepPresenceData)
		{

		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public IEnumerable<LotParticipant> GetUnconsideredLotParticipants()
		{
			return default(IEnumerable<LotParticipant>);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CreateProtocolLotParticipantsForUnconsideredLotParticipants()
		{

		}

		/// <summary>
		/// Chooses the delayed-publication rule by ProtocolType.ID. ID 2 uses the second-protocol
		/// rule and ID 1 the first. Any other ID falls back to the single-protocol rule.
		/// ProtocolType must be set, or reading ID throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DateTime GetDelayedPublicationProtocolDateTime()
		{
			if (this.ProtocolType.ID == 2)
			{
				return this.GetSecondProtocolDelayPublicationDateTime();
			}
			if (this.ProtocolType.ID == 1)
			{
				return this.GetFirstProtocolDelayedPublicationDateTime();
			}
			return this.GetSingleProtocolDelayedPublicationDateTime();
		}

		/// <summary>
		/// Prints the delayed publication date, optionally with the time. By default the value is
		/// converted to Moscow time before formatting.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetPublicationDateForProtocolPrint(bool showTime = false, bool inMoscowTimeZone = true)
		{
			DateTime dateTime = this.GetDelayedPublicationProtocolDateTime();
			// default(DateTime) is treated as no delayed date, and the current server time is
			// printed instead.
			if (dateTime == default(DateTime))
			{
				dateTime = DateTime.Now;
			}
			if (inMoscowTimeZone)
			{
				// ConvertTime treats Local and Unspecified values as server-local time. Example:
				// 09:00 on a server set to UTC prints as 12:00. FindSystemTimeZoneById throws
				// TimeZoneNotFoundException when the host has no zone with this ID.
				dateTime = TimeZoneInfo.ConvertTime(dateTime, TimeZoneInfo.FindSystemTimeZoneById("Russian Standard Time"));
			}
			return this.GetDateForProtocolPrint(dateTime, showTime);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetDateForProtocolPrint(bool showTime = false)
		{
			// An unset ProtocolDate prints as the current server time. Unlike the publication-date
			// overload, no Moscow conversion is applied here, so the value is formatted in
			// whatever zone it already has.
			DateTime protocolDate = this.ProtocolDate ?? DateTime.Now;
			return this.GetDateForProtocolPrint(protocolDate, showTime);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private DateTime GetFirstProtocolDelayedPublicationDateTime()
		{
			return default(DateTime);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private DateTime GetSecondProtocolDelayPublicationDateTime()
		{
			return default(DateTime);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private DateTime GetSingleProtocolDelayedPublicationDateTime()
		{
			return default(DateTime);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ReductionProtocol GetDelayedPublicationProtocolCopy()
		{
			return default(ReductionProtocol);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void DeleteDelayedPublicationProtocolCopy()
		{
			// With no delayed-publication copy there is nothing to move into, so ProtocolFiles is
			// left untouched.
			ReductionProtocol delayedPublicationProtocolCopy = this.GetDelayedPublicationProtocolCopy();
			if (delayedPublicationProtocolCopy == null)
			{
				return;
			}
			ORM.Engine.BaseObject[] filesystemFiles = delayedPublicationProtocolCopy.ProtocolFiles.GetFilesByName("ProtocolPrintFile", false);
			ORM.Engine.BaseObject[] system_files_in_current_protocol = delayedPublicationProtocolCopy.ProtocolFiles.GetFilesByName("SystemFile");

			// Files of this protocol are matched by ID against the copy's files. When the copy's
			// ProtocolPrintFile lookup returns an array, only that array is consulted and
			// SystemFile matches are ignored. The SystemFile array is used only when the
			// print-file lookup returns null.
			this.ProtocolFiles.Where((ORM.Engine.BaseObject x) =>
			{
				if (filesystemFiles != null)
				{
					return filesystemFiles.Any((ORM.Engine.BaseObject f) =>
					{
						return f.ObjectID == x.ObjectID;
					});
				}
				ORM.Engine.BaseObject[] array2 = system_files_in_current_protocol;
				// This branch needs the SystemFile lookup to return an array, since Array.Exists
				// throws ArgumentNullException on a null array.
				return Array.Exists(array2, (ORM.Engine.BaseObject sf) =>
				{
					return sf.ObjectID == x.ObjectID;
				});
			}).ToList<ORM.Engine.BaseObject>().ForEach(delegate(ORM.Engine.BaseObject @file)
			{
				// The matched set was copied into a list before this loop. Moving a file therefore
				// cannot disturb the enumeration of ProtocolFiles that selected it.
				ProtocolFile.EasyCopyMove(file, delayedPublicationProtocolCopy.ProtocolFiles, false);
			});
		}

		/// <summary>
		/// lotParticipantCount is every protocol participant. acceptedLotParticipantCount counts
		/// those with at least one commission entry whose result is not the default result.
		/// Example: three participants, one with a null commission list, one with only default
		/// results and one with a single non-default result, give 3 and 1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ComputeLotParticipantCounts(out int lotParticipantCount, out int acceptedLotParticipantCount)
		{
			// Both counts are taken inside one MarkManipulationWall scope. The using block
			// disposes it even if the filter throws.
			using (new MarkManipulationWall(1024))
			{
				lotParticipantCount = this.ProtocolLotParticipants.Count;
				// Every item in a commission list must be a LotParticipantCommission with a
				// non-null Result, otherwise the cast or the IsDefaultResult read throws.
				// Participants whose list is null are left out rather than failing.
				IEnumerable<ProtocolLotParticipant> objects = from ProtocolLotParticipant lp in this.ProtocolLotParticipants
				where lp.ListLotParticipantCommissions != null && lp.ListLotParticipantCommissions.Exists(delegate(ORM.Engine.BaseObject item)
				{
					return !((LotParticipantCommission)item).Result.IsDefaultResult;
				})
				select lp;
				// The query is deferred, so the filter runs during this Count, which is still
				// inside the MarkManipulationWall scope.
				acceptedLotParticipantCount = ((objects != null) ? objects.Count<ProtocolLotParticipant>() : 0);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DocumentTemplateType GetMatchedDocumentTemplateType()
		{
			return default(DocumentTemplateType);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool CanResetFirstProtocolForCustomer(Customer customer, DigitCertificate digitCertificate, out string message)
		{
			message = null;
			return true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool CanResetSecondProtocolForCustomer(Customer customer, DigitCertificate digitCertificate, out string message)
		{
			message = null;
			return true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool CanResetSingleProtocolForCustomer(Customer customer, DigitCertificate digitCertificate, out string message)
		{
			message = null;
			return true;
		}

		public static PathsCollection AllBaseAttributes
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return default(PathsCollection);
			}
		}

		public int ID
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Get<int>("ID");
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Set("ID", value);
			}
		}

		public Reduction Reduction
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Get<Reduction>("Reduction");
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Set("Reduction", value);
			}
		}

		public string ProtocolNumber
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Get<string>("ProtocolNumber");
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Set("ProtocolNumber", value);
			}
		}

		public ProtocolType ProtocolType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Get<ProtocolType>("ProtocolType");
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Set("ProtocolType", value);
			}
		}

		public CommonState Status
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Get<CommonState>("Status");
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Set("Status", value);
			}
		}

		public int ReductionChangeNumber
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Get<int>("ReductionChangeNumber");
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Set("ReductionChangeNumber", value);
			}
		}

		public DateTime ChangeDate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Get<DateTime>("ChangeDate");
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Set("ChangeDate", value);
			}
		}

		public string ComissionName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Get<string>("ComissionName");
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Set("ComissionName", value);
			}
		}

		public Commission Commission
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Get<Commission>("Commission");
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Set("Commission", value);
			}
		}

		public byte[] Signature
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Get<byte[]>("Signature");
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Set("Signature", value);
			}
		}

		public ChildList ProtocolLotParticipants
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return GetChildList("ProtocolLotParticipants");
			}
		}

		public ChildList ProtocolFiles
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return GetChildList("ProtocolFiles");
			}
		}

		public ChildList ProtocolWithScanFiless
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return GetChildList("ProtocolWithScanFiless");
			}
		}

		public ChildList OtherFiles
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return GetChildList("OtherFiles");
			}
		}

		public ChildList HiddenFiles
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return GetChildList("HiddenFiles");
			}
		}

		public ChildList Notifications
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return GetChildList<NotificationObject>("ReductionProtocol.Notifications");
			}
		}

		public CommissionResolutionType CommissionResolutionType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Get<CommissionResolutionType>("CommissionResolutionType");
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Set("CommissionResolutionType", value);
			}
		}

		public DocumentFile PrintFormFile
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Get<DocumentFile>("PrintFormFile");
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Set("PrintFormFile", value);
			}
		}

		public DateTime? DelayedPublicationDate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Get<DateTime?>("DelayedPublicationDate");
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Set("DelayedPublicationDate", value);
			}
		}

		public bool IsDelayedPublicationCopy
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Get<bool>("IsDelayedPublicationCopy");
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Set("IsDelayedPublicationCopy", value);
			}
		}

		public byte[] NextDayPublicationWarningSignature
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Get<byte[]>("NextDayPublicationWarningSignature");
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Set("NextDayPublicationWarningSignature", value);
			}
		}

		public DateTime? ProtocolDate
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Get<DateTime?>("ProtocolDate");
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Set("ProtocolDate", value);
			}
		}

		public ChildList ListCommissionsWithoutLot
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return GetChildList<ReductionProtocolCommissionWithoutLot>("ReductionProtocol.ListCommissionsWithoutLot");
			}
		}

		public CustomerRejectionReason CustomerRejectionReason
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Get<CustomerRejectionReason>("CustomerRejectionReason");
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Set("CustomerRejectionReason", value);
			}
		}

		public ChildList ListCustomerRejectionReason
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return GetChildList("ListCustomerRejectionReason");
			}
		}
	}
}
