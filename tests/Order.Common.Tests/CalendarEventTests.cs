/*
 * Drives the static CalendarEvent helpers on saved reductions, complaint executions and contracts,
 * then reads the created events back through GetEventsFor. Lookups are filtered by reduction,
 * execution, contract or event type. The first test follows events from creation to Performed and
 * then Closed. The second checks which contract states produce which event type and which dates
 * each event takes.
 */
using System;
using System.Collections;
using System.Linq;
using Xunit;

namespace Order.Common.Tests
{
	public class CalendarEventTests
	{
		[Fact]
		public void ReductionEvents_CreatedMarkedAndClosed()
		{
			var reduction = new Reduction
			{
				ProtocolExpirationDate = new DateTime(2030, 5, 6, 15, 0, 0),
				FirstPartParticipantsIDs = "1, 2",
				OrganizerOrder = OrganizerOrder.MinorsTradeConduct,
				cancelTypeExtFieldParsed = 101,
				FirstProtocolExpirationDateMSK = new DateTime(2020, 5, 8)
			};
			reduction.Save();
			var execution = new ComplaintExecution { Reduction = reduction, ExecutionTimeBegin = new DateTime(2030, 5, 7), ExecutionTimeEnd = new DateTime(2030, 5, 9), CustomParameters = new Hashtable() };
			execution.Save();

			CalendarEvent.CreateConsiderLotParticipantSecondPartsEvent(reduction);
			// No CancelSuspend parameter: only the complaint-execution event is made.
			CalendarEvent.CreateEventsOnPerformedComplaintExecution(execution);
			CalendarEvent.FirstProtocolReseted(reduction);

			// The event made for second parts is found under the ConsiderLotParticipantFirst type.
			// Both its begin and expiration dates are the protocol expiration's day at midnight,
			// with the 15:00 time dropped.
			var secondParts = CalendarEvent.GetEventsFor(reduction: reduction, eventType: CalendarEventType.ConsiderLotParticipantFirst).Single();
			Assert.Equal(new DateTime(2030, 5, 6), secondParts.BeginDate);
			Assert.Equal(new DateTime(2030, 5, 6), secondParts.ExpirationDate);
			var executionEvent = CalendarEvent.GetEventsFor(complaintExecution: execution).Single();
			Assert.Same(CalendarEventType.ComplaintExecution, executionEvent.CalendarEventType);
			// The execution event expires at ExecutionTimeEnd, not at ExecutionTimeBegin.
			Assert.Equal(new DateTime(2030, 5, 9), executionEvent.ExpirationDate);

			CalendarEvent.MarkConsiderLotParticipantSecondPartsEventAsPerformed(reduction);
			CalendarEvent.MarkComplaintExecutionEventAsPerformed(execution);
			// Assert.Same on the instances read before marking shows that the Mark calls change
			// those very objects returned earlier by GetEventsFor.
			Assert.Same(CalendarEventStatus.Performed, secondParts.CalendarEventStatus);
			Assert.Same(CalendarEventStatus.Performed, executionEvent.CalendarEventStatus);

			// The reset's event is kept in the procedure's own parameters and closed by the next reset.
			var resetEvent = CalendarEvent.GetEventsFor(reduction: reduction, eventType: CalendarEventType.ProtocolExpired).Single();
			Assert.Same(resetEvent, ((IList)reduction.CustomParameters["CalendarEvent_FirstProtocolReseted"])[0]);
			reduction.cancelTypeExtFieldParsed = 0;
			// Calling FirstProtocolReseted again sets the earlier event stored under the parameter
			// key to Closed.
			CalendarEvent.FirstProtocolReseted(reduction);
			Assert.Same(CalendarEventStatus.Closed, resetEvent.CalendarEventStatus);
		}

		[Fact]
		public void ContractBlocked_CreatesContractEventsFromTheContractsStates()
		{
			var reduction = new Reduction { ProtocolExpirationDate = new DateTime(2030, 6, 3) };
			reduction.Save();
			var considered = new Contract { Reduction = reduction, ContractState = ContractState.Отправлено_участнику_на_подпись, FormalizationDate = new DateTime(2030, 6, 10) };
			var concluded = new Contract { Reduction = reduction, ContractState = ContractState.Контракт_заключен, FormalizationDate = new DateTime(2030, 6, 11), WinnerExecutionEnd = new DateTime(2030, 12, 31) };
			var forming = new Contract { Reduction = reduction, ContractState = ContractState.Формируется, FormalizationDate = new DateTime(2030, 6, 12) };
			considered.Save();
			concluded.Save();
			forming.Save();

			// The three contracts differ only in state and dates. The one sent for signing yields
			// ContractProjectConsider, running from the reduction's ProtocolExpirationDate to its
			// FormalizationDate. The concluded one yields SignedContract, ending at
			// WinnerExecutionEnd. The one still being formed yields none. One ContractBlocked
			// event is made for the reduction itself.
			CalendarEvent.ContractBlocked(reduction);

			var project = CalendarEvent.GetEventsFor(contract: considered).Single();
			Assert.Same(CalendarEventType.ContractProjectConsider, project.CalendarEventType);
			Assert.Equal(new DateTime(2030, 6, 3), project.BeginDate);
			Assert.Equal(new DateTime(2030, 6, 10), project.ExpirationDate);
			var signed = CalendarEvent.GetEventsFor(contract: concluded).Single();
			Assert.Same(CalendarEventType.SignedContract, signed.CalendarEventType);
			Assert.Equal(new DateTime(2030, 12, 31), signed.ExpirationDate);
			Assert.Empty(CalendarEvent.GetEventsFor(contract: forming));
			Assert.Single(CalendarEvent.GetEventsFor(reduction: reduction, eventType: CalendarEventType.ContractBlocked));
		}
	}
}
