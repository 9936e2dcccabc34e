using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Common.Config;
using FIE.Common;
using ORM.Engine;
using Rts;
using RTS.Web.Utils;
using Security.Common;
using Security.Service;
using Services.Common.Dal;
using Order.Common.ClarificationRequest;
using Rts.Tender.RestApiService.Common.ApiHelpers;
using Rts.Tender.RestApiService.Models.ClarificationRequest;

namespace Order.Common
{
    [Serializable()]
    public partial class RequestForClarificationDoc : BaseObject
    {

        /// <summary>
        /// Read-only here; the exports print it into table field 13 in every branch.
        /// </summary>
        public string AnswerText
        {
            get { return GetObject<string>("AnswerText"); }
        }


        /// <summary>
        /// Nullable: when it has no value the exports print an empty string into field 14,
        /// otherwise the date as dd.MM.yyyy in the current culture.
        /// </summary>
        public DateTime? AnswerTime
        {
            get { return GetObject<DateTime?>("AnswerTime"); }
        }

        /// <summary>
        /// A child list separate from AnswerFiles. The exports read only its first entry, cast it
        /// to RequestFilesAnswer and use its FileNum as a file name or a ';'-separated list of
        /// names.
        /// </summary>
        public ChildList AnswerFilesList
        {
            get { return GetChildList("AnswerFilesList"); }
        }
        #region добавление уведомлений
        /// <summary>
        /// Добавляем уведомление о создании нового запроса и публикации его на услуге обработки данных
        /// </summary>
        /// <param name="message">Отправляемое сообщение</param>
        public void AddNotification(Message message)
        {
            // The notification is built from this document and the message and added to the
            // Notifications child list; this method itself calls no Update.
            Notifications.Add(new RequestDocNotification(this, message));
        }

        /// <summary>
        /// Добавляем уведомление о публикации ответа на разъяснения на услуге обработки данных
        /// </summary>
        /// <param name="reg_history"></param>
        public void AddNotification(RegistratorHistory reg_history)
        {
            // Same as the message overload, but the notification is built from a registrator
            // history record.
            Notifications.Add(new RequestDocNotification(this, reg_history));
        }

        /// <summary>
        /// Добавление уведомления для Организатора об опубликовании Ответа на запрос
        /// </summary>
        public void AddNotification(int NotificationType, DateTime startDate)
        {
            //для исключения дублирования сообщения
            string commandTitle = string.Empty;
            // The notification type picks the registrator command title used for the duplicate
            // check: 24022 gives the answer-to-request title, and any other value gives the
            // cancellation-notice title.
            commandTitle = NotificationType == 24022
                   ? "Отправить ответ на запрос о разъяснении"
                   : "Отправить Публикацию уведомления об отмене";

            // A match is any organizer registrator record with that command title whose StartDate
            // is no earlier than one minute before startDate. For example, with startDate at
            // 12:00:30 a record started at 11:59:40 counts as already sent, but one started at
            // 11:59:20 does not.
            bool isSent = this.Participant.LotParticipant.Lot.Purchase.Organizer.RegistratorHistories
                .Any(p => p.Command.Title == commandTitle && p.StartDate >= startDate.AddMinutes(-1));

            if (!isSent)
            {
                // Added only when no matching record was found, so calling this twice within the
                // window queues one notification.
                Notifications.Add(new RequestDocNotification(this, NotificationType));
            }
        }

        /// <summary>
        /// Добавление уведомления о получении запроса на разъяснения лоту в запись акта регистратора
        /// </summary>
        public bool AddRegistratorMessage24003()
        {
            // Looks for the latest type 24003 record for the organizer with the publisher's full
            // name and the lot index in angle brackets; for lot IndexNum 3 the second argument is
            // "<3>". If one exists, no new record is written and the method returns true.
            if (null == RegistratorHistory.GetLast(this.Participant.LotParticipant.Lot.Purchase.Organizer, 24003, null, this.Participant.PurchasePublisher.Info.FullName, string.Format("<{0}>", this.Participant.LotParticipant.Lot.IndexNum)))
            {
                // The same two values given to GetLast are passed as the record's arguments, so a
                // record written here is what a later call finds and skips.
                bool result = RegistratorHistory.AddRecord(
                    this.Participant.LotParticipant.Lot.Purchase.Organizer,
                    this.Participant.PurchasePublisher,
                    24003,
                    new object[] { this.Participant.PurchasePublisher.Info.FullName, string.Format("<{0}>", this.Participant.LotParticipant.Lot.IndexNum) },
                    this.Participant.PurchasePublisher.Info.FullName,
                    this,
                    this.Participant.PurchasePublisher.Info.FullName);

                // False comes only from a failed AddRecord; both the already-present path and a
                // successful write end in true.
                if (!result) return false;
            }
            return true;
        }

        #endregion добавление уведомлений

        public void Отправить_на_рассмотрение(bool enableRegistratorHistory)
        {
            // In demo mode the state is reset to New, the publisher's transaction is committed and
            // then the organizer's whole RequestForClarificationDocs collection is published, in
            // that order. Outside demo mode the method returns without changing anything.
            if (this.Participant.PurchasePublisher.IsInDemoMode)
            {
                this.State = CommonState.New;
                this.Participant.PurchasePublisher.СommitTransaction();
                this.Participant.Lot.Purchase.Organizer.RequestForClarificationDocs.Publish();
                return;
            }
        }
        /// <summary>
        /// Регистрация разъяснений закупки
        /// </summary>
        /// <param name="comment">Комментарий к закупке</param>       
        public void RegisterImportClarificationDoc(string comment)
        {
            // One UTC time, corrected by CorrectByTimeDiff, is used both for the record's
            // EventDate and for its OrganizatorCreateTime.
            DateTime sqlTime = DateTime.UtcNow.CorrectByTimeDiff();
            string timeZone = string.Empty;
            // The history record is created before the duplicate check because its ID is one of
            // the values passed to Contains below.
            var reg_hist = this.Participant.PurchasePublisher.RegistratorHistories.AddNew();
            reg_hist.Operation = OrganizatorOperation.DocumentPackageImport;
            reg_hist.РегистрацияОбРазъясненииЗаказчик = this.Participant.PurchasePublisher.Info.FullName;
            reg_hist.РегистрацияОбРазъясненииЕИ = this.Number;

            // The caller's comment is extended with this document's values separated by "; ", the
            // ID wrapped in angle brackets. For comment "imp" and ID 15 the text begins "imp; "
            // followed by the participant's string form and then "; <15>; ".
            comment = string.Format("{0}; {1}; <{2}>; {3}; {4}; {5}; {6}; {7}; {8}; {9}", comment, this.Participant, this.ID, this.CreateDate, this.AnswerText, this.AnswerTime, this.Answer, this.State, this.Type, this.WhoCreatedUserId
);
            // Only when the publisher's import list does not already hold this ID, publisher and
            // comment text are the record fields filled and the objects saved; otherwise the
            // method ends with no Update call.
            if (!this.Participant.PurchasePublisher.PackageRegisterImports.Contains(reg_hist.ID, this.Participant.PurchasePublisher, comment))
            {
                reg_hist.Text = comment;
                // For Number "A-7" and IndexNum 2 the stored index is "A-7 .2".
                reg_hist.IndexNum = this.Number + " ." + this.IndexNum;
                reg_hist.EventDate = sqlTime;
                reg_hist.Description = string.Format(@"Было выполнено действие ""Пакет вернул результат импорта на сервер"": связан запрос на разъяснения ({0} от {1}).", this.Number, this.CreateDate);
                // The record is updated before OrganizatorCreateTime is set; after that the
                // publisher and then this document are updated.
                reg_hist.Update();
                reg_hist.OrganizatorCreateTime = sqlTime;
                this.Participant.PurchasePublisher.Update();
                this.Update();
            }
        }

        /// <summary>
        /// Функция добавляет нотификацию для участника о направлении ответа на запрос разъяснений 
        /// </summary>
        public void AddParticipantNotification()
        {
            // A cancelled request gets only notification 32014 and skips the branch below.
            // Otherwise && binds tighter than ||, so the branch runs for the first request
            // (IndexNum 0 and exactly one request for the participant) or for any request in an
            // offer-request procedure.
            if (IsCanceled)
            {
                Notifications.Add(new RequestDocNotification(this, 32014));
            }
            else
                if (IndexNum == 0 && Participant.RequestForClarificationDocs.Count == 1 || this.Participant.LotParticipant.Lot.Purchase.ProcedureType == Purchase.PROCEDURE_TYPE_RAMOCS_COMMERCIAL_OFFER_REQUEST)
                {
                    Notifications.Add(new RequestDocNotification(this, 32002));
                    // Besides the document-level notification, a purchase-level notification 32010
                    // is added for the company of this document's own LotParticipant, which is a
                    // separate property from Participant.LotParticipant.
                    this.LotParticipant.Lot.Purchase.AddNotification(companyID: this.LotParticipant.Company.ID, messageID: 32010);
                }
        }

