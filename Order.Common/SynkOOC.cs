/*
 * Holds one synchronization message whose stored fields live in a SynkOOCMap kept in _objectMap,
 * with every mapped property reading and writing that map. Create turns an incoming XmlDocument
 * into a record and merges it into a stored record found by the message's service element text.
 * CreateExport builds an outgoing record from an XML string, and one overload also copies identity
 * from another record and saves it. Before saving, the creation time is stamped, and for outgoing
 * messages the action reason can be derived from IndexID. FixIndexNumbers collects related
 * records, gives each the new index number and saves each through DoubleSave, which rebuilds
 * AnswerXML around two saves.
 */
namespace Order.Common
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.ServiceModel;
  using System.Xml;

  using ZENTANO.Common.Config;
  using Kernel = Rts.Tender;
  using ORM.Engine;
  using Rts;
  using BaseTrade.Public.CommonServices.Contracts;
  using BaseTrade.Public.CommonServices.Common.Models;
  using BaseTrade.Public.CommonServices.Clients;
  using RTS.Web.Utils;
  using SignatureValidationService.Contract;

  /// <summary>
  /// Объект синхронизации, содержит xml и ссылку на документ с данными для передачи
  /// </summary>
  [Serializable]
  public partial class SynkOOC : BaseObject
  {
    #region Публичные свойства

    /// <summary>
    /// Builds a new collection on every read, so callers can add to it without affecting later
    /// reads. The list covers the mapped fields plus the history list, contract, customer and
    /// action reason, but not OosId.
    /// </summary>
    public static PathsCollection AllBaseAttributes
    {
      get
      {
        PathsCollection paths = new PathsCollection();
        paths.Add(new Path(_className, SynkOOC.Path.ID));
        paths.Add(new Path(_className, SynkOOC.Path.IsIncoming));
        paths.Add(new Path(_className, SynkOOC.Path.State));
        paths.Add(new Path(_className, SynkOOC.Path.IndexID));
        paths.Add(new Path(_className, SynkOOC.Path.Sender));
        paths.Add(new Path(_className, SynkOOC.Path.Receiver));
        paths.Add(new Path(_className, SynkOOC.Path.ObjectType));
        paths.Add(new Path(_className, SynkOOC.Path.MessageType));
        paths.Add(new Path(_className, SynkOOC.Path.ObjectId));
        paths.Add(new Path(_className, SynkOOC.Path.IndexNum));
        paths.Add(new Path(_className, SynkOOC.Path.CreateDateTime));
        paths.Add(new Path(_className, SynkOOC.Path.LastSendDateTime));
        paths.Add(new Path(_className, SynkOOC.Path.MessageXML));
        paths.Add(new Path(_className, SynkOOC.Path.AnswerXML));
        paths.Add(new Path(_className, SynkOOC.Path.AnswerDateTime));
        paths.Add(new Path(_className, SynkOOC.Path.Comment));
        paths.Add(new Path(_className, SynkOOC.Path.IsConfirmationAbsent));

        paths.Add(new Path(_className, SynkOOC.Path.SynkOOCHistoryIndexIDs));
        paths.Add(new Path(_className, SynkOOC.Path.Contract));
        paths.Add(new Path(_className, SynkOOC.Path.Customer));
        paths.Add(new Path(_className, SynkOOC.Path.ActionReason));

        return paths;
      }
    }

    public int ID
    {
      get { return ((SynkOOCMap)_objectMap).ID; }
      set { ((SynkOOCMap)_objectMap).ID = value; }
    }
    /// <summary>
    /// The getter returns true whatever value is assigned, and the setter discards its value.
    /// </summary>
    public bool IsSaveInHistoryIndexId
    {
      get { return true; }
      set
      {
      }
    }
    public bool IsIncoming
    {
      get { return ((SynkOOCMap)_objectMap).IsIncoming; }
      set { ((SynkOOCMap)_objectMap).IsIncoming = value; }
    }
    public SynkState State
    {
      get { return ((SynkOOCMap)_objectMap).State; }
      set { ((SynkOOCMap)_objectMap).State = value; }
    }
    public string IndexID
    {
      get { return ((SynkOOCMap)_objectMap).IndexID; }
      set { ((SynkOOCMap)_objectMap).IndexID = value; }
    }
    public string Sender
    {
      get { return ((SynkOOCMap)_objectMap).Sender; }
      set { ((SynkOOCMap)_objectMap).Sender = value; }
    }
    public string Receiver
    {
      get { return ((SynkOOCMap)_objectMap).Receiver; }
      set { ((SynkOOCMap)_objectMap).Receiver = value; }
    }
    public SynkObjectType ObjectType
    {
      get { return ((SynkOOCMap)_objectMap).ObjectType; }
      set { ((SynkOOCMap)_objectMap).ObjectType = value; }
    }
    public SynkMessageType MessageType
    {
      get { return ((SynkOOCMap)_objectMap).MessageType; }
      set { ((SynkOOCMap)_objectMap).MessageType = value; }
    }
    /// <summary>
    /// Unlike the other properties, this value is kept on the object itself and not in _objectMap.
    /// </summary>
    public string ImportObjectName { get; set; }
    public string ObjectId
    {
      get { return ((SynkOOCMap)_objectMap).ObjectId; }
      set { ((SynkOOCMap)_objectMap).ObjectId = value; }
    }
    public int? IndexNum
    {
      get { return ((SynkOOCMap)_objectMap).IndexNum; }
      set { ((SynkOOCMap)_objectMap).IndexNum = value; }
    }
    public DateTime? CreateDateTime
    {
      get { return ((SynkOOCMap)_objectMap).CreateDateTime; }
      set { ((SynkOOCMap)_objectMap).CreateDateTime = value; }
    }
    public DateTime? LastSendDateTime
    {
      get { return ((SynkOOCMap)_objectMap).LastSendDateTime; }
      set { ((SynkOOCMap)_objectMap).LastSendDateTime = value; }
    }
    public string MessageXML
    {
      get { return ((SynkOOCMap)_objectMap).MessageXML; }
      set { ((SynkOOCMap)_objectMap).MessageXML = value; }
    }
    public string AnswerXML
    {
      get { return ((SynkOOCMap)_objectMap).AnswerXML; }
      set { ((SynkOOCMap)_objectMap).AnswerXML = value; }
    }
    public DateTime? AnswerDateTime
    {
      get { return ((SynkOOCMap)_objectMap).AnswerDateTime; }
      set { ((SynkOOCMap)_objectMap).AnswerDateTime = value; }
    }
    public string Comment
    {
      get { return ((SynkOOCMap)_objectMap).Comment; }
      set { ((SynkOOCMap)_objectMap).Comment = value; }
    }
    public bool IsConfirmationAbsent
    {
      get { return ((SynkOOCMap)_objectMap).IsConfirmationAbsent; }
      set { ((SynkOOCMap)_objectMap).IsConfirmationAbsent = value; }
    }
    /// <summary>
    /// Read-only: the list object comes from the map, so callers change its contents rather than
    /// replace it.
    /// </summary>
    public ChildList SynkOOCHistoryIndexIDs
    {
      get { return ((SynkOOCMap)_objectMap).SynkOOCHistoryIndexIDs; }
    }
    public Contract Contract
    {
      get { return ((SynkOOCMap)_objectMap).Contract; }
      set { ((SynkOOCMap)_objectMap).Contract = value; }
    }
    public Customer Customer
    {
      get { return ((SynkOOCMap)_objectMap).Customer; }
      set { ((SynkOOCMap)_objectMap).Customer = value; }
    }
    public SynkActionReason ActionReason
    {
      get { return ((SynkOOCMap)_objectMap).ActionReason; }
      set { ((SynkOOCMap)_objectMap).ActionReason = value; }
    }
    /// <summary>
    /// OosId is not in AllBaseAttributes, but both queries in GetSynkOOCForFixIndexNumbers load it
    /// because FixIndexNumbers rewrites it.
    /// </summary>
    public long? OosId
    {
      get { return ((SynkOOCMap)_objectMap).OosId; }
      set { ((SynkOOCMap)_objectMap).OosId = value; }
    }
    #endregion

    #region Основные методы
    #region Private
    /// <summary>
    /// Prepends the new entry, so the newest entry comes first. For example, with Comment "old" and
    /// message "X", the result is "&lt;now&gt; X" + _separator_AddComment + "old".
    /// </summary>
    private void AddComment(string message)
    {
      string comment = Comment;
      string serviceComment = string.Format("{0} {1}{2}", DateTime.Now, message, _separator_AddComment);
      if (!string.IsNullOrEmpty(comment))
        serviceComment = string.Format("{0}{1}", serviceComment, comment);
      Comment = serviceComment;
    }
    #endregion
    #region Public
    /// <summary>
    /// IsError is set even when the text is null or empty, but a comment is added only for
    /// non-empty text.
    /// </summary>
    public void AddError(string str)
    {
      IsError = true;
      if (!string.IsNullOrEmpty(str))
        AddComment("ERROR! " + str);
    }
    /// <summary>
    /// Unlike AddError, the comment is always added, so a null or empty text still leaves a bare
    /// "WARNING! " entry.
    /// </summary>
    public void AddWarning(string str)
    {
      IsWarning = true;
      AddComment("WARNING! " + str);
    }
    public void AddInfo(string str)
    {
      AddComment(str);
    }
    /// <summary>
    /// Создать новый (пустой) объект из XmlDocument
    /// </summary>
    public static SynkOOC Create(XmlDocument doc)
    {
      // Поиск Сообщения в xml-файле
      XmlElement rootElementMessage = (XmlElement)doc.SelectSingleNode("//Message");

      // Create does not save any of the records it returns; the caller decides whether to persist
      // them.
      SynkOOC synkOOC;

      // A document with no Message element anywhere produces an unsaved record flagged as an error
      // and carrying the wrong-XML text.
      if (rootElementMessage == null)
      { // Если файл не содержит сообшения, создаем ошибочное сообщение
        synkOOC = new SynkOOC();
        synkOOC.AddError(OrderErrorStrings.OIS_WrongXML);
      }
      else
      {
        // Добавляем новое сообщение
        synkOOC = new SynkOOC();
        // 2. Определяем тип сообщения
        bool res = IsIncomingMessage(doc, synkOOC);

        // Only incoming messages are imported; for outgoing ones Create sets the flag and stores
        // no XML.
        if (res == true)
        {
          synkOOC.IsIncoming = true;
          
          synkOOC.Import(doc);
        }
        else
        {
          synkOOC.IsIncoming = false;
        }
      }
      return synkOOC;
    }

    public static SynkOOC CreateExport(string xml, SynkMessageType messageType)
    {
      // Clearing XmlResolver stops the parser from resolving external entities or DTDs. LoadXml
      // throws XmlException on malformed text, so no record is created in that case.
      XmlDocument xmlDocument = new XmlDocument();
      xmlDocument.XmlResolver = null;
      xmlDocument.LoadXml(xml);
      SynkOOC synkOOC = new SynkOOC();
      synkOOC.IsIncoming = false;
      synkOOC.MessageType = messageType;
      // MessageXML stores the parsed document's OuterXml rather than the raw input string. This
      // overload does not save the record.
      synkOOC.MessageXML = xmlDocument.OuterXml;
      return synkOOC;
    }

    /// <summary>
    /// original must not be null because its fields are read directly. IndexID goes through
    /// SafeSetIndexId, while ObjectId, Contract and Customer are copied as they are. Every linked
    /// object is attached before the single Save, so the links are stored with the record.
    /// </summary>
    public static SynkOOC CreateExport(string xml, SynkMessageType messType, SynkOOC original, SynkActionReason synkActionReason, params BaseObject[] linkedObjects)
    {
      SynkOOC synkOOC = CreateExport(xml, messType);
      synkOOC.SafeSetIndexId(original.IndexID);
      synkOOC.ObjectId = original.ObjectId;
      synkOOC.Contract = original.Contract;
      synkOOC.ActionReason = synkActionReason;
      synkOOC.Customer = original.Customer;
      if (linkedObjects != null)
        foreach (BaseObject bo in linkedObjects)
          synkOOC.LinkTo(bo, true);
      synkOOC.Save();
      return synkOOC;
    }

    /// <summary>
    /// Импорт данных из XmlDocument в SynkOOC и создание списка сообщений об импорте
    /// </summary>
    public void Import(XmlDocument document)
    {
      // Если несколько раз сохраняем список сообщений заново в df, в МОЕМ случае это нам не нужно
      if(InfoMessages == null)
        InfoMessages = new List<InfoMessageNode>();
      else
        InfoMessages.Clear();

      // Only Message elements under a Synk element are read here, though Create checked for any
      // Message element. A Message outside Synk therefore passes Create but loads nothing.
      XmlNodeList rootList = document.SelectNodes("//Synk/Message");
      foreach (XmlElement rootElement in rootList)
      {
        // Поиск служебных данных (Служебные данные отличаются в разных документах)
        XmlElement serviceElement = GetMessageServiceElementIn(rootElement);
        // Message elements that have no service element are skipped without any error.
        if (serviceElement == null)
          continue;

        // The service element's text is the key used to look up the stored record.
        string id = serviceElement.InnerText;
        // ID is reset for each message, so it stays 0 when the key is empty or no stored record
        // matches.
        ID = 0;
        if (!string.IsNullOrEmpty(id))
        {
          // Поиск объекта в БД. Объекты для движения ищем по Id(если нет ни одного с таким Id, будет создан новый)
          SynkOOC synkModel = new SynkOOC();
          // The instance built on the line above is replaced by the lookup result, which is null
          // when nothing is found.
          synkModel = FindById(id) as SynkOOC;
          if (synkModel != null)
          {
            // The stored record gets the whole document, the current time as LastSendDateTime and
            // a cleared IsConfirmationAbsent. It is saved first, then its map is loaded into this
            // instance. With several matching messages, the last match decides this instance's
            // state, while InfoMessages collects entries from all of them.
            ID = synkModel.ID;
            synkModel.MessageXML = document.OuterXml;
            synkModel.LastSendDateTime = DateTime.Now;
            synkModel.IsConfirmationAbsent = false;
            if (IsError == synkModel.IsError) 
              synkModel.IsError = IsError;
            if (IsWarning == synkModel.IsWarning)
              synkModel.IsWarning = IsWarning;
            synkModel.Save();
            // Загружаем в существующий объект
            ((SynkOOCMap)_objectMap).Load(synkModel._objectMap);
            // Добавляем в список сообщений
            FillInfoMessages(rootElement, InfoMessages);
          }
        }
      }
      // AnswerXML comes from the loaded record. Rewriting it here changes only memory; nothing is
      // saved at this point.
      if (AnswerXML != null)
        UpdateIndexNumberInMessageXml();
    }

    /// <summary>
    /// Экспорт сообщения Локальное подтверждение SynkOOC
    /// </summary>
    /// <returns></returns>
    public string ExportСonfirmation()
    {
      // Produces a Validation root holding Status, a nested Validation text and Comment, followed
      // by Message containing ID and a Service element with IndexID and IndexNum.
      XmlDocument doc = new XmlDocument();
      XmlElement rootElement = doc.CreateElement("Validation");
      XmlElement const_Status = doc.CreateElement("Status");      
      XmlElement const_Validation = doc.CreateElement("Validation");
      XmlElement const_Comment = doc.CreateElement("Comment");

      XmlElement const_message = doc.CreateElement("Message");
      XmlElement const_service = doc.CreateElement("Service");
      XmlElement const_id = doc.CreateElement("ID");
      XmlElement const_indexId = doc.CreateElement("IndexID");
      XmlElement const_indexNum = doc.CreateElement("IndexNum");      

      const_Status.InnerText = "Ok";
      const_Validation.InnerText = "Локальная проверка на структуру и содержание информационного сообщения";

      // The cast throws InvalidOperationException when LastSendDateTime is null. Import sets this
      // value on a matched record, so the method is meant to run after a successful Import.
      DateTime dt = (DateTime)LastSendDateTime;

      const_Comment.InnerText = "Сообщение получено, проверено.\r\nПолучено " + dt.ToString("dd.MM.yyyy HH:mm:ss");
      rootElement.AppendChild(const_Status);
      rootElement.AppendChild(const_Validation);
      rootElement.AppendChild(const_Comment);

      const_id.InnerText = ObjectId;

      const_message.AppendChild(const_id);
      
      const_indexId.InnerText = IndexID;
      
      // A lifted comparison with a null IndexNum is false, so null is written as "999999", as is
      // anything above the cap. For example, 1234567 becomes "999999" and 42 stays "42".
      if (IndexNum <= 999999)
        const_indexNum.InnerText = IndexNum.ToString();
      else
        const_indexNum.InnerText = "999999";

      const_service.AppendChild(const_indexId);
      const_service.AppendChild(const_indexNum);

      const_message.AppendChild(const_service);
      
      rootElement.AppendChild(const_message);
      doc.AppendChild(rootElement);
      
      return doc.OuterXml;
    }
    protected override void BeforeSave()
    {
        // CreateDateTime is set only once, on the first save, and later saves keep it.
        DateTime currentDate = DateTime.Now;

        if (CreateDateTime == null)
        {
            CreateDateTime = currentDate;
        }

        // IndexID needs at least seven dot-separated segments. For "a.b.c.d.e.F.3", "F" is passed
        // as the office code and "3" as the reason code. Incoming records, shorter IDs and a
        // seventh segment of "0" leave ActionReason unchanged.
        if (!string.IsNullOrEmpty(IndexID))
        {
            var parts = IndexID.Split('.');
            if (!IsIncoming && parts.Count() > 6 && parts[6] != "0")
            {
                ActionReason = ContractActionParams.GetActionReason(
                    null, parts[6], new Sender(STATE_REGN.INNER_ORGN_CODE_SPRAV) { office_code = parts[5] });
            }
        }
    }

    /// <summary>
    /// Проверление возможности отправить сообщение
    /// </summary>
    public bool IsSendingAllowed()
    {
      // Without an ObjectId there is no earlier message to compare with, so sending is allowed.
      if (ObjectId == null) return true;
      // Only the columns the check reads are loaded for the previous record.
      PathsCollection paths = new PathsCollection();
      paths.Add(new Path(_className, SynkOOC.Path.ID));
      paths.Add(new Path(_className, SynkOOC.Path.State));
      paths.Add(new Path(_className, SynkOOC.Path.CreateDateTime));
      paths.Add(new Path(_className, SynkOOC.Path.ObjectType));
      paths.Add(new Path(_className, SynkOOC.Path.MessageType));

      SynkOOC prevSynkOOC = GetPreviousSynkOOC(ObjectId, paths);
      if (prevSynkOOC == null) return true; 

      // The only case that gets past this condition is an OOS_PROTOCOL Cancel whose previous
      // message was Active. In that case sending depends solely on whether the previous record's
      // State is ConfirmOk.
      if (prevSynkOOC.MessageType != SynkMessageType.Active
        || ObjectType != SynkObjectType.OOS_PROTOCOL
        || (ObjectType == SynkObjectType.OOS_PROTOCOL && MessageType != SynkMessageType.Cancel))
      {
        return true;
      }
      // Если это протокол
      if (ObjectType == SynkObjectType.OOS_PROTOCOL)
      {
        return MessageType == SynkMessageType.Active || (MessageType == SynkMessageType.Cancel && prevSynkOOC.State == SynkState.ConfirmOk);
      }
      return false;
    }

    /// <summary>
    /// Поиск предыдущего объекта SynkOOC по ObjectId.
    /// </summary>
    /// <param name="objectId">ObjectId для поиска</param>
    /// <returns></returns>
    private SynkOOC GetPreviousSynkOOC(string objectId, PathsCollection paths)
    {
      // Results are ordered by CreateDateTime and then by ID, and the last element is taken as the
      // previous record. ID breaks ties between records created at the same time.
      ObjectCollection oCol = FindObjectsByOneCriterionOrdering(
          paths,
          SynkOOC.Path.ObjectId,
          CriterionOperator.Equal,
          objectId,          
          SynkOOC.Path.CreateDateTime,
          BaseObject.Path.ID);

      if (oCol.Count == 0) return null;

      SynkOOC result = (SynkOOC)oCol[oCol.Count - 1];
      // Loads the requested paths into the chosen record so the caller can read its State and
      // MessageType.
      FillMap(result, paths, true);
      return result;    
    }
    //Заполнение indexNum в SynkOOCHistoryIndexIDs
    public void FixIndexNumbers(int currentIndexNum)
    {
      // Records whose current IndexNum is null or above 999999 fail the check below and are
      // skipped entirely.
      var synkForFix = GetSynkOOCForFixIndexNumbers(currentIndexNum);
      foreach (SynkOOC s in synkForFix)
        if(s.IndexNum<=999999)
        {
          // Related messages that carry a different IndexID lose AnswerXML and take this message's
          // ActionReason. A New message also loses its OosId, and any other type takes this OosId.
          // After AnswerXML is cleared, DoubleSave saves without rewriting the answer document.
          if (s.IndexID != IndexID)
          {
            s.AnswerXML = null;
            s.ActionReason = ActionReason;
            if(s.MessageType==SynkMessageType.New)
            {
              s.OosId = null;
            }
            else
            {
              s.OosId = this.OosId;
            }            
          }
          // Every record that is kept, including this one when it appears in the list, gets the
          // same number. Each record's two DoubleSave saves share their own transaction, so
          // records handled earlier stay committed if a later one fails.
          s.IndexNum = currentIndexNum;          
          s.BeginTran();
          s.DoubleSave();
          s.CommitTran();
        }
    }

      private void UpdateIndexNumberInMessageXml()
      {
          // Rewrites AnswerXML, not MessageXML, by parsing it with external resolution disabled
          // and replacing three node texts.
          XmlDocument xmlDoc = new XmlDocument();
          xmlDoc.XmlResolver = null;
          xmlDoc.LoadXml(AnswerXML);

          // The first path matches the first MessageType element anywhere in the document, while
          // the other two must sit under Synk/Message/Service.
          string x1 = @"//MessageType";
          string x2 = "//Synk/Message/Service/IndexID";

          string x3 = "//Synk/Message/Service/IndexNum";

          // New is written as "Active"; other types use their enum name, so Cancel becomes
          // "Cancel".
          string s = MessageType == SynkMessageType.New ? "Active" : MessageType.ToString();

          // SelectSingleNode returns null for a missing node, so an answer lacking any of the
          // three nodes throws NullReferenceException. A null IndexNum is written as an empty
          // string.
          xmlDoc.SelectSingleNode(x1).InnerText = s;
          xmlDoc.SelectSingleNode(x2).InnerText = IndexID;
          xmlDoc.SelectSingleNode(x3).InnerText = IndexNum.ToString();

          AnswerXML = xmlDoc.OuterXml;
      }
    private List<SynkOOC> GetSynkOOCForFixIndexNumbers (int currentIndexNumber)
    {
      List<SynkOOC> result = new List<SynkOOC>();
      //если это операция новый контракт исходящее - исправлением всех синков по ObjectId
      if (MessageType == SynkMessageType.New)
      {
        // For a New message, every stored record sharing this ObjectId is returned, with the
        // columns FixIndexNumbers changes. This instance is included only through that query, not
        // added separately.
        string objectId = ObjectId;
        PathsCollection paths = new PathsCollection();
        paths.Add(new Path(_className, SynkOOC.Path.ID));
        paths.Add(new Path(_className, SynkOOC.Path.IsIncoming));
        paths.Add(new Path(_className, SynkOOC.Path.State));
        paths.Add(new Path(_className, SynkOOC.Path.IndexID));
        paths.Add(new Path(_className, SynkOOC.Path.Sender));
        paths.Add(new Path(_className, SynkOOC.Path.Receiver));
        paths.Add(new Path(_className, SynkOOC.Path.ObjectType));
        paths.Add(new Path(_className, SynkOOC.Path.MessageType));
        paths.Add(new Path(_className, SynkOOC.Path.ObjectId));
        paths.Add(new Path(_className, SynkOOC.Path.IndexNum));
        paths.Add(new Path(_className, SynkOOC.Path.AnswerXML));
        paths.Add(new Path(_className, SynkOOC.Path.OosId));
        paths.Add(new Path(_className, SynkOOC.Path.ActionReason));
        var os = FindObjectsByOneCriterion(paths, SynkOOC.Path.ObjectId, CriterionOperator.Equal, objectId);
        foreach(SynkOOC s in os)
            result.Add(s);
        return result;
      }
      // For incoming messages, the history list is loaded first and then read. Entries that are
      // not SynkOOC are skipped, and this instance is appended last.
      if (IsIncoming)
      {//если входящее то по fLinkSynkOOCHistoryIndexIDs_SynkOOC.FindLinkedTo(SynkOOC)
        PathsCollection paths = new PathsCollection(new Path(_className, SynkOOC.Path.SynkOOCHistoryIndexIDs));
        FillMap(this, paths);
        foreach (BaseObject bo in ((SynkOOCMap)_objectMap).SynkOOCHistoryIndexIDs)
        {
          SynkOOC s = bo as SynkOOC;
          if (s == null)
            continue;          
          result.Add(s);
        }
        result.Add(this);//нужно показать на форму
      }
      else
      {
        //если исходящее то по fLinkSynkOOCHistoryIndexIDs_SynkOOC.FindLinkedFrom(this)
        PathsCollection paths = new PathsCollection();
        // The outgoing branch loads the same columns as the New branch so that FixIndexNumbers can
        // rewrite AnswerXML, OosId and ActionReason.
        paths.Add(new Path(_className, SynkOOC.Path.ID));
        paths.Add(new Path(_className, SynkOOC.Path.IsIncoming));
        paths.Add(new Path(_className, SynkOOC.Path.State));
        paths.Add(new Path(_className, SynkOOC.Path.IndexID));
        paths.Add(new Path(_className, SynkOOC.Path.Sender));
        paths.Add(new Path(_className, SynkOOC.Path.Receiver));
        paths.Add(new Path(_className, SynkOOC.Path.ObjectType));
        paths.Add(new Path(_className, SynkOOC.Path.MessageType));
        paths.Add(new Path(_className, SynkOOC.Path.ObjectId));
        paths.Add(new Path(_className, SynkOOC.Path.IndexNum));
        paths.Add(new Path(_className, SynkOOC.Path.AnswerXML));
        paths.Add(new Path(_className, SynkOOC.Path.OosId));
        paths.Add(new Path(_className, SynkOOC.Path.ActionReason));
        // Collects the records reached from this one through the history link, skipping any entry
        // that is not a SynkOOC.
        ObjectCollection os = FindLinkedFrom(paths, "SynkOOCHistoryIndexIDs_SynkOOC", this);
        foreach (BaseObject bo in os)
        {
          SynkOOC s = bo as SynkOOC;
          if (s == null)
        continue;
          result.Add(s);
        }
        result.Add(this);//нужно показать на форму
      }
      return result;
    }

    /// <summary>
    /// Saves twice. The first save stores AnswerXML after IndexID processing. The second stores it
    /// after UpdateIndexNumberInMessageXml has rewritten the same document. When AnswerXML is
    /// null, both saves run without rewriting the answer document.
    /// </summary>
    public void DoubleSave()
    {
      if (AnswerXML != null)
      {
        XmlDocument answerDocument = new XmlDocument();
        answerDocument.XmlResolver = null;
        answerDocument.LoadXml(AnswerXML);
        // The helper rebuilds the answer from this record's IndexID, MessageType, ActionReason and
        // IndexNum. This is why FixIndexNumbers sets those values before calling DoubleSave.
        AnswerXML = OrderSynkHelper.IndexIDSynkProcessing(answerDocument, IndexID, MessageType, ActionReason, IndexNum).OuterXml;
      }
      DataContext = DataContext;
      Save();
      if (AnswerXML != null)
        UpdateIndexNumberInMessageXml();
      DataContext = null;
      DataContext = DataContext;
      Save();
    }

      /// <summary>
      /// String-представление объекта
      /// </summary>
      public override string ToString()
      {
          // A null IndexNum, or any other null value, is formatted as empty quotes.
          return string.Format("Receiver '{0}', Object '{1}', ObjectId '{2}', ase.Path.IndexNum '{3}', ase.Path.IndexID '{4}', MessageType '{5}'",
              Receiver, ObjectType, ObjectId, IndexNum, IndexID, MessageType);
      }

    #endregion

    #endregion
  }
}
