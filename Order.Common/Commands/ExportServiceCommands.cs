namespace Order.Common.Commands
{
	using System;

	using System.Web.Script.Serialization;

	using ORM.Engine;

	using System.Collections.Generic;
	using System.Linq;
	using System.ServiceModel;
	
	
	/// <summary>
	/// Nested serializable ICommand classes each do one export-service job. Every command except
	/// RegenerateAndResend runs its work through Run, so a thrown exception comes back as an
	/// ExportServiceCommandResult holding the message instead of propagating. RegenerateAndResend
	/// returns a plain count.
	/// </summary>
	public static class ExportServiceCommands
	{
		#region commands
		/// <summary>
		/// результат выпонения команды
		/// </summary>
		[Serializable]
		public class ExportServiceCommandResult{
			/// <summary>
			/// Set by Run only when the command returns normally; it can still be null if the
			/// command itself returned null.
			/// </summary>
			public object Result {get; set;}
			/// <summary>
			/// Holds only the exception's Message, without stack trace or inner exceptions.
			/// </summary>
			public string Exception {get; set;}
		}

		
		[Serializable]
		public class RegenerateAndResend : ICommand
		{					
			IEnumerable<int> _notificationObjectIds;
			string _comment;
			public RegenerateAndResend(IEnumerable<int> notificationObjectIds, string comment, bool isMakeCopy = false)
			{							
				_comment = comment;
				// With isMakeCopy the copying and its database saves happen here, before Execute
				// runs. The ids kept are those of the same notification objects, now re-pointed;
				// zero ids, unknown ids and objects without TgFr are dropped.
				_notificationObjectIds = isMakeCopy ? GetCopyNotificationObjectIdS(notificationObjectIds) : notificationObjectIds;
			}		

			private static string EscapeFilterValue(object value)
			{
				// Doubles single quotes so a value placed inside a quoted filter literal cannot
				// close it, e.g. d'x becomes d''x; null stays null, which string.Format writes as
				// empty.
				return value == null ? null : value.ToString().Replace("'", "''");
			}

			private static List<int> GetCopyNotificationObjectIdS(IEnumerable<int> notificationObjectIds)
			{
				var result = new List<int>();
				// ToList loads every object before any copy is saved, so later writes do not
				// change which objects are selected.
				var objectsForCopy = notificationObjectIds.Where(q => q != 0)
															.Select(q => EntityFacade.Instance<NotificationObject>().FirstOrDefault(filter: string.Format("ID = {0}", q)))
															.Where(q => q != null && q.TgFr != null)
															.ToList();
				// Maps an old TgFr ID to the ID of its saved TgFrOO copy, so notification objects
				// sharing one TgFr get a single copy. Example: ids 5 and 6 both use TgFr 10; 5
				// does the full copy and stores 10 → new ID, then 6 loads that copy.
				var usedTgFrIds = new Dictionary<int, int>();

				foreach (var obj in objectsForCopy)
				{
					var oldTgFr = obj.TgFr;
					var oldTgFrId = oldTgFr.ID;
					var doFullCopy = (!usedTgFrIds.ContainsKey(oldTgFrId));
					TgFrOO newTgFrOO;
					TgFrOO oldTgFrOO = null;

					if (doFullCopy)
					{
						// Owned by an OrganizationOrder: the owner is copied and two TgFrOO
						// objects are built from the old TgFr. Otherwise an existing TgFrOO
						// matching five fields is looked for, and a new owner chain is built only
						// if none is found.
						var ownerOO = oldTgFr.Owner as global::OrganizationOrder;
						 
						if (ownerOO != null)
						{
							var newOO = EntityFacade.Instance<global::OrganizationOrder>().New() as global::OrganizationOrder;
							var customChildType = EntityFacade.Instance<global::OrganizationOrder>().CustomChildType;
							 
							newOO.CopyValuesFrom(ownerOO);
							newOO.ChildTypes.Add(customChildType);
							newOO.ID = 0;
							newOO.Save();
							 
							newTgFrOO = EntityFacade.Instance<TgFrOO>().New() as TgFrOO;
								newTgFrOO.Owner = newOO;
							oldTgFrOO = EntityFacade.Instance<TgFrOO>().New() as TgFrOO;					
							 
							oldTgFrOO.CopyValuesFrom(oldTgFr);
								oldTgFrOO.ID = 0;
							newTgFrOO.CopyValuesFrom(oldTgFr); // если не скопировать поля, то у новых объектов TgFr и TgFrOO не будут заполнены поля ReceivedSolution, ReceiptReasonMessageObject и TRSName
								newTgFrOO.ID = 0; // не копируется в CopyValuesFrom
							// The copy of the old TgFr is added to the new owner's TgFrTgFrOO
							// collection, and the flags switch the owner to TgFrOO use.
							newOO.TgFrTgFrOO.Add(oldTgFrOO);
							newOO.UseTgFrOO = true;
								newOO.UseTgFrFto = false;
						}
						else
						{
							// The dates are written with their default ToString and are not
							// escaped; a null result is taken as no match.
							newTgFrOO = EntityFacade.Instance<TgFrOO>().New(
								filter: string.Format("ReceivedSolution='{0}' AND TRSName='{1}' AND HandingDocumentDate = '{2}'  AND HandingDocumentNumber = '{3}' AND ReceiptDate = '{4}'",
								EscapeFilterValue(oldTgFr.ReceivedSolution),
								EscapeFilterValue(oldTgFr.TRSName),
								oldTgFr.HandingDocumentDate,
								EscapeFilterValue(oldTgFr.HandingDocumentNumber),
								oldTgFr.ReceiptDate)) as TgFrOO;

							if (newTgFrOO == null)
							{
								var customChildType = EntityFacade.Instance<RecordFtoFiz>().CustomChildType;
								ownerOO = EntityFacade.Instance<global::OrganizationOrder>().New() as global::OrganizationOrder;  // создадим новый объект ОО, даже если в неисполненном представлении нет ОО
								ownerOO.ChildTypes.Add(customChildType);					
								ownerOO.ID = 0;														
								ownerOO.Save();
							
								var newFtoFiz = EntityFacade.Instance<RecordFtoFiz>().New() as RecordFtoFiz;
								newFtoFiz.Parent = ownerOO;
								newTgFrOO = EntityFacade.Instance<TgFrOO>().New() as TgFrOO;
								newTgFrOO.CopyValuesFrom(oldTgFr);
								newTgFrOO.ID = 0;														
								newTgFrOO.Owner = newFtoFiz;
							}

							oldTgFrOO = EntityFacade.Instance<TgFrOO>().New() as TgFrOO;
							oldTgFrOO.CopyValuesFrom(oldTgFr);
							oldTgFrOO.ID = 0;
						}

						newTgFrOO.Save();
						oldTgFrOO.Save();

						// Add cannot meet a duplicate key here, because this branch runs only when
						// the key is absent.
						usedTgFrIds.Add(oldTgFrId, newTgFrOO.ID);
					}
					else
					{
						// For a reused TgFr, oldTgFrOO stays null, so no EndDate is set and no
						// record restructuring happens below.
						newTgFrOO = EntityFacade.Instance<TgFrOO>().LoadSimple(usedTgFrIds[oldTgFrId]) as TgFrOO;
					}

					var ftoFiz = obj.NotifiedObj as RecordFtoFiz;

					if (ftoFiz != null && doFullCopy)
					{
						var parent = ftoFiz.Parent;
						// A parent other than RecordOrganizationOrder means the child
						// RecordOrganizationOrder is deleted. Otherwise the child with the highest
						// ID is copied and set as the new Child.
						var isChildFtoFiz = parent != null && parent.GetType() != typeof(RecordOrganizationOrder);

						if (isChildFtoFiz)
						{
							var deleteChildOO = ftoFiz.ChildByType<RecordOrganizationOrder, RecordFtoFiz>();
							if (deleteChildOO != null)
							{
								deleteChildOO.Delete();
							}
						}
						else
						{
							var lastChildTD = ftoFiz.ChildOf<RecordOrganizationOrder, RecordFtoFiz>().OrderBy(q => q.ID).LastOrDefault();

							if (lastChildTD != null)
							{
								ftoFiz.Child = lastChildTD.Copy() as RecordOrganizationOrder;
							}
						}

						ftoFiz.Save();
					}

					obj.TgFr = oldTgFrOO ?? newTgFrOO; //Когда каждый ФТО имеет свое представление
					if (oldTgFrOO != null)
						obj.TgFr.EndDate = DateTime.Now;
					 
					obj.Attach("LastOrgOrder", null); //После копирования последней ОО должен быть перенесен

					// The NotificationObject link is attached only on a full copy, and only when
					// obj is not already the object found by this filter.
					NotificationObject first = EntityFacade.Instance<NotificationObject>().New(filter: string.Format("TgFr={0}", newTgFrOO.ID)) as NotificationObject;			

					if ((first == null || first.ID != obj.ID) && doFullCopy)
					{
						newTgFrOO.Attach("NotificationObject", obj);
					}
					newTgFrOO.Save();
					obj.TgFr = newTgFrOO;
					// ResendInit marks the object for resending; its ID, not a new one, goes into
					// the result.
					obj.State = SPPRIV.Public.NotificationObjState.ResendInit;
					obj.Save();

					result.Add(obj.ID);
				}

				return result;
			}

			/// <summary>
			/// count grows for every id, including ids skipped because no processor was created or
			/// the object was not found, so it equals the number of ids. Exceptions are not caught
			/// here.
			/// </summary>
			public object Execute()
			{								
				int count = 0;

				foreach (var idle in _notificationObjectIds)
				{
					count++;

					// A new processor is created for each notification object.
					var p = AppTrDbFacade.CreateExportProcessor();

					if (p == null)
						continue;

					{
						var notificationObj = EntityFacade.Instance<NotificationObject>().LoadSimple(idle);
						if (notificationObj == null)
							continue;
						bool isFto = notificationObj.NotifiedObj is RecordFtoFiz;

						if (isFto)
						{
							p.PeriodomTKS = UseTkFto.WithOutComments;
						}

						p.CaseSaveForWeb(q=>
					{
						q.SetRegenerateAndResend(notificationObj, _comment);

						// Only an FTO record already in state SendGood whose parent is a
						// RecordOrganizationOrder gets a new order. CreateOOC is used when the
						// prepared version WasOOC, CreateOO otherwise.
						if (isFto && notificationObj.State == SPPRIV.Public.NotificationObjState.SendGood)
						{
							var ftoFiz = q.RecordFtoFiz;
							var ftoFizParent = ftoFiz.Parent;

							if (ftoFizParent != null && ftoFizParent.GetType() == typeof(RecordOrganizationOrder))
							{
								var prepareOO = (ftoFizParent as OrganizationOrder).OrganizationOrderVersion;

								if (prepareOO != null)
								{
									var rr = new TrOrSolutionVersion();

									if (prepareOO.WasOOC)
									{
										rr = q.CreateOOC(null);
									}
									else
									{
										rr = q.CreateOO(null);
									}

									if (rr != null)
									{
										// First throws if the new version has no orders.
										var newOO = rr.OrganizationOrderList.First();
										var nextFtoFiz = ftoFiz.Copy() as RecordFtoFiz;
										nextFtoFiz.Child = ftoFiz.Child.Copy() as RecordOrganizationOrder;										
										newOO.ConnectedObjects = null;
										nextFtoFiz.Attach(ftoFiz.ParentRoleName, newOO, true);
										nextFtoFiz.Save();

										// The notification object's parent ID is moved to the new
										// FtoFiz copy, so it follows the record that holds the new
										// order.
										notificationObj.Parent.ID = nextFtoFiz.ID;
										notificationObj.Save();
									}
								}
							}
						}
						});
					}
				}

				return count;
			}
		}

		[Serializable]
		public class ResendSynkOOCCommand : ICommand
		{
			IEnumerable<int> _synkOOCIds;
			string _comment;
			public ResendSynkOOCCommand(IEnumerable<int> synkOOCIds, string comment)
			{
				_synkOOCIds = synkOOCIds;
				_comment = comment;
			}

			/// <summary>
			/// Each stored message is sent again as a new outgoing message with its XML, type and
			/// reason, linked with the original; the result is the list of the new messages' IDs.
			/// </summary>
			public object Execute()
			{
				return Run(() =>
				{
					var ids = new List<int>();
					// Load skips ids that do not resolve, so the list can be shorter than the
					// input. If one message fails, Run returns only the error, while messages
					// saved before it stay saved.
					foreach (var original in Load(_synkOOCIds))
					{
						var synkOOC = SynkOOC.CreateExport(original.MessageXML, original.MessageType, original, original.ActionReason, original);
						Comment(synkOOC, _comment);
						ids.Add(synkOOC.ID);
					}
					return ids;
				});
			}
		}

		[Serializable]
		public class ReImportMessage : ICommand
		{
			IEnumerable<int> _synkOOCIds;
			string _comment;
			public ReImportMessage(IEnumerable<int> synkOOCIds, string comment)
			{
				_synkOOCIds = synkOOCIds;
				_comment = comment;
			}

			/// <summary>
			/// The XML of each stored message is imported again; the result is the list of the
			/// IDs of the messages the import saved.
			/// </summary>
			public object Execute()
			{
				return Run(() =>
				{
					var ids = new List<int>();
					foreach (var stored in Load(_synkOOCIds))
					{
						// No file name is passed, so ImportObjectName is set to null.
						var synkOOC = Import(stored.MessageXML);
						Comment(synkOOC, _comment);
						ids.Add(synkOOC.ID);
					}
					return ids;
				});
			}
		}

		[Serializable]
		public class ImportMessage : ICommand
		{
			string _xml;
			string _fileName;
			public ImportMessage(string xml, string fileName)
			{
				_xml = xml;
				_fileName = fileName;
			}

			/// <summary>
			/// Imports the file; the result is the ID of the saved message (a file without a message
			/// is saved as an erroneous one).
			/// </summary>
			public object Execute()
			{
				return Run(() =>
				{
					var synkOOC = Import(_xml, _fileName);
					return synkOOC.ID;
				});
			}
		}

		[Serializable]
		public class GetOosVersionCommand : ICommand
		{
			public object Execute()
			{
				// Run wraps the configured version so a failure reading it is returned as text.
				return Run(() => Configuration.OosVersion);
			}
		}
		#endregion

		/// <summary>
		/// The command's result, or the text of the exception it threw.
		/// </summary>
		private static ExportServiceCommandResult Run(Func<object> command)
		{
			try
			{
				return new ExportServiceCommandResult { Result = command() };
			}
			catch (Exception e)
			{
				return new ExportServiceCommandResult { Exception = e.Message };
			}
		}

		private static IEnumerable<SynkOOC> Load(IEnumerable<int> synkOOCIds)
		{
			// Each id is loaded once, eagerly, before the caller's loop starts.
			return synkOOCIds.Select(id => BaseObject.LoadObject<SynkOOC>(id)).Where(synkOOC => synkOOC != null).ToList();
		}

		/// <summary>
		/// Imports the XML of a registry file into a message (SynkOOC.Create) and saves it.
		/// </summary>
		private static SynkOOC Import(string xml, string fileName = null)
		{
			var document = new System.Xml.XmlDocument();
			// With no resolver, external DTDs and entities referenced by the XML are not fetched.
			document.XmlResolver = null;
			// Malformed XML throws here, and Run turns that into the returned exception message.
			document.LoadXml(xml);
			var synkOOC = SynkOOC.Create(document);
			synkOOC.ImportObjectName = fileName;
			synkOOC.Save();
			return synkOOC;
		}

		private static void Comment(SynkOOC synkOOC, string comment)
		{
			// A null or empty comment adds no info and causes no second save.
			if (string.IsNullOrEmpty(comment))
				return;
			synkOOC.AddInfo(comment);
			synkOOC.Save();
		}
	}
}