        #region BaseObject properties
        /// <summary>
        /// Returns the static attribute set shared by all instances; it holds no per-object state.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get
            {
                return allBaseAttributes;
            }
        }
        #endregion

        #region Свойства

        /// <summary>
        /// Stored under the key "RequestForClarificationDocID", not "ID". The exports print it into
        /// field 11 and put it into inlined request file names.
        /// </summary>
        public int ID
        {
            get { return GetObject<int>("RequestForClarificationDocID"); }
            set { SetObject("RequestForClarificationDocID", value); }
        }

        public int Type
        {
            get { return GetObject<int>("Type"); }
            set { SetObject("Type", value); }
        }

        public DateTime CreateDate
        {
            get { return GetObject<DateTime>("CreateDate"); }
            set { SetObject("CreateDate", value); }
        }

        public DateTime LastChangeDate
        {
            get { return GetObject<DateTime>("LastChangeDate"); }
            set { SetObject("LastChangeDate", value); }
        }

        /// <summary>
        /// When not null, its ChangeDate is printed into field 15, formatted differently by each
        /// export branch.
        /// </summary>
        public Reduction Reduction
        {
            get { return GetObject<Reduction>("Reduction"); }
            set { SetObject("Reduction", value); }
        }

        /// <summary>
        /// Printed as a plain number into field 16 in every export branch.
        /// </summary>
        public int ReductionChangeNumber
        {
            get { return GetObject<int>("ReductionChangeNumber"); }
            set { SetObject("ReductionChangeNumber", value); }
        }

        /// <summary>
        /// The root of almost every lookup in this class: purchase, lot, organizer, publisher and
        /// company all come from here.
        /// </summary>
        public Participant Participant
        {
            get { return GetObject<Participant>("Participant"); }
            set { SetObject("Participant", value); }
        }

        /// <summary>
        /// Used by AddParticipantNotification to pick the company; the exports go through
        /// Participant.LotParticipant instead.
        /// </summary>
        public LotParticipant LotParticipant
        {
            get { return GetObject<LotParticipant>("LotParticipant"); }
            set { SetObject("LotParticipant", value); }
        }

        /// <summary>
        /// The exports pass it through Common.ToShortName into field 9, always with 0 as the last
        /// argument.
        /// </summary>
        public string FIO
        {
            get { return GetObject<string>("FIO"); }
            set { SetObject("FIO", value); }
        }

        public string EMail
        {
            get { return GetObject<string>("EMail"); }
            set { SetObject("EMail", value); }
        }

        /// <summary>
        /// Backed by the key "AppealText". It is also put into the export file name through the
        /// #initiator# placeholder after Common.ToValidFileName, with null treated as an empty
        /// string.
        /// </summary>
        public string Question
        {
            get { return GetObject<string>("AppealText"); }
            set { SetObject("AppealText", value); }
        }

        public string Answer
        {
            get { return GetObject<string>("Answer"); }
            set { SetObject("Answer", value); }
        }

        /// <summary>
        /// The FL44 export chooses its branch on CommissionSession, and the FL94 export leaves the
        /// signature text null when this is Annulled.
        /// </summary>
        public CommonState State
        {
            get { return GetObject<CommonState>("State"); }
            set { SetObject("State", value); }
        }

        public bool IsRedirected
        {
            get { return GetObject<bool>("IsRedirected"); }
            set { SetObject("IsRedirected", value); }
        }

        public bool IsExecuted
        {
            get { return GetObject<bool>("IsExecuted"); }
            set { SetObject("IsExecuted", value); }
        }

        /// <summary>
        /// Most export branches print RequestOperatorFiles instead when that list is not empty; the
        /// non-Tender FL94 branch reads only this list.
        /// </summary>
        public ChildList RequestFiles
        {
            get { return GetChildList("RequestFiles"); }
        }
        /// <summary>
        /// Takes priority over RequestFiles whenever it has at least one file.
        /// </summary>
        public ChildList RequestOperatorFiles
        {
            get { return GetChildList("RequestOperatorFiles"); }
        }
        /// <summary>
        /// The exports walk this list for the answer file section; after the logical-deletion date,
        /// entries whose IsObject is false are skipped.
        /// </summary>
        public ChildList AnswerFiles
        {
            get { return GetChildList("AnswerFiles"); }
        }

        /// <summary>
        /// Decoded by PackageDecoderNET3 in the exports. Null or zero-length prints "Нет подписи";
        /// a decode error prints the failure text with the exception message and source.
        /// </summary>
        public byte[] Signature
        {
            get
            {
                return GetObject<byte[]>("Signature");
            }
            set
            {
                SetObject("Signature", value);
            }
        }

        /// <summary>
        /// Every AddNotification overload and AddParticipantNotification add to this list.
        /// </summary>
        public ChildList Notifications
        {
            get { return GetChildList("Notifications"); }
        }

        public string Link
        {
            get { return GetObject<string>("Link"); }
            set { SetObject("Link", value); }
        }

        /// <summary>
        /// Holds a reference to another RequestForClarificationDoc, not a number.
        /// </summary>
        public RequestForClarificationDoc AnswerID
        {
            get { return GetObject<RequestForClarificationDoc>("AnswerID"); }
            set { SetObject("AnswerID", value); }
        }

        public bool IsNew
        {
            get { return GetObject<bool>("IsNew"); }
            set { SetObject("IsNew", value); }
        }

        /// <summary>
        /// Printed into field 7; the format depends on the export branch.
        /// </summary>
        public DateTime RequestDate
        {
            get { return GetObject<DateTime>("RequestDate"); }
            set { SetObject("RequestDate", value); }
        }


        /// <summary>
        /// Printed into field 8 in every export branch, formatted like RequestDate in that branch.
        /// </summary>
        public DateTime AnswerDate
        {
            get { return GetObject<DateTime>("AnswerDate"); }
            set { SetObject("AnswerDate", value); }
        }

        /// <summary>
        /// Goes into field 10, the #number# placeholder of the export file name and the
        /// registration record's index.
        /// </summary>
        public string Number
        {
            get { return GetObject<string>("Number"); }
            set { SetObject("Number", value); }
        }

        public DocumentFile RequestPrintForm
        {
            get { return GetObject<DocumentFile>("RequestPrintForm"); }
            set { SetObject("RequestPrintForm", value); }
        }
        #endregion

