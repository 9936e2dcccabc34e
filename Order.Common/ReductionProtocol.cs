/*
 * Keeps a procedure's protocol as a persistent object whose fields are read and written by name
 * through Get and Set, with child lists for applications, files, notifications and commission
 * links. The commission work runs in steps. Синхронизировать_комиссию matches the protocol's
 * member links to the active commission and gives each attendant member a decision row per
 * application, seeded from the common decision; Очистить_решения_комиссии removes such rows again.
 * CreateProtocolLotParticipantsForUnconsideredLotParticipants adds a row for each application the
 * protocol does not list yet. Publication dates, printed dates, the delayed publication copy and
 * the reset checks all branch on ProtocolType and read the owning Reduction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
	[Serializable]
	public partial class ReductionProtocol : BaseObject
	{
		/// <summary>
		/// Queues a notification carrying a message, bound both to this protocol and to the
		/// procedure Reduction holds at the call; creation and start times are both taken from the
		/// current local time.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddNotification(Message message)
		{
			Notifications.Add(new NotificationObject { ReductionProtocol = this, Reduction = Reduction, ActionMessage = message, CreateDate = DateTime.Now, StartDate = DateTime.Now });
		}

		/// <summary>
		/// Works like the message overload, but the notification carries a registrator history
		/// entry instead of a message.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AddNotification(RegistratorHistory reg_history)
		{
			Notifications.Add(new NotificationObject { ReductionProtocol = this, Reduction = Reduction, RegistratorHistory = reg_history, CreateDate = DateTime.Now, StartDate = DateTime.Now });
		}

		/// <summary>
		/// With no commission set the result is an empty list, not null; otherwise only members
		/// flagged Active remain, in the commission's order. Синхронизировать_комиссию makes the
		/// protocol's links match this list.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public List<CommissionUser> Получить_полный_список_комиссии()
		{
			// Действующие члены комиссии протокола.
			return Commission == null ? new List<CommissionUser>() : Commission.CommissionUsers.Cast<CommissionUser>().Where(u => u.Active).ToList();
		}

		/// <summary>
		/// Reads the protocol's own links, not the commission: a link counts when it is Active and
		/// names a member, so a member who left the commission still counts here until
		/// Синхронизировать_комиссию removes the link.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public List<CommissionUser> GetAttendantCommissionUsers()
		{
			// The members linked to this protocol and not switched off.
			return ListCommissionsWithoutLot.Cast<ReductionProtocolCommissionWithoutLot>().Where(l => l.Active && l.CommissionUser != null).Select(l => l.CommissionUser).ToList();
		}

		/// <summary>
		/// Example: for a protocol whose type ID equals FIRST_PROTOCOL_VERSION, with onlyCommon
		/// false, the array holds Допущен_к_участию, Отказ_в_допуске_к_участию and Отсутствует. A
		/// null ProtocolType gets the second pair, as any other type does.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CommissionResult[] GetAvailableCommissionResults(bool onlyCommon)
		{
			// The first protocol admits or refuses; the others find the application conforming or not. A member's
			// own decision may also record the member absent.
			var results = ProtocolType != null && ProtocolType.ID == FIRST_PROTOCOL_VERSION
				? new List<CommissionResult> { CommissionResult.Допущен_к_участию, CommissionResult.Отказ_в_допуске_к_участию }
				: new List<CommissionResult> { CommissionResult.Соответствует_требованиям, CommissionResult.Не_соответствует_требованиям };
			// Отсутствует is appended last, and only when the caller asks for a member's options
			// rather than the common decision.
			if (!onlyCommon)
				results.Add(CommissionResult.Отсутствует);
			return results.ToArray();
		}

		/// <summary>
		/// A null participant, or one without a common decision, gets a fresh CommissionResult tied
		/// to this protocol, so the caller never receives null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CommissionResult GetDefaultCommissionUserResult(ProtocolLotParticipant participantRequest)
		{
			// A member's decision starts as the common decision on the application, else as an empty result row.
			return participantRequest?.CommissionResult ?? new CommissionResult { Protocol = this };
		}

		/// <summary>
		/// Order matters: stale links are removed before missing ones are added, and the decision
		/// rows come last so they are built from the updated link list. Each step adds only where a
		/// link or row is missing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Синхронизировать_комиссию()
		{
			// The protocol lists the commission's members; each member gets a decision on each application.
			var members = Получить_полный_список_комиссии();
			// Taken as a snapshot before any change. The loop below removes links from
			// ListCommissionsWithoutLot while walking this copy, and the add step still checks
			// against it.
			var links = ListCommissionsWithoutLot.Cast<ReductionProtocolCommissionWithoutLot>().ToList();
			foreach (var link in links.Where(l => !members.Contains(l.CommissionUser)))
			{
				ListCommissionsWithoutLot.Remove(link);
				// A link not yet stored is only dropped from the list; a stored one is also
				// deleted.
				if (!link.IsNew)
					link.Delete();
			}
			// Adds a link for each active member that has none; a new link has only the protocol
			// and the member set.
			foreach (var member in members.Where(m => links.All(l => l.CommissionUser != m)))
				ListCommissionsWithoutLot.Add(new ReductionProtocolCommissionWithoutLot { ReductionProtocol = this, CommissionUser = member });

			// For each application, every attendant member lacking a decision row gets one. The
			// row takes the common decision as its result and, when that decision is a refusal,
			// the application's comment as its reason. GetAttendantCommissionUsers is re-read for
			// each application, after the link changes above.
			foreach (ProtocolLotParticipant participant in ProtocolLotParticipants)
				foreach (var member in GetAttendantCommissionUsers().Where(m => participant.Commissions.All(c => c.CommissionUser != m)))
					participant.LotParticipantCommissions.Add(new LotParticipantCommission
					{
						ProtocolLotParticipant = participant,
						CommissionUser = member,
						CommissionResult = GetDefaultCommissionUserResult(participant),
						RejectReason = GetDefaultCommissionUserRejectReason(participant)
					});
		}

		/// <summary>
		/// Example: a common decision equal to Не_соответствует_требованиям yields
		/// participantRequest.Comment, while an admitting decision, no decision or a null
		/// participant yields null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetDefaultCommissionUserRejectReason(ProtocolLotParticipant participantRequest)
		{
			// The reason given with a common refusal.
			var result = participantRequest?.CommissionResult;
			// Same compares by type and ObjectID, so a decision loaded as a separate object still
			// matches the static result values.
			return result != null && (Same(result, CommissionResult.Отказ_в_допуске_к_участию) || Same(result, CommissionResult.Не_соответствует_требованиям))
				? participantRequest.Comment
				: null;
		}

		/// <summary>
		/// Takes two switches. keepCommonResolution false also wipes each application's common
		/// decision and comment; keepPresenceData true spares member rows that record presence.
		/// Rows removed here can be rebuilt by Синхронизировать_комиссию.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Очистить_решения_комиссии(bool keepCommonResolution, bool keepPresenceData)
		{
			foreach (ProtocolLotParticipant participant in ProtocolLotParticipants)
			{
				if (!keepCommonResolution)
				{
					participant.CommissionResult = null;
					participant.Comment = null;
				}
				// A member's row that records the member's presence or absence stays when presence data is kept.
				foreach (var commission in participant.Commissions.ToList())
				{
					var result = commission.Result;
					// A row counts as presence when its result sets IsAbsent to any value, or is
					// Отсутствует or Присутствует; a row with no result is never presence and is
					// always removed.
					var presence = result != null && (result.IsAbsent != null || Same(result, CommissionResult.Отсутствует) || Same(result, CommissionResult.Присутствует));
					if (keepPresenceData && presence)
						continue;
					// Unsaved rows are only taken out of the list, and stored ones are deleted as
					// well. The loop walks the ToList copy, so these removals do not disturb it.
					participant.LotParticipantCommissions.Remove(commission);
					if (!commission.IsNew)
						commission.Delete();
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public IEnumerable<LotParticipant> GetUnconsideredLotParticipants()
		{
			// The first and the single request protocol consider every received application, the final protocol
			// the admitted ones; those the protocol already lists are considered.
			if (Reduction == null)
				return new List<LotParticipant>();
			// Applications already listed are collected through each row's LotParticipant, and the
			// filter below compares against these.
			var considered = ProtocolLotParticipants.Cast<ProtocolLotParticipant>().Select(p => p.LotParticipant).ToList();
			// When ProtocolType.ID is 2 the source is Допущенные_заявки_на_участие; otherwise, a
			// null type included, it is Полученные_заявки_на_участие.
			var toConsider = ProtocolType != null && ProtocolType.ID == 2 ? Reduction.Допущенные_заявки_на_участие : Reduction.Полученные_заявки_на_участие;
			// The result is materialized into a list, so the caller may add rows to
			// ProtocolLotParticipants while iterating it.
			return toConsider.Cast<LotParticipant>().Where(lp => !considered.Contains(lp)).ToList();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CreateProtocolLotParticipantsForUnconsideredLotParticipants()
		{
			// Adds one bare row per unlisted application. A second call adds only applications
			// that appeared since, because the new rows join ProtocolLotParticipants and then
			// count as considered.
			foreach (var lotParticipant in GetUnconsideredLotParticipants())
				ProtocolLotParticipants.Add(new ProtocolLotParticipant { ReductionProtocol = this, LotParticipant = lotParticipant });
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DateTime GetDelayedPublicationProtocolDateTime()
		{
			// Dispatches on ProtocolType.ID: 2 goes to GetSecondProtocolDelayPublicationDateTime,
			// 1 goes to GetFirstProtocolDelayedPublicationDateTime, and any other ID goes to the
			// single request getter. Each returns default(DateTime) when no date is known.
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

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetPublicationDateForProtocolPrint(bool showTime = false, bool inMoscowTimeZone = true)
		{
			DateTime dateTime = this.GetDelayedPublicationProtocolDateTime();
			// default(DateTime) is the getters' no-date signal, and the current local time
			// replaces it.
			if (dateTime == default(DateTime))
			{
				dateTime = DateTime.Now;
			}
			if (inMoscowTimeZone)
			{
				// ConvertTime reads a date of unspecified kind as local time.
				// FindSystemTimeZoneById throws when the zone id is not registered on the machine.
				dateTime = TimeZoneInfo.ConvertTime(dateTime, TimeZoneInfo.FindSystemTimeZoneById("Russian Standard Time"));
			}
			// Formatting is left to the overload taking a DateTime, which GetDateForProtocolPrint
			// shares.
			return this.GetDateForProtocolPrint(dateTime, showTime);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetDateForProtocolPrint(bool showTime = false)
		{
			// An unset ProtocolDate prints as the current local time, and unlike the publication
			// date it gets no time zone conversion.
			DateTime protocolDate = this.ProtocolDate ?? DateTime.Now;
			return this.GetDateForProtocolPrint(protocolDate, showTime);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private DateTime GetFirstProtocolDelayedPublicationDateTime()
		{
			// The date set for the delayed publication, else the deadline of the first protocol.
			return DelayedPublicationDate ?? Reduction?.Крайний_срок_публикации_первого_протокола ?? default(DateTime);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private DateTime GetSecondProtocolDelayPublicationDateTime()
		{
			// DelayedPublicationDate wins. Otherwise the procedure's
			// Крайний_срок_публикации_итогового_протокола is used; with a null Reduction or no
			// deadline the result is default(DateTime).
			return DelayedPublicationDate ?? Reduction?.Крайний_срок_публикации_итогового_протокола ?? default(DateTime);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private DateTime GetSingleProtocolDelayedPublicationDateTime()
		{
			// The single request protocol has no deadline of its own.
			return DelayedPublicationDate ?? default(DateTime);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ReductionProtocol GetDelayedPublicationProtocolCopy()
		{
			// The copy of the same type of the same procedure (a copy has none of its own).
			if (IsDelayedPublicationCopy || Reduction == null || ProtocolType == null)
				return null;
			// LastOrDefault picks the last matching copy in ProtocolLine_DB order, so when several
			// copies of this type exist only that one is returned.
			return Reduction.ProtocolLine_DB.LastOrDefault(p => p.IsDelayedPublicationCopy && p.ProtocolType != null && p.ProtocolType.ID == ProtocolType.ID);
		}

		/// <summary>
		/// Moves files rather than deleting anything, and returns at once when there is no copy.
		/// Otherwise it takes the copy's files named ProtocolPrintFile, or those named SystemFile
		/// when that lookup is null. Each file of this protocol with a matching ObjectID then moves
		/// into the copy's ProtocolFiles through ProtocolFile.EasyCopyMove.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void DeleteDelayedPublicationProtocolCopy()
		{
			ReductionProtocol delayedPublicationProtocolCopy = this.GetDelayedPublicationProtocolCopy();
			if (delayedPublicationProtocolCopy == null)
			{
				return;
			}
			ORM.Engine.BaseObject[] filesystemFiles = delayedPublicationProtocolCopy.ProtocolFiles.GetFilesByName("ProtocolPrintFile", false);
			ORM.Engine.BaseObject[] system_files_in_current_protocol = delayedPublicationProtocolCopy.ProtocolFiles.GetFilesByName("SystemFile");

			// The filter is evaluated into a list before any move, so moving files out of
			// ProtocolFiles does not alter the enumeration.
			this.ProtocolFiles.Where((ORM.Engine.BaseObject x) =>
			{
				// A non-null ProtocolPrintFile lookup decides alone, even when it is empty; the
				// SystemFile set is consulted only when that lookup is null.
				if (filesystemFiles != null)
				{
					return filesystemFiles.Any((ORM.Engine.BaseObject f) =>
					{
						return f.ObjectID == x.ObjectID;
					});
				}
				ORM.Engine.BaseObject[] array2 = system_files_in_current_protocol;
				return Array.Exists(array2, (ORM.Engine.BaseObject sf) =>
				{
					return sf.ObjectID == x.ObjectID;
				});
			}).ToList<ORM.Engine.BaseObject>().ForEach(delegate(ORM.Engine.BaseObject @file)
			{
				ProtocolFile.EasyCopyMove(file, delayedPublicationProtocolCopy.ProtocolFiles, false);
			});
		}

		/// <summary>
		/// lotParticipantCount counts every protocol row. acceptedLotParticipantCount counts rows
		/// with at least one member decision whose result is not a default result; a row whose list
		/// is null is not counted. Example: three rows, one of them with a member row holding a
		/// non-default result, give 3 and 1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ComputeLotParticipantCounts(out int lotParticipantCount, out int acceptedLotParticipantCount)
		{
			using (new MarkManipulationWall(1024))
			{
				lotParticipantCount = this.ProtocolLotParticipants.Count;
				IEnumerable<ProtocolLotParticipant> objects = from ProtocolLotParticipant lp in this.ProtocolLotParticipants
				where lp.ListLotParticipantCommissions != null && lp.ListLotParticipantCommissions.Exists(delegate(ORM.Engine.BaseObject item)
				{
					return !((LotParticipantCommission)item).Result.IsDefaultResult;
				})
				select lp;
				acceptedLotParticipantCount = ((objects != null) ? objects.Count<ProtocolLotParticipant>() : 0);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DocumentTemplateType GetMatchedDocumentTemplateType()
		{
			// The first protocol prints on the template of the applications' consideration, the final and the
			// single request protocols on the template of the results.
			if (ProtocolType == null)
				return null;
			// A null ProtocolType gives no template. Any ID other than FIRST_PROTOCOL_VERSION gets
			// Протокол_подведения_итогов.
			return ProtocolType.ID == FIRST_PROTOCOL_VERSION ? DocumentTemplateType.Протокол_рассмотрения_заявок : DocumentTemplateType.Протокол_подведения_итогов;
		}

		/// <summary>
		/// A procedure with no State passes the stage check. A null Reduction produces the stage
		/// message here, but CanResetForCustomer reports its customer message first.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool CanResetFirstProtocolForCustomer(Customer customer, DigitCertificate digitCertificate, out string message)
		{
			// The first protocol is reset before the trading begins.
			return CanResetForCustomer(ProtocolType.Протокол_рассмотрения_заявок, customer, digitCertificate,
				Reduction != null && (Reduction.State == null || Reduction.State.ID <= ReductionState.Ожидает_начала_торгов.ID) ? null : "Торги уже начались", out message);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool CanResetSecondProtocolForCustomer(Customer customer, DigitCertificate digitCertificate, out string message)
		{
			// The final protocol is reset while no contract is made by it.
			return CanResetForCustomer(ProtocolType.Протокол_подведения_итогов, customer, digitCertificate,
				Reduction != null && !Reduction.HasContracts() ? null : "По процедуре созданы контракты", out message);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool CanResetSingleProtocolForCustomer(Customer customer, DigitCertificate digitCertificate, out string message)
		{
			// Uses the same stage rule as the final protocol check: a missing procedure, or one
			// with contracts, blocks the reset.
			return CanResetForCustomer(ProtocolType.Протокол_рассмотрения_единственной_заявки, customer, digitCertificate,
				Reduction != null && !Reduction.HasContracts() ? null : "По процедуре созданы контракты", out message);
		}

		/// <summary>
		/// A published protocol of the type is reset by a customer of its procedure, signing with a certificate, while
		/// the procedure's stage allows it (stageError is null then).
		/// </summary>
		private bool CanResetForCustomer(ProtocolType type, Customer customer, DigitCertificate digitCertificate, string stageError, out string message)
		{
			// Checks run in a fixed order, and the first failure gives the message: protocol type,
			// publication, customer, certificate, then the caller's stageError. Example: a
			// published protocol of the right type with no certificate returns the certificate
			// message even when the stage would also refuse.
			message = ProtocolType == null || type == null || ProtocolType.ID != type.ID ? "Протокол другого вида"
				: PublicationDate == null ? "Протокол не опубликован"
				: Reduction == null || !Reduction.Это_заказчик_процедуры(customer) ? "Заказчик не участвует в процедуре"
				: digitCertificate == null ? "Не указан сертификат для подписи"
				: stageError;
			// True only when every check passed and stageError was null.
			return message == null;
		}

		/// <summary>The same stored row (both present).</summary>
		private static bool Same(BaseObject a, BaseObject b)
		{
			// Nulls never match, not even two nulls. Rows of different types with the same
			// ObjectID do not match either.
			return a != null && b != null && a.GetType() == b.GetType() && a.ObjectID == b.ObjectID;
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

		/// <summary>
		/// The owning procedure. Several methods above return an empty list, null or a refusal
		/// message when it is null.
		/// </summary>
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

		/// <summary>
		/// Its ID selects deadlines, templates, result sets and reset checks, and is compared above
		/// with 1, 2 and FIRST_PROTOCOL_VERSION.
		/// </summary>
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

		/// <summary>
		/// Source of the member list; when it is null, Получить_полный_список_комиссии returns an
		/// empty list.
		/// </summary>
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

		/// <summary>
		/// Holds one row per considered application, and each row carries the common decision and
		/// the members' decision rows.
		/// </summary>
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

		/// <summary>
		/// Filled by the AddNotification overloads. It is read under a key carrying the class name
		/// prefix, unlike ProtocolLotParticipants and the file lists.
		/// </summary>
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

		/// <summary>
		/// When set, it overrides the procedure deadlines in all three publication date getters.
		/// </summary>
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

		/// <summary>
		/// Marks a copy. GetDelayedPublicationProtocolCopy looks only for rows with this set, and
		/// returns null when called on one.
		/// </summary>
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

		/// <summary>
		/// When null, GetDateForProtocolPrint prints the current local time instead.
		/// </summary>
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

		/// <summary>
		/// The protocol's member links, kept in step with the commission by
		/// Синхронизировать_комиссию; GetAttendantCommissionUsers reads the active ones.
		/// </summary>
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