        /// <summary>
        ///   Формирует печатную форму для разъяснения
        /// </summary>
        /// <param name="oldIndexNum">IndexNum предыдущей редакции ТД</param>
        public string ExportClarificationRequest(int oldIndexNum)
        {
            // This file name and Word worker only serve to confirm that the template exports and
            // that the Word library loads; the worker is closed again. Each FL94/FL44 branch exports
            // and opens the template again on its own. A failure at either step returns null
            // before any branch runs.
            string fileName = Order.Common.Properties.Settings.Default.RequestNumTemplate.Replace("#initiator#", Common.ToValidFileName(Question ?? string.Empty)).Replace("#number#", Number).Replace("#indexnum#", IndexNum.ToString());
            // The template is exported under the computed name first; if that fails the method
            // returns null and neither FL branch runs.
            if (!Common.Export(Participant.LotParticipant.Lot.RequestForClarificationDocTemplateFile, fileName))
            {
                return null;
            }
            DsWordWorker dwwAnswer;

            // With the Tender role the template's LocalFileName is opened directly; otherwise the
            // path comes from GetLocalFile().
            Service service = client<Service>();
            if (service.Roles["Tender"])
            {
                dwwAnswer = new DsWordWorker(Participant.LotParticipant.Lot.RequestForClarificationDocTemplateFile.LocalFileName);
            }
            else
            {
                dwwAnswer = new DsWordWorker(Participant.LotParticipant.Lot.RequestForClarificationDocTemplateFile.GetLocalFile());
            }

            string downloadPath;

            // If the Word library did not load, null is returned before the branch methods run.
            if (!dwwAnswer.DocDllLoaded)
            {
                return null;
            }
            // The same boxed true is passed by reference to Close and Quit; missingValue fills the
            // remaining optional arguments.
            object eventArgs = true;
            dwwAnswer.Document.Close(ref missingValue, ref missingValue, ref eventArgs);
            dwwAnswer.Doc.Quit(ref eventArgs, ref eventArgs, ref eventArgs);
            // oldIndexNum is passed through unchanged; only the FL44 path uses it, as the last
            // argument when filling field 6.
            if (Participant.LotParticipant.Lot.Purchase.IsCommercialTender)
                return ExportClarificationRequestFL94(oldIndexNum);
            return ExportClarificationRequestFL44(oldIndexNum);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ExportClarificationRequestFL94(int oldIndexNum)
        {
            // The date and time format fields are overwritten only when the settings are
            // non-empty; otherwise they keep their current values.
            if (!string.IsNullOrEmpty(Order.Common.Properties.Settings.Default.rw_RequestDateFormat))
            {
                questionDateFormat = Order.Common.Properties.Settings.Default.rw_RequestDateFormat;
            }
            if (!string.IsNullOrEmpty(Order.Common.Properties.Settings.Default.rw_RequestTimeFormat))
            {
                questionTimeFormat = Order.Common.Properties.Settings.Default.rw_RequestTimeFormat;
            }

            // Unlike the dispatcher and the FL44 names, this name replaces only #initiator# and
            // #number#; #indexnum# is left as it is in the template setting.
            string fileName = Order.Common.Properties.Settings.Default.RequestNumTemplate.Replace("#initiator#", Common.ToValidFileName(Question ?? string.Empty)).Replace("#number#", Number);
            if (!Common.Export(Participant.LotParticipant.Lot.RequestForClarificationDocTemplateFile, fileName))
            {
                return null;
            }

            DsWordWorker dwwAnswer;
            // The Tender role decides three things here: which template path is opened, which of
            // the two filling branches runs and where the form is saved.
            Service service = client<Service>();
            if (service.Roles["Tender"])
            {
                dwwAnswer = new DsWordWorker(Participant.LotParticipant.Lot.RequestForClarificationDocTemplateFile.LocalFileName);
            }
            else
            {
                dwwAnswer = new DsWordWorker(Participant.LotParticipant.Lot.RequestForClarificationDocTemplateFile.GetLocalFile());
            }

            string downloadPath = null;

            if (!dwwAnswer.DocDllLoaded)
            {
                return null;
            }
            string signatureText = null;
            // The signature text is built only when this document is not Annulled; otherwise it
            // stays null and null is written into field 5.
            if (State != CommonState.Annulled)
            {
                if (Signature != null && Signature.Length > 0)
                {
                    BaseTrade.Public.Cryptography.PackageDecoderNET3 pdn = new BaseTrade.Public.Cryptography.PackageDecoderNET3();
                    try
                    {
                        byte[] content;
                        DateTime signtime;
                        pdn.Decode(Signature, out content, out signtime);
                        // The subject is lowercased before the check, so the marker is matched
                        // whatever its case in the certificate. A match prints the
                        // unauthorized-user text instead of a signer name.
                        if (pdn.Subject.ToLower().Contains("cn=трейдент,"))
                        {
                            signatureText = "Запрос отправлен неавторизованному пользователю";
                        }
                        else
                        {
                            // SignatureHelper splits the subject; the printed value is the name
                            // and organization on two lines.
                            BaseTrade.Public.Cryptography.SignatureHelper sh = new BaseTrade.Public.Cryptography.SignatureHelper(pdn.Subject);
                            signatureText = sh.Name + "\n" + sh.Organization;
                        }
                    }
                    catch (Exception err)
                    {
                        signatureText = "Не удалось расшифровать подпись" + "\n" + err.Message + "(" + err.Source + ")";
                    }
                }
                else
                {
                    signatureText = "Нет подписи";
                }
            }

            // The Tender branch passes 1 as the last argument of most field calls and the other
            // branch passes 0; field 9 gets 0 in both.
            if (service.Roles["Tender"])
            {
                // Field 10 gets Number, 1 the purchase number, 2 today's local date as dd.MM.yyyy
                // and 3 the Answer text; the FL44 export puts Question into field 3 instead.
                dwwAnswer.InsertTableField(10, Number, 1);

                dwwAnswer.InsertTableField(1, Participant.LotParticipant.Lot.Purchase.PurchaseNumber, 1);
                dwwAnswer.InsertTableField(2, DateTime.Now.ToString("dd.MM.yyyy"), 1);
                dwwAnswer.InsertTableField(3, Answer, 1);

                // Operator files replace the participant's own files when there are any.
                ChildList requestFile = RequestOperatorFiles.Count > 0 ? RequestOperatorFiles : RequestFiles;
                if (requestFile.Count > 0)
                {
                    dwwAnswer.AddBookmark("BM_RequestTextFile");
                    downloadPath = Participant.PurchasePublisher.GetDownloadPath();

                    // Only the first file of the chosen list is printed.
                    DocumentFile f = (DocumentFile)requestFile[0];
                    if (f.Exists)
                    {
                        // A file whose extension is not .doc or .docx, in any case, is printed by
                        // name only. A Word file is downloaded into downloadPath and its text is
                        // inlined with AddFileText under a generated name; for q.docx and ID 42
                        // that name starts with q_#clarif#_(42).
                        if (!System.IO.Path.GetExtension(f.FileName).ToUpper().Equals(".DOC") && !System.IO.Path.GetExtension(f.FileName).ToUpper().Equals(".DOCX"))
                        {
                            dwwAnswer.AddTableField(4, f.FileName, 1);
                        }
                        else
                        {
                            f.GetLocalFile(downloadPath, false);
                            string filename = $"{System.IO.Path.GetFileNameWithoutExtension(f.FileName)}_#clarif#_({ID}).{Common.ToValidFileName(System.IO.Path.GetExtension(f.FileName))}";

                            dwwAnswer.AddTableField(4, filename, 1);
                            dwwAnswer.AddFileText(filename, downloadPath);
                        }
                    }
                    else
                    {
                        // A file that does not exist is printed by its LocalFileName.
                        dwwAnswer.AddTableField(4, f.LocalFileName, 1);
                    }
                    // Returns to the bookmark added before the file text so that later fields are
                    // filled after it.
                    dwwAnswer.GotoBookmark("BM_RequestTextFile");
                }

                dwwAnswer.InsertTableField(5, signatureText, 1);
                dwwAnswer.InsertTableField(13, AnswerText, 1);
                dwwAnswer.InsertTableField(14, AnswerTime.HasValue ? AnswerTime.Value.ToString("dd.MM.yyyy", System.Globalization.CultureInfo.CurrentCulture) : string.Empty, 1);
                // The answer table is removed from the form unless the purchase is an
                // offer-request procedure.
                if (Participant.LotParticipant.Lot.Purchase.ProcedureType != Purchase.PROCEDURE_TYPE_RAMOCS_COMMERCIAL_OFFER_REQUEST)
                {
                    dwwAnswer.DeleteBookmark("BM_AnswerTable");
                }

                string fileNum = string.Empty;
                // FileNum from the first AnswerFilesList entry serves as the answer file name when
                // AnswerFiles is empty.
                if (!ReferenceEquals(this.AnswerFilesList.FirstOrDefault(), null))
                {
                    fileNum = ((RequestFilesAnswer)this.AnswerFilesList[0]).FileNum;
                }

                // The answer caption and file section appear only when there is at least one
                // answer file or a non-empty FileNum.
                if (AnswerFiles.Count > 0 || !string.IsNullOrEmpty(fileNum))
                {
                    dwwAnswer.SetBookmarkText(false, "BM_AnswerCaption", "Файл ответа:");

                    dwwAnswer.AddBookmark("BM_AnswerTextFile");
                    string answerFile = string.Empty;
                    if (AnswerFiles.Count > 0)
                    {
                        Common.ResultArrayList<DocumentFile> files = new Common.ResultArrayList<DocumentFile>();
                        foreach (DocumentFile file in AnswerFiles)
                        {
                            string fName;
                            // Once today is past the configured logical-deletion date, files whose
                            // IsObject is false are skipped; up to and on that date every file is
                            // used. With the setting on the 1st, a run on the 2nd skips them and a
                            // run on the 1st does not.
                            if (DateTime.Now.Date > Order.Common.Properties.Settings.Default.rw_DocumentsLogicallyDeletedDate.Date)
                            {
                                if (!file.IsObject)
                                    continue;
                                fName = file.FileName;
                            }
                            else
                            {
                                fName = file.FileName;
                            }

                            // Overwritten on each kept file, so the last kept file's name is the
                            // one printed.
                            answerFile = fName;

                            // A file is downloaded only when it exists and has no LocalData yet;
                            // the publisher's download path is fetched at that point.
                            if (file.Exists && file.LocalData == null)
                            {
                                downloadPath = Participant.PurchasePublisher.GetDownloadPath();
                                file.GetLocalFile(downloadPath, true);
                            }
                            files.Add(file);
                        }
                    }
                    else
                    {
                        answerFile = fileNum;
                    }
                    // When no name remains, for example because every answer file was skipped,
                    // field 6 gets an empty string.
                    if (!string.IsNullOrEmpty(answerFile))
                    {
                        if (!System.IO.Path.GetExtension(answerFile).ToUpper().Equals(".DOC") && !System.IO.Path.GetExtension(answerFile).ToUpper().Equals(".DOCX"))
                        {
                            dwwAnswer.AddTableField(6, answerFile, 1);
                        }
                        else
                        {
                            // For ans.docx and IndexNum 2 the generated name starts with
                            // ans(ответ_на_запрос_2). AddFileText reads from downloadPath, which
                            // holds the last value assigned in this method.
                            string filename = $"{System.IO.Path.GetFileNameWithoutExtension(answerFile)}(ответ_на_запрос_{IndexNum}).{Common.ToValidFileName(System.IO.Path.GetExtension(answerFile))}";

                            dwwAnswer.AddTableField(6, filename, 1);
                            dwwAnswer.AddFileText(filename, downloadPath);
                        }
                    }
                    else
                    {
                        dwwAnswer.AddTableField(6, "", 1);
                    }
                    dwwAnswer.GotoBookmark("BM_AnswerTextFile");
                }

                // Uses the default DateTime formatting of the current culture with " MSK"
                // appended; field 8 is formatted the same way.
                if (RequestDate != null)
                    dwwAnswer.InsertTableField(7, RequestDate.ToString() + " MSK", 1);
                dwwAnswer.InsertTableField(8, AnswerDate.ToString() + " MSK", 1);

                dwwAnswer.InsertTableField(9, Common.ToShortName(FIO), 0);
                dwwAnswer.InsertTableField(11, ID.ToString(), 1);
                // The first part is the company name, or surname, name and second name when the
                // company name is null or empty. INN, KPP, OGRN and OKPO follow, each with its
                // label from settings; a null value leaves an empty string between the separating
                // spaces. The company e-mail comes last.
                dwwAnswer.InsertTableField(12,
                    Add(string.IsNullOrEmpty(Participant.LotParticipant.Company.Name)
                    ? Participant.Surname + " " + Participant.Name + " " + Participant.Second
                    : Participant.LotParticipant.Company.Name)
                    + " " + (Participant.OrganizationINN != null ? Order.Common.Properties.Settings.Default.Inn + Participant.OrganizationINN : "")
                    + " " + (Participant.OrganizationKPP != null ? Order.Common.Properties.Settings.Default.Kpp + Participant.OrganizationKPP : "")
                    + " " + (Participant.OrganizationOGRN != null ? Order.Common.Properties.Settings.Default.Ogrn + Participant.OrganizationOGRN : "")
                    + " " + (Participant.OrganizationOKPO != null ? Order.Common.Properties.Settings.Default.Okpo + Participant.OrganizationOKPO : "")
                    + " е-mail: " + Participant.LotParticipant.Company.Email
                    , 1);

                // Field 15 is formatted with the rw_FormDateFormat setting.
                if (Reduction != null)
                    dwwAnswer.InsertTableField(15, Reduction.ChangeDate.ToString(Order.Common.Properties.Settings.Default.rw_FormDateFormat), 1);
                dwwAnswer.InsertTableField(16, ReductionChangeNumber.ToString(), 1);

                string comission;
                // intQuestions fills the committee text for this lot and request ID, which is
                // printed into field 18.
                Order.Common.Documents.Questions.intQuestions(Participant.LotParticipant.Lot, ID, out comission);
                dwwAnswer.InsertTableField(18, comission, 1);
                // Field 17 gets the value indexNums builds from the participant and this
                // document's CreateDate.
                dwwAnswer.InsertTableField(17, indexNums(Participant, CreateDate), 1);
                // Fields 21, 19 and 20 get the answer, purchase number and question passed through
                // Совместимость.Текст.Формат with ЭтиУчастники.Заказчики.
                dwwAnswer.InsertTableField(21, Совместимость.Текст.Формат(Answer, Совместимость.Текст.ЭтиУчастники.Заказчики), 1);
                dwwAnswer.InsertTableField(19, Совместимость.Текст.Формат(Participant.LotParticipant.Lot.Purchase.PurchaseNumber, Совместимость.Текст.ЭтиУчастники.Заказчики), 1);
                dwwAnswer.InsertTableField(20, Совместимость.Текст.Формат(Question, Совместимость.Текст.ЭтиУчастники.Заказчики), 1);
            }
            else
            {
                // The non-Tender branch passes 0 as the last argument and formats today's date
                // with rw_FormDateFormat.
                dwwAnswer.InsertTableField(1, Participant.LotParticipant.Lot.Purchase.PurchaseNumber, 0);
                dwwAnswer.InsertTableField(2, DateTime.Now.ToString(Order.Common.Properties.Settings.Default.rw_FormDateFormat), 0);
                dwwAnswer.InsertTableField(3, Answer, 0);

                // This branch reads only RequestFiles and prints the first one without checking
                // Exists.
                if (RequestFiles.Count > 0)
                {
                    dwwAnswer.AddBookmark("BM_RequestTextFile");
                    string tmp;

                    downloadPath = Participant.PurchasePublisher.GetDownloadPath();

                    DocumentFile f = (DocumentFile)RequestFiles[0];

                    if (!System.IO.Path.GetExtension(f.FileName).ToUpper().Equals(".DOC") && !System.IO.Path.GetExtension(f.FileName).ToUpper().Equals(".DOCX"))
                    {
                        dwwAnswer.AddTableField(4, f.FileName, 0);
                    }
                    else
                    {
                        downloadPath = Participant.PurchasePublisher.GetDownloadPath();
                        f.GetLocalFile(downloadPath, false);

                        string filename = $"{System.IO.Path.GetFileNameWithoutExtension(f.FileName)}_#clarif#_({ID}).{Common.ToValidFileName(System.IO.Path.GetExtension(f.FileName))}";
                        dwwAnswer.AddTableField(4, filename, 0);
                        dwwAnswer.AddFileText(filename, downloadPath);
                    }
                    dwwAnswer.GotoBookmark("BM_RequestTextFile");
                }
                dwwAnswer.InsertTableField(5, signatureText, 0);
                dwwAnswer.InsertTableField(13, AnswerText, 0);
                dwwAnswer.InsertTableField(14, AnswerTime.HasValue ? AnswerTime.Value.ToString("dd.MM.yyyy", System.Globalization.CultureInfo.CurrentCulture) : string.Empty, 0);
                if (Participant.LotParticipant.Lot.Purchase.ProcedureType != Purchase.PROCEDURE_TYPE_RAMOCS_COMMERCIAL_OFFER_REQUEST)
                {
                    dwwAnswer.DeleteBookmark("BM_AnswerTable");
                }

                if (AnswerFiles.Count > 0)
                {
                    // Answer files here use GetDownloadPath(true), unlike the request file above.
                    downloadPath = Participant.PurchasePublisher.GetDownloadPath(true);

                    Common.ResultArrayList<DocumentFile> files = new Common.ResultArrayList<DocumentFile>();

                    string answerFile = null;
                    dwwAnswer.SetBookmarkText(false, "BM_AnswerCaption", "Файл ответа:");

                    dwwAnswer.AddBookmark("BM_AnswerTextFile");

                    // The same logical-deletion rule as in the Tender branch applies; files are
                    // downloaded with false as the second argument.
                    foreach (DocumentFile file in AnswerFiles)
                    {
                        string sTmp;

                        if (DateTime.Now.Date > Order.Common.Properties.Settings.Default.rw_DocumentsLogicallyDeletedDate.Date)
                        {
                            if (!file.IsObject) continue;
                            sTmp = file.FileName;
                        }
                        else
                        {
                            sTmp = file.FileName;
                        }

                        answerFile = sTmp;

                        if (file.Exists && file.LocalData == null)
                        {
                            downloadPath = Participant.PurchasePublisher.GetDownloadPath(true);
                            file.GetLocalFile(downloadPath, false);
                        }

                        files.Add(file);
                    }

                    if (!string.IsNullOrEmpty(answerFile))
                    {
                        if (!System.IO.Path.GetExtension(answerFile).ToUpper().Equals(".DOC") && !System.IO.Path.GetExtension(answerFile).ToUpper().Equals(".DOCX"))
                        {
                            dwwAnswer.AddTableField(6, answerFile, 0);
                        }
                        else
                        {
                            // For ans.docx and IndexNum 2 the copy is named starting with
                            // ans(ответ_на_запрос_2).
                            string file = $"{System.IO.Path.GetFileNameWithoutExtension(answerFile)}(ответ_на_запрос_{IndexNum}).{Common.ToValidFileName(System.IO.Path.GetExtension(answerFile))}";

                            System.IO.FileInfo answerFileInfo = new System.IO.FileInfo(System.IO.Path.Combine(downloadPath, answerFile));
                            // The downloaded answer file is copied to the generated name,
                            // overwriting any earlier copy, so that AddFileText finds it under
                            // that name in downloadPath. FileInfo.CopyTo throws if the source is
                            // not in downloadPath.
                            answerFileInfo.CopyTo(System.IO.Path.Combine(downloadPath, file), true);

                            dwwAnswer.AddTableField(6, file, 0);
                            dwwAnswer.AddFileText(file, downloadPath);
                        }
                    }
                    else
                    {
                        dwwAnswer.AddTableField(6, "", 0);
                    }
                    dwwAnswer.GotoBookmark("BM_AnswerTextFile");
                }

                if (RequestDate != null) dwwAnswer.InsertTableField(7, RequestDate.ToString() + " MSK", 0);
                dwwAnswer.InsertTableField(8, AnswerDate.ToString() + " MSK", 0);

                dwwAnswer.InsertTableField(9, Common.ToShortName(FIO), 0);
                dwwAnswer.InsertTableField(11, ID.ToString(), 0);
                // Same composition as the Tender branch, but without the trailing company e-mail.
                dwwAnswer.InsertTableField(12, Add(string.IsNullOrEmpty(Participant.LotParticipant.Company.Name)
                    ? Participant.Surname + " " + Participant.Name + " " + Participant.Second
                    : Participant.LotParticipant.Company.Name)
                    + " " + (Participant.OrganizationINN != null ? Order.Common.Properties.Settings.Default.Inn + Participant.OrganizationINN : "")
                    + " " + (Participant.OrganizationKPP != null ? Order.Common.Properties.Settings.Default.Kpp + Participant.OrganizationKPP : "")
                    + " " + (Participant.OrganizationOGRN != null ? Order.Common.Properties.Settings.Default.Ogrn + Participant.OrganizationOGRN : "")
                    + " " + (Participant.OrganizationOKPO != null ? Order.Common.Properties.Settings.Default.Okpo + Participant.OrganizationOKPO : ""),
                    0);

                // Field 18 lists the evaluation group's chairman first, then each expertise entry,
                // each given "-" through SetDefault before shortening and all joined with commas.
                dwwAnswer.InsertTableField(18, Co.ToShortName(Participant.LotParticipant.Lot.EvalGroup.ChairMan.SetDefault("-").ToString()) + "," +
                                            string.Join(",", Participant.LotParticipant.Lot.EvalGroup.Expertises.Select(item => Co.ToShortName(item.SetDefault("-").ToString())).ToArray())
                    , 0);
                dwwAnswer.InsertTableField(17, indexNums(Participant, CreateDate), 0);
            }

            // The stored file name is taken from fileName, which the Tender branch also uses to
            // build the returned path.
            string exportFileName = fileName;
            string returnValue = string.Empty;

            // With the Tender role the saved form is read back and registered as a mail document,
            // and the export path is returned; otherwise the form is only saved to the download
            // path and an empty string is returned.
            if (service.Roles["Tender"])
            {
                // The form is saved under exportPath and read back from there below.
                object saveAs = System.IO.Path.Combine(Common.Properties.Settings.Default.exportPath, fileName);
                object eventArgs = true;
                // The document must be saved and Word closed before ReadAllBytes below reads the
                // file.
                dwwAnswer.Document.SaveAs(ref saveAs);

                dwwAnswer.Document.Close(ref missingValue, ref missingValue, ref eventArgs);
                dwwAnswer.Document = null;

                dwwAnswer.Doc.Quit(ref eventArgs, ref eventArgs, ref eventArgs);
                dwwAnswer.Doc = null;

                // The file record is named from exportFileName via GetFileNameByUrl, and its
                // content is written under a security context for a user named "Service".
                DocumentFile newFile = service.FileManager.AddFile(Common.Extensions.GetFileNameByUrl(exportFileName), string.Empty);
                service.FileManager.SaveFileContent(newFile.FileName, System.IO.File.ReadAllBytes((string)saveAs), new SecurityContext(new Security.Common.User(Guid.Empty, "Service", string.Empty)));
                // Version 1, the publisher's current SQL time and the common CompanyId property
                // are set before Update.
                newFile.DocVersion = 1;
                newFile.CreateDate = Participant.PurchasePublisher.CurrentSqlDateTime;
                newFile.CompanyId = client<DBObjectManager>().GetCommonPropertyValue<Guid>("CompanyId");

                // The new file is added to the publisher's MailDocs before the file record is
                // updated.
                Participant.PurchasePublisher.MailDocs.Add(newFile);

                newFile.Update();
                // A registry log line records the participant's SolidContain value and the
                // exported file name.
                Security.Service.DBStructure.RegistrLog(Participant.SolidContain + " Печатная форма запроса на разъяснения на закупку " + exportFileName);
                returnValue = System.IO.Path.Combine(Common.Properties.Settings.Default.exportPath, exportFileName);
            }
            else
            {
                // The non-Tender save target is the publisher's download path; the caller gets an
                // empty string, while null comes only from the early failures.
                downloadPath = Participant.PurchasePublisher.GetDownloadPath();
                                                                                                       
                object saveAs = System.IO.Path.Combine(downloadPath, fileName);
                object eventArgs = true;
                dwwAnswer.Document.SaveAs(ref saveAs);

                dwwAnswer.Document.Close(ref missingValue, ref missingValue, ref eventArgs);
                dwwAnswer.Document = null;

                dwwAnswer.Doc.Quit(ref eventArgs, ref eventArgs, ref eventArgs);
                dwwAnswer.Doc = null;
                returnValue = string.Empty;
            }

            return returnValue;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ExportClarificationRequestFL44(int oldIndexNum)
        {
            // Two separate branches: CommissionSession fills fields with question-index arguments
            // and writes the answer file list from FileNum, while every other state follows the
            // FL94 Tender layout with Russian long dates.
            if (this.State == CommonState.CommissionSession)
            {
                if (!string.IsNullOrEmpty(Order.Common.Properties.Settings.Default.rw_RequestDateFormat))
                {
                    questionDateFormat = Order.Common.Properties.Settings.Default.rw_RequestDateFormat;
                }
                if (!string.IsNullOrEmpty(Order.Common.Properties.Settings.Default.rw_RequestTimeFormat))
                {
                    questionTimeFormat = Order.Common.Properties.Settings.Default.rw_RequestTimeFormat;
                }

                string fileName = Order.Common.Properties.Settings.Default.RequestNumTemplate.Replace("#initiator#", Common.ToValidFileName(Question ?? string.Empty)).Replace("#number#", Number).Replace("#indexnum#", IndexNum.ToString());
                if (!Common.Export(Participant.LotParticipant.Lot.RequestForClarificationDocTemplateFile, fileName))
                {
                    return null;
                }
                DsWordWorker dwwAnswer;

                // Both FL44 branches open the template's LocalFileName with no role check.
                dwwAnswer = new DsWordWorker(Participant.LotParticipant.Lot.RequestForClarificationDocTemplateFile.LocalFileName);

                string downloadPath;

                if (!dwwAnswer.DocDllLoaded)
                {
                    return null;
                }
                string signatureText = null;
                // Here the signature text depends on the purchase not being null and not Annulled,
                // while the FL94 export checks this document's own state.
                if (Participant.LotParticipant.Lot.Purchase != null &&
                    Participant.LotParticipant.Lot.Purchase.State != Order.Common.CommonState.Annulled)
                {
                    if (Signature != null && Signature.Length > 0)
                    {
                        BaseTrade.Public.Cryptography.PackageDecoderNET3 pdn =
                            new BaseTrade.Public.Cryptography.PackageDecoderNET3();
                        try
                        {
                            byte[] content;
                            DateTime signtime;
                            pdn.Decode(Signature, out content, out signtime);
                            if (pdn.Subject.ToLower().Contains("cn=трейдент,"))
                            {
                                signatureText = "Запрос отправлен неавторизованному пользователю";
                            }
                            else
                            {
                                BaseTrade.Public.Cryptography.SignatureHelper sh =
                                    new BaseTrade.Public.Cryptography.SignatureHelper(pdn.Subject);
                                signatureText = sh.Name + "\n" + sh.Organization;
                            }
                        }
                        catch (Exception err)
                        {
                            // Debug.WriteLine is compiled only into debug builds, so release
                            // builds keep just the text in field 5.
                            System.Diagnostics.Debug.WriteLine(err.ToString());
                            signatureText = "Не удалось расшифровать подпись" + "\n" + err.Message + "(" + err.Source +
                                            ")";
                        }
                    }
                    else
                    {
                        signatureText = "Нет подписи";
                    }
                }

                // As in the other exports, the answer table is kept only for offer-request
                // procedures.
                bool isOfferRequestProc = Participant.LotParticipant.Lot.Purchase.ProcedureType == Purchase.PROCEDURE_TYPE_RAMOCS_COMMERCIAL_OFFER_REQUEST;
                bool isTableNeeded = Participant.LotParticipant.Lot.Purchase.ProcedureType == Purchase.PROCEDURE_TYPE_RAMOCS_COMMERCIAL_OFFER_REQUEST;

                // This branch prints Question into field 3, where the FL94 export prints Answer.
                dwwAnswer.InsertTableField(10, Number, 1);

                dwwAnswer.InsertTableField(1, Participant.LotParticipant.Lot.Purchase.PurchaseNumber, 1);
                dwwAnswer.InsertTableField(2, DateTime.Now.ToString("dd.MM.yyyy"), 1);
                dwwAnswer.InsertTableField(3, this.Question, 1);

                ChildList requestFile = RequestOperatorFiles.Count > 0 ? RequestOperatorFiles : RequestFiles;
                if (requestFile.Count > 0)
                {
                    string fName;
                    dwwAnswer.AddBookmark("BM_RequestTextFile");
                    // Every request file whose IsObject is true is printed into field 4 in turn,
                    // not just the first.
                    foreach (DocumentFile df in requestFile)
                    {
                        if (df.IsObject)
                        {
                            fName = df.FileName;
                        }
                        else
                        {
                            continue;
                        }

                        if (df.Exists)
                        {
                            if (!Path.GetExtension(df.FileName).ToUpper().Equals(".DOC") && !Path.GetExtension(df.FileName).ToUpper().Equals(".DOCX"))
                            {
                                dwwAnswer.AddTableField(4, df.FileName, 1);
                            }
                            else
                            {
                                downloadPath = Participant.PurchasePublisher.GetDownloadPath();
                                df.GetLocalFile(downloadPath, false);

                                // fName keeps the full file name with its extension, so q.docx
                                // with ID 7 gives a name starting with q.docx_#clarif#_(7).
                                string filename = $"{fName}_#clarif#_({ID}).{Common.ToValidFileName(Path.GetExtension(df.FileName))}";
                                dwwAnswer.AddTableField(4, filename, 1);
                                dwwAnswer.AddFileText(filename, Participant.PurchasePublisher.GetDownloadPath());
                            }
                        }
                        else
                        {
                            dwwAnswer.AddTableField(4, df.LocalFileName, 1);
                        }
                    }
                    dwwAnswer.GotoBookmark("BM_RequestTextFile");
                }

                dwwAnswer.InsertTableField(5, signatureText, 1);
                dwwAnswer.InsertTableField(13, this.AnswerText, 1);
                dwwAnswer.InsertTableField(14, this.AnswerTime.HasValue ? this.AnswerTime.Value.ToString("dd.MM.yyyy", System.Globalization.CultureInfo.CurrentCulture) : string.Empty, 1);

                // Starts with every answer file name; outside offer-request procedures the
                // logical-deletion filter is applied instead.
                string[] answerFilesArray = AnswerFiles.Select(f => f.FileName).ToArray();
                if (!isOfferRequestProc)
                {
                    answerFilesArray = AnswerFiles.Where(f =>
                    {
                        if (DateTime.Now.Date > Order.Common.Properties.Settings.Default.rw_DocumentsLogicallyDeletedDate.Date)
                        {
                            return f.IsObject;
                        }
                        return true;
                    }).Select(f => f.FileName).ToArray();
                }

                // Outside offer-request procedures a FileNum entry replaces the list;
                // "a.pdf;b.docx" gives two names, and only the first, a.pdf, is used below.
                if (this.AnswerFilesList.FirstOrDefault() != null && !isOfferRequestProc)
                {
                    answerFilesArray = ((RequestFilesAnswer)this.AnswerFilesList[0]).FileNum.Split(';');
                }

                if (answerFilesArray.Any())
                {
                    string file = answerFilesArray[0];

                    if (!string.IsNullOrEmpty(file))
                    {
                        // The temporary files folder is used when it exists; otherwise the
                        // publisher's download path.
                        if (Directory.Exists(Order.Common.Properties.Settings.Default.rw_TmpFilesPath))
                        {
                            downloadPath = Common.Properties.Settings.Default.rw_TmpFilesPath;
                        }
                        else
                        {
                            downloadPath = Participant.PurchasePublisher.GetDownloadPath();
                        }

                        if (!Path.GetExtension(file).ToUpper().Equals(".DOC") && !Path.GetExtension(file).ToUpper().Equals(".DOCX"))
                        {
                            // In this branch oldIndexNum is passed as the last argument of field 6
                            // instead of 1 or 0.
                            dwwAnswer.AddTableField(6, file, oldIndexNum);
                        }
                        else
                        {
                            string filename = $"{Path.GetFileNameWithoutExtension(file)}(ответ_на_запрос_{this.IndexNum}).{Common.ToValidFileName(Path.GetExtension(file))}";

                            dwwAnswer.AddTableField(6, filename, oldIndexNum);
                            dwwAnswer.AddFileText(filename, downloadPath);
                        }

                        // For offer-request procedures a second answer section is built at its own
                        // bookmark from the first AnswerFiles entry, adding another field 6 entry
                        // after the one above.
                        if (isOfferRequestProc)
                        {
                            dwwAnswer.AddBookmark("BM_AnswerTextFile");
                            string sPath = Path.Combine(downloadPath, file);
                            if (Directory.Exists(Order.Common.Properties.Settings.Default.rw_TmpFilesPath)) sPath = Path.Combine(Order.Common.Properties.Settings.Default.rw_TmpFilesPath, file);

                            if (AnswerFiles.Count > 0)
                            {
                                DocumentFile f = (DocumentFile)AnswerFiles[0];

                                // The logical-deletion rule decides whether IsObject is also
                                // needed before the first answer file is downloaded.
                                if (DateTime.Now.Date > Order.Common.Properties.Settings.Default.rw_DocumentsLogicallyDeletedDate.Date)
                                {
                                    if (f.IsObject && f.Exists && f.LocalData == null)
                                    {
                                        f.GetLocalFile(downloadPath, false);
                                    }
                                }
                                else
                                {
                                    if (f.Exists && f.LocalData == null)
                                    {
                                        f.GetLocalFile(downloadPath, false);
                                    }
                                }

                                if (!Path.GetExtension(file).ToUpper().Equals(".DOC") && !Path.GetExtension(file).ToUpper().Equals(".DOCX"))
                                {
                                    dwwAnswer.AddTableField(6, file, oldIndexNum);
                                }
                                else
                                {
                                    // For example, "ans.docx" with IndexNum 2 gives "ans.txt (2)".
                                    // A file left from an earlier export is overwritten.
                                    string filename = $"{Path.GetFileNameWithoutExtension(f.FileName)}.txt ({this.IndexNum})";
                                    using (FileStream fs = new FileStream(Path.Combine(downloadPath, filename), FileMode.Create))
                                    using (StreamWriter streamWriter = new StreamWriter(fs, Encoding.Unicode))
                                    {
                                        // The text written is the first name in answerFilesArray,
                                        // encoded as UTF-16 by Encoding.Unicode.
                                        streamWriter.Write(answerFilesArray[0]);
                                        streamWriter.Flush();
                                        streamWriter.Close();
                                        fs.Close();
                                    }

                                    dwwAnswer.AddTableField(6, filename, oldIndexNum);
                                    dwwAnswer.AddFileText(filename, downloadPath);
                                }
                                dwwAnswer.GotoBookmark("BM_AnswerTextFile");
                            }
                        }
                    }
                    else
                    {
                        // An empty first name, or an empty list at the else below, puts an empty
                        // string into field 6.
                        dwwAnswer.AddTableField(6, "", oldIndexNum);
                    }
                }
                else
                {
                    dwwAnswer.AddTableField(6, "", oldIndexNum);
                }

                if (this.RequestDate != null)
                {
                    // Dates are written in the ru-RU long date format, with
                    // getQuestionIndex(false) as the last argument.
                    dwwAnswer.InsertTableField(7, this.RequestDate.ToString("D", new System.Globalization.CultureInfo("ru-RU")), this.getQuestionIndex(false));
                }
                dwwAnswer.InsertTableField(8, this.AnswerDate.ToString("D", new System.Globalization.CultureInfo("ru-RU")), this.getQuestionIndex(false));
                dwwAnswer.InsertTableField(9, Common.ToShortName(this.FIO), 0);
                dwwAnswer.InsertTableField(11, this.ID.ToString(), this.getQuestionIndex(false));

                string comission;
                // intQuestions supplies the committee text used in field 18 below.
                Order.Common.Documents.Questions.intQuestions(Participant.LotParticipant.Lot, ID, out comission);
                // Unlike the other exports, contact details come from the publisher: its phone and
                // its first e-mail, each with a settings label, and the company e-mail is not
                // printed.
                dwwAnswer.InsertTableField(12, Add(string.IsNullOrEmpty(this.Participant.LotParticipant.Company.Name)
                    ? this.Participant.Surname + " " + this.Participant.Name + " " + this.Participant.Second
                    : this.Participant.LotParticipant.Company.Name)
                    + " " + (this.Participant.OrganizationINN != null ? Order.Common.Properties.Settings.Default.Inn + this.Participant.OrganizationINN : "")
                    + " " + (this.Participant.OrganizationKPP != null ? Order.Common.Properties.Settings.Default.Kpp + this.Participant.OrganizationKPP : "")
                    + " " + (this.Participant.OrganizationOGRN != null ? Order.Common.Properties.Settings.Default.Ogrn + this.Participant.OrganizationOGRN : "")
                    + " " + (this.Participant.OrganizationOKPO != null ? Order.Common.Properties.Settings.Default.Okpo + this.Participant.OrganizationOKPO : "")
                    + " " + (Participant.PurchasePublisher.info.Phone != null ? Order.Common.Properties.Settings.Default.tel + ":" + Participant.PurchasePublisher.info.Phone : "")
                    + " " + (Participant.PurchasePublisher.Emails.FirstOrDefault() != null ? Order.Common.Properties.Settings.Default.email + ":" + Participant.PurchasePublisher.Emails.FirstOrDefault() : "")
                    , this.getQuestionIndex(false));
                if (this.Reduction != null)
                {
                    dwwAnswer.InsertTableField(15, this.Reduction.ChangeDate.ToString("dd.MM.yyyy"), this.getQuestionIndex(false));
                }
                dwwAnswer.InsertTableField(16, this.ReductionChangeNumber.ToString(), this.getQuestionIndex(false));
                // Field 17 is left empty for offer-request procedures.
                dwwAnswer.InsertTableField(17, isOfferRequestProc ? "" : this.indexNums(this.Participant, this.CreateDate), this.getQuestionIndex(false));
                // Non-voting members are appended after a comma only when the list is not empty;
                // this call passes getQuestionIndex() with no argument.
                dwwAnswer.InsertTableField(18, comission + (this.Participant.LotParticipant.Lot.EvalGroup.NonVotingMemberList.Count == 0 ? null : ("," + this.Participant.LotParticipant.Lot.EvalGroup.NonVotingMemberList.ToString(true))), this.getQuestionIndex());
                dwwAnswer.InsertTableField(21, Совместимость.Текст.Формат(Answer, Совместимость.Текст.ЭтиУчастники.Заказчики), 1);
                dwwAnswer.InsertTableField(19, Совместимость.Текст.Формат(Participant.LotParticipant.Lot.Purchase.PurchaseNumber, Совместимость.Текст.ЭтиУчастники.Заказчики), 1);
                dwwAnswer.InsertTableField(20, Совместимость.Текст.Формат(Question, Совместимость.Текст.ЭтиУчастники.Заказчики), 1);
                // Same condition as isOfferRequestProc, so the answer table stays only for
                // offer-request procedures.
                if (!isTableNeeded)
                {
                    dwwAnswer.DeleteBookmark("BM_AnswerTable");
                }

                string exportFileName = fileName;
                string returnValue = string.Empty;

                // Plain concatenation: exportPath must end with a separator for the file to land
                // inside that folder, and the returned path is built the same way.
                object saveAs = $"{Common.Properties.Settings.Default.exportPath}{fileName}";
                object eventArgs = true;

                // Called before SaveAs so whatever it changes in the document is part of the saved
                // form.
                dwwAnswer.GetParameter(AnswerText, "#APPLDATE#");
                dwwAnswer.Document.SaveAs(ref saveAs);

                dwwAnswer.Document.Close(ref missingValue, ref missingValue, ref eventArgs);
                dwwAnswer.Document = null;

                dwwAnswer.Doc.Quit(ref eventArgs, ref eventArgs, ref eventArgs);
                dwwAnswer.Doc = null;
                returnValue = Order.Common.Properties.Settings.Default.exportPath + exportFileName;

                return returnValue;
            }
            else
            {
                string fileName = Order.Common.Properties.Settings.Default.RequestNumTemplate.Replace("#initiator#", Common.ToValidFileName(Question ?? string.Empty)).Replace("#number#", Number).Replace("#indexnum#", IndexNum.ToString());
                if (!Common.Export(Participant.LotParticipant.Lot.RequestForClarificationDocTemplateFile, fileName))
                {
                    return null;
                }
                DsWordWorker dwwAnswer;

                dwwAnswer = new DsWordWorker(Participant.LotParticipant.Lot.RequestForClarificationDocTemplateFile.LocalFileName);

                string downloadPath = null;

                if (!dwwAnswer.DocDllLoaded)
                {
                    return null;
                }
                string signatureText = null;
                // The signature text depends on the purchase state; Purchase is used without a
                // null check here.
                if (Participant.LotParticipant.Lot.Purchase.State != Order.Common.CommonState.Annulled)
                {
                    if (Signature != null && Signature.Length > 0)
                    {
                        BaseTrade.Public.Cryptography.PackageDecoderNET3 pdn = new BaseTrade.Public.Cryptography.PackageDecoderNET3();
                        try
                        {
                            byte[] content;
                            DateTime signtime;
                            pdn.Decode(Signature, out content, out signtime);
                            if (pdn.Subject.ToLower().Contains("cn=трейдент,"))
                            {
                                signatureText = "Запрос отправлен неавторизованному пользователю";
                            }
                            else
                            {
                                BaseTrade.Public.Cryptography.SignatureHelper sh = new BaseTrade.Public.Cryptography.SignatureHelper(pdn.Subject);
                                signatureText = sh.Name + "\n" + sh.Organization;
                            }
                        }
                        catch (Exception err)
                        {
                            signatureText = "Не удалось расшифровать подпись" + "\n" + err.Message + "(" + err.Source + ")";
                        }
                    }
                    else
                    {
                        signatureText = "Нет подписи";
                    }
                }

                dwwAnswer.InsertTableField(10, Number, 1);

                dwwAnswer.InsertTableField(1, Participant.LotParticipant.Lot.Purchase.PurchaseNumber, 1);
                // The ru-RU long date is split on whitespace and the second token, the month, gets
                // an upper-case first letter; tokens after the third are dropped. Tokens 5, марта,
                // YYYY, г. give "5 Марта YYYY".
                string fr = DateTime.Now.ToString("D", System.Globalization.CultureInfo.GetCultureInfo("ru-RU"));
                char month = Char.ToUpper(fr.Split()[1][0]);
                string lfr = fr.Split()[2];
                fr = fr.Split()[0] + " " + month + fr.Split()[1].Substring(1) + " " + lfr;
                dwwAnswer.InsertTableField(2, fr, 1);
                dwwAnswer.InsertTableField(3, Question, 1);

                ChildList requestFile = RequestOperatorFiles.Count > 0 ? RequestOperatorFiles : RequestFiles;
                if (requestFile.Count > 0)
                {
                    dwwAnswer.AddBookmark("BM_RequestTextFile");

                    DocumentFile f = (DocumentFile)requestFile[0];
                    if (f.Exists)
                    {
                        if (!System.IO.Path.GetExtension(f.FileName).ToUpper().Equals(".DOC") && !System.IO.Path.GetExtension(f.FileName).ToUpper().Equals(".DOCX"))
                        {
                            dwwAnswer.AddTableField(4, f.FileName, 1);
                        }
                        else
                        {
                            downloadPath = Participant.PurchasePublisher.GetDownloadPath();
                            // A null download path ends the export with null.
                            if (downloadPath == null)
                            {
                                return null;
                            }
                            else
                            {
                                string file = System.IO.Path.Combine(downloadPath, f.FileName);
                                // An existing read-only copy at the target path is made Normal so
                                // the following download into the same path can replace it.
                                if (File.Exists(file) && File.GetAttributes(file).HasFlag(FileAttributes.ReadOnly))
                                {
                                    File.SetAttributes(file, FileAttributes.Normal);
                                }
                            }

                                f.GetLocalFile(downloadPath, false);
                            string filename = $"{System.IO.Path.GetFileNameWithoutExtension(f.FileName)}_#clarif#_({ID}).{Common.ToValidFileName(System.IO.Path.GetExtension(f.FileName))}";

                            dwwAnswer.AddTableField(4, filename, 1);
                            dwwAnswer.AddFileText(filename, downloadPath);
                            }
                    }
                    else
                    {
                        dwwAnswer.AddTableField(4, f.LocalFileName, 1);
                    }
                    dwwAnswer.GotoBookmark("BM_RequestTextFile");
                }
                else
                    dwwAnswer.DeleteBookmark("BM_RequestTextFile");

                dwwAnswer.InsertTableField(5, signatureText, 1);
                dwwAnswer.InsertTableField(13, AnswerText, 1);
                dwwAnswer.InsertTableField(14, AnswerTime.HasValue ? AnswerTime.Value.ToString("dd.MM.yyyy", System.Globalization.CultureInfo.CurrentCulture) : string.Empty, 1);
                if (Participant.LotParticipant.Lot.Purchase.ProcedureType != Purchase.PROCEDURE_TYPE_RAMOCS_COMMERCIAL_OFFER_REQUEST)
                {
                    dwwAnswer.DeleteBookmark("BM_AnswerTable");
                }

                {
                    string answerFile = null;
                    // Declared inside this inner block together with answerFile, so the catch
                    // below can name the file that was being handled.
                    ResultArrayList<DocumentFile> files = new ResultArrayList<DocumentFile>();

                    string fileNum = string.Empty;
                    if (!ReferenceEquals(this.AnswerFilesList.FirstOrDefault(), null))
                    {
                        fileNum = ((RequestFilesAnswer)this.AnswerFilesList[0]).FileNum;
                    }
                    // Any exception while building the answer section is thrown again as a new
                    // Exception whose message starts with "файл ответа: ", the current answerFile
                    // and the original message, keeping the original as inner exception.
                    try
                    {
                        if (AnswerFiles.Count > 0 || !string.IsNullOrEmpty(fileNum))
                        {
                            dwwAnswer.SetBookmarkText(false, "BM_AnswerCaption", "Файл ответа:");

                            dwwAnswer.AddBookmark("BM_AnswerTextFile");

                            if (AnswerFiles.Count > 0)
                            {
                                foreach (DocumentFile file in AnswerFiles)
                                {
                                    if (DateTime.Now.Date > Order.Common.Properties.Settings.Default.rw_DocumentsLogicallyDeletedDate.Date)
                                    {
                                        if (!file.IsObject) continue;
                                        answerFile = file.FileName;
                                    }
                                    else
                                    {
                                        answerFile = file.FileName;
                                    }

                                    if (file.Exists && file.LocalData == null)
                                    {
                                        downloadPath = Participant.PurchasePublisher.GetDownloadPath();
                                        // Answer files here are downloaded with true as the second
                                        // argument, while the request file used false.
                                        file.GetLocalFile(downloadPath, true);
                                    }

                                    files.Add(file);
                                }
                            }
                            else
                            {
                                answerFile = fileNum;
                            }

                            if (!string.IsNullOrEmpty(answerFile))
                            {
                                if (!System.IO.Path.GetExtension(answerFile).ToUpper().Equals(".DOC") && !System.IO.Path.GetExtension(answerFile).ToUpper().Equals(".DOCX"))
                                {
                                    dwwAnswer.AddTableField(6, answerFile, 1);
                                }
                                else
                                {
                                    // For ans.docx and IndexNum 2 the name starts with
                                    // ans(ответ_на_запрос_2); AddFileText reads it from
                                    // downloadPath, which holds the last value assigned in this
                                    // branch.
                                    string file = $"{System.IO.Path.GetFileNameWithoutExtension(answerFile)}(ответ_на_запрос_{this.IndexNum}).{Common.ToValidFileName(System.IO.Path.GetExtension(answerFile))}";

                                    dwwAnswer.AddTableField(6, file, 1);
                                    dwwAnswer.AddFileText(file, downloadPath);
                                }
                            }
                            else
                            {
                                dwwAnswer.AddTableField(6, "", 1);
                            }
                            dwwAnswer.GotoBookmark("BM_AnswerTextFile");
                        }
                    }
                    catch (Exception exc)
                    {
                        throw new Exception("файл ответа: " + answerFile + " \n" + exc.Message,exc);
                    }

                    // Same month capitalization as the header date, with " MSK" appended for
                    // fields 7 and 8.
                    if (RequestDate != null)
                    {
                        string frd = RequestDate.ToString("D", System.Globalization.CultureInfo.GetCultureInfo("ru-RU"));
                        char monthr = Char.ToUpper(frd.Split()[1][0]);
                        string lfrd = frd.Split()[2];
                        frd = frd.Split()[0] + " " + monthr + frd.Split()[1].Substring(1) + " " + lfrd;
                        dwwAnswer.InsertTableField(7, frd + " MSK", 1);
                    }
                    
                    string fad = AnswerDate.ToString("D", System.Globalization.CultureInfo.GetCultureInfo("ru-RU"));
                    char montha = Char.ToUpper(fad.Split()[1][0]);
                    string lfad = fad.Split()[2];
                    fad = fad.Split()[0] + " " + montha + fad.Split()[1].Substring(1) + " " + lfad;
                    dwwAnswer.InsertTableField(8, fad + " MSK", 1);

                    dwwAnswer.InsertTableField(9, Common.ToShortName(FIO), 0);
                    dwwAnswer.InsertTableField(11, ID.ToString(), 1);
                    dwwAnswer.InsertTableField(12,
                        Add(string.IsNullOrEmpty(Participant.LotParticipant.Company.Name)
                        ? Participant.Surname + " " + Participant.Name + " " + Participant.Second
                        : Participant.LotParticipant.Company.Name)
                        + " " + (Participant.OrganizationINN != null ? Order.Common.Properties.Settings.Default.Inn + Participant.OrganizationINN : "")
                        + " " + (Participant.OrganizationKPP != null ? Order.Common.Properties.Settings.Default.Kpp + Participant.OrganizationKPP : "")
                        + " " + (Participant.OrganizationOGRN != null ? Order.Common.Properties.Settings.Default.Ogrn + Participant.OrganizationOGRN : "")
                        + " " + (Participant.OrganizationOKPO != null ? Order.Common.Properties.Settings.Default.Okpo + Participant.OrganizationOKPO : "")
                        + " е-mail: " + Participant.LotParticipant.Company.Email
                        , 1);

                    if (Reduction != null)
                    {
                        // Field 15 gets the capitalized long date without the " MSK" suffix.
                        string frc = Reduction.ChangeDate.ToString("D", System.Globalization.CultureInfo.GetCultureInfo("ru-RU"));
                        char monthc = Char.ToUpper(frc.Split()[1][0]);
                        string lfrc = frc.Split()[2];
                        frc = frc.Split()[0] + " " + monthc + frc.Split()[1].Substring(1) + " " + lfrc;
                        dwwAnswer.InsertTableField(15, frc, 1);
                    }
                    dwwAnswer.InsertTableField(16, ReductionChangeNumber.ToString(), 1);

                    string comission;
                    Order.Common.Documents.Questions.intQuestions(Participant.LotParticipant.Lot, ID, out comission);
                    // Committee text plus non-voting members after a comma when there are any, as
                    // in the CommissionSession branch but with 1 as the last argument.
                    dwwAnswer.InsertTableField(18, comission + (Participant.LotParticipant.Lot.EvalGroup.NonVotingMemberList.Count == 0 ? null : ("," + Participant.LotParticipant.Lot.EvalGroup.NonVotingMemberList.ToString(true))), 1);
                    dwwAnswer.InsertTableField(17, indexNums(Participant, CreateDate), 1);
                    dwwAnswer.InsertTableField(21, Совместимость.Текст.Формат(Answer, Совместимость.Текст.ЭтиУчастники.Заказчики), 1);
                    dwwAnswer.InsertTableField(19, Совместимость.Текст.Формат(Participant.LotParticipant.Lot.Purchase.PurchaseNumber, Совместимость.Текст.ЭтиУчастники.Заказчики), 1);
                    dwwAnswer.InsertTableField(20, Совместимость.Текст.Формат(Question, Совместимость.Текст.ЭтиУчастники.Заказчики), 1);
                }

                string exportFileName = fileName;
                string returnValue = string.Empty;

                object saveAs;
                // A leading '/' is taken to mean fileName already carries a separator. Otherwise
                // the path API joins exportPath and the name. The returned path uses the plain
                // concatenation in both cases.
                if (fileName.StartsWith("/"))
                    saveAs = $"{Common.Properties.Settings.Default.exportPath}{fileName}";
                else
                    saveAs = System.IO.Path.Combine(Common.Properties.Settings.Default.exportPath, fileName);
                object eventArgs = true;
                dwwAnswer.Document.SaveAs(ref saveAs);

                dwwAnswer.Document.Close(ref missingValue, ref missingValue, ref eventArgs);
                dwwAnswer.Document = null;

                dwwAnswer.Doc.Quit(ref eventArgs, ref eventArgs, ref eventArgs);
                dwwAnswer.Doc = null;

                // The returned path is always exportPath plus fileName joined as plain text,
                // whichever way saveAs was built above.
                returnValue = Order.Common.Properties.Settings.Default.exportPath + exportFileName;

                return returnValue;
            }
        }
    }
}
