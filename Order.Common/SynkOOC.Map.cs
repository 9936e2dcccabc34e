namespace Order.Common
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;
  using System.Xml;
  using ORM.Engine;

  /// <summary>
  /// The persisted values of a SynkOOC. They are kept in the owner's attribute values under the
  /// property names, so criteria and paths on a SynkOOC ("ObjectId", "IndexID", ...) see them.
  /// </summary>
  [Serializable]
  public class SynkOOCMap
  {
    private readonly BaseObject _owner;

    public SynkOOCMap(BaseObject owner)
    {
      _owner = owner;
    }

    public int ID { get { return _owner.Get<int>("ID"); } set { _owner.Set("ID", value); } }
    public bool IsIncoming { get { return _owner.Get<bool>("IsIncoming"); } set { _owner.Set("IsIncoming", value); } }
    public SynkState State { get { return _owner.Get<SynkState>("State"); } set { _owner.Set("State", value); } }
    public string IndexID { get { return _owner.Get<string>("IndexID"); } set { _owner.Set("IndexID", value); } }
    public string Sender { get { return _owner.Get<string>("Sender"); } set { _owner.Set("Sender", value); } }
    public string Receiver { get { return _owner.Get<string>("Receiver"); } set { _owner.Set("Receiver", value); } }
    public SynkObjectType ObjectType { get { return _owner.Get<SynkObjectType>("ObjectType"); } set { _owner.Set("ObjectType", value); } }
    public SynkMessageType MessageType { get { return _owner.Get<SynkMessageType>("MessageType"); } set { _owner.Set("MessageType", value); } }
    public string ObjectId { get { return _owner.Get<string>("ObjectId"); } set { _owner.Set("ObjectId", value); } }
    public int? IndexNum { get { return _owner.Get<int?>("IndexNum"); } set { _owner.Set("IndexNum", value); } }
    public DateTime? CreateDateTime { get { return _owner.Get<DateTime?>("CreateDateTime"); } set { _owner.Set("CreateDateTime", value); } }
    public DateTime? LastSendDateTime { get { return _owner.Get<DateTime?>("LastSendDateTime"); } set { _owner.Set("LastSendDateTime", value); } }
    public string MessageXML { get { return _owner.Get<string>("MessageXML"); } set { _owner.Set("MessageXML", value); } }
    public string AnswerXML { get { return _owner.Get<string>("AnswerXML"); } set { _owner.Set("AnswerXML", value); } }
    public DateTime? AnswerDateTime { get { return _owner.Get<DateTime?>("AnswerDateTime"); } set { _owner.Set("AnswerDateTime", value); } }
    public string Comment { get { return _owner.Get<string>("Comment"); } set { _owner.Set("Comment", value); } }
    public bool IsConfirmationAbsent { get { return _owner.Get<bool>("IsConfirmationAbsent"); } set { _owner.Set("IsConfirmationAbsent", value); } }
    public Contract Contract { get { return _owner.Get<Contract>("Contract"); } set { _owner.Set("Contract", value); } }
    public Customer Customer { get { return _owner.Get<Customer>("Customer"); } set { _owner.Set("Customer", value); } }
    public SynkActionReason ActionReason { get { return _owner.Get<SynkActionReason>("ActionReason"); } set { _owner.Set("ActionReason", value); } }
    public long? OosId { get { return _owner.Get<long?>("OosId"); } set { _owner.Set("OosId", value); } }
    public bool IsError { get { return _owner.Get<bool>("IsError"); } set { _owner.Set("IsError", value); } }
    public bool IsWarning { get { return _owner.Get<bool>("IsWarning"); } set { _owner.Set("IsWarning", value); } }

    /// <summary>
    /// The messages linked with this one (the link table SynkOOCHistoryIndexIDs_SynkOOC): a list
    /// of its own, kept with the owner.
    /// </summary>
    public ChildList SynkOOCHistoryIndexIDs
    {
      get
      {
        var list = _owner.HasValue("SynkOOCHistoryIndexIDs") ? _owner.Get<ChildList>("SynkOOCHistoryIndexIDs") : null;
        if (list == null)
          _owner.Set("SynkOOCHistoryIndexIDs", list = new ChildList());
        return list;
      }
    }

    /// <summary>
    /// Takes every persisted value of the other map (the row loaded from the store), the ID
    /// included, but the message's own direction and parties: a direction set here stays, and so
    /// do a sender and a receiver that are not empty (an imported answer stays incoming, from
    /// the file's sender to its receiver).
    /// </summary>
    public void Load(SynkOOCMap other)
    {
      foreach (var property in typeof(SynkOOCMap).GetProperties().Where(p => p.CanWrite && !KeepsOwn(p.Name)))
        property.SetValue(this, property.GetValue(other));
      var links = SynkOOCHistoryIndexIDs;
      foreach (BaseObject linked in other.SynkOOCHistoryIndexIDs)
        if (!links.Contains(linked))
          links.Add(linked);
    }

    private bool KeepsOwn(string name)
    {
      if (name == "IsIncoming")
        return _owner.HasValue(name);
      if (name == "Sender" || name == "Receiver")
        return !string.IsNullOrEmpty(_owner.Get<string>(name));
      return false;
    }
  }

  /// <summary>
  /// Stored objects found by a query, in the order asked for.
  /// </summary>
  [Serializable]
  public class ObjectCollection : List<BaseObject>
  {
    public ObjectCollection()
    {
    }

    public ObjectCollection(IEnumerable<BaseObject> objects)
      : base(objects)
    {
    }
  }

  /// <summary>
  /// One message of an imported registry file: its identifier and the time it was taken in.
  /// </summary>
  [Serializable]
  public class InfoMessageNode
  {
    public InfoMessageNode(string id, string name, DateTime imported)
    {
      Id = id;
      Name = name;
      Imported = imported;
    }

    public string Id { get; private set; }

    /// <summary>
    /// The name of the message's data element (the one that carries the scheme version).
    /// </summary>
    public string Name { get; private set; }

    public DateTime Imported { get; private set; }
  }

  public partial class SynkOOC
  {
    private const string _className = "SynkOOC";

    /// <summary>
    /// Ends each comment entry; newer entries come before older ones.
    /// </summary>
    private const string _separator_AddComment = "\r\n";

    [NonSerialized]
    private SynkOOCMap __objectMap;

    private SynkOOCMap _objectMap
    {
      get { return __objectMap ?? (__objectMap = new SynkOOCMap(this)); }
    }

    [NonSerialized]
    private int _transactionLevel;

    /// <summary>
    /// Names of the persisted attributes, as the paths of the queries name them.
    /// </summary>
    public class Path : ORM.Engine.Path
    {
      public Path(string alias, string name)
        : base(alias, name)
      {
      }

      public const string ID = "ID";
      public const string IsIncoming = "IsIncoming";
      public const string State = "State";
      public const string IndexID = "IndexID";
      public const string Sender = "Sender";
      public const string Receiver = "Receiver";
      public const string ObjectType = "ObjectType";
      public const string MessageType = "MessageType";
      public const string ObjectId = "ObjectId";
      public const string IndexNum = "IndexNum";
      public const string CreateDateTime = "CreateDateTime";
      public const string LastSendDateTime = "LastSendDateTime";
      public const string MessageXML = "MessageXML";
      public const string AnswerXML = "AnswerXML";
      public const string AnswerDateTime = "AnswerDateTime";
      public const string Comment = "Comment";
      public const string IsConfirmationAbsent = "IsConfirmationAbsent";
      public const string SynkOOCHistoryIndexIDs = "SynkOOCHistoryIndexIDs";
      public const string Contract = "Contract";
      public const string Customer = "Customer";
      public const string ActionReason = "ActionReason";
      public const string OosId = "OosId";
    }

    public bool IsError
    {
      get { return _objectMap.IsError; }
      set { _objectMap.IsError = value; }
    }

    public bool IsWarning
    {
      get { return _objectMap.IsWarning; }
      set { _objectMap.IsWarning = value; }
    }

    /// <summary>
    /// The messages taken in by the last Import.
    /// </summary>
    public List<InfoMessageNode> InfoMessages { get; set; }

    /// <summary>
    /// The unit of work the message is saved in; DoubleSave clears it between its two saves.
    /// </summary>
    public object DataContext { get; set; }

    /// <summary>
    /// Sets the index identifier unless the new one is empty, so a copy never loses the index of
    /// its original.
    /// </summary>
    public void SafeSetIndexId(string indexId)
    {
      if (!string.IsNullOrEmpty(indexId))
        IndexID = indexId;
    }

    /// <summary>
    /// Links an object with this message. A message is linked through SynkOOCHistoryIndexIDs,
    /// both ways when <paramref name="both"/> is set; any other object is kept under its type name
    /// (e.g. "Contract") when that attribute is still empty.
    /// </summary>
    public void LinkTo(BaseObject linked, bool both)
    {
      if (linked == null)
        return;
      var message = linked as SynkOOC;
      if (message != null)
      {
        if (!SynkOOCHistoryIndexIDs.Contains(message))
          SynkOOCHistoryIndexIDs.Add(message);
        if (both && !message.SynkOOCHistoryIndexIDs.Contains(this))
          message.SynkOOCHistoryIndexIDs.Add(this);
        return;
      }
      var name = linked.GetType().Name;
      var property = GetType().GetProperty(name);
      if (property != null && property.CanWrite && property.PropertyType.IsInstanceOfType(linked) && property.GetValue(this) == null)
        property.SetValue(this, linked);
    }

    public void BeginTran()
    {
      _transactionLevel++;
    }

    /// <summary>
    /// The store keeps each save at once, so a commit only closes the transaction begun.
    /// </summary>
    public void CommitTran()
    {
      if (_transactionLevel == 0)
        throw new InvalidOperationException("CommitTran without BeginTran");
      _transactionLevel--;
    }

    /// <summary>
    /// An incoming message is a data file of the registry (//Synk/Message); anything else (a
    /// confirmation, our own export) is outgoing. The sender and receiver of the file's service
    /// part are taken over.
    /// </summary>
    private static bool IsIncomingMessage(XmlDocument doc, SynkOOC synkOOC)
    {
      var message = doc.SelectSingleNode("//Synk/Message");
      if (message == null)
        return false;
      var sender = message.SelectSingleNode("Service/Sender");
      var receiver = message.SelectSingleNode("Service/Receiver");
      if (sender != null)
        synkOOC.Sender = sender.InnerText;
      if (receiver != null)
        synkOOC.Receiver = receiver.InnerText;
      return true;
    }

    /// <summary>
    /// The element that identifies the message: Service/IndexID (null when the message has
    /// none).
    /// </summary>
    private static XmlElement GetMessageServiceElementIn(XmlElement message)
    {
      return message.SelectSingleNode("Service/IndexID") as XmlElement;
    }

    /// <summary>
    /// The stored message with this index identifier (the latest one), or null.
    /// </summary>
    private static BaseObject FindById(string indexId)
    {
      return SearchByAttributes<SynkOOC>(new Hashtable { { "IndexID", indexId } })
        .OrderBy(s => s.ID)
        .LastOrDefault();
    }

    /// <summary>
    /// Adds the imported message to the list: its identifier and its data element's name (the
    /// element with the scheme version, see XmlToolExtensions.OpenDataTag).
    /// </summary>
    private static void FillInfoMessages(XmlElement message, List<InfoMessageNode> infoMessages)
    {
      var service = GetMessageServiceElementIn(message);
      var data = message.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.HasAttribute(XmlToolExtensions.SchemeVersionAttribute));
      infoMessages.Add(new InfoMessageNode(service == null ? null : service.InnerText, data == null ? null : data.Name, DateTime.Now));
    }

    /// <summary>
    /// Stored messages meeting "path op value", ordered by the ordering paths (ascending, the
    /// first one first).
    /// </summary>
    private static ObjectCollection FindObjectsByOneCriterionOrdering(PathsCollection paths, string path, CriterionOperator op, object value, params object[] orderBy)
    {
      var found = new BaseCollection<SynkOOC>();
      found.SetFilter(new Filter(Criterion.Create(path, value, op)));
      foreach (var order in orderBy)
        found.AddSortAttribute(order is ORM.Engine.Path ? ((ORM.Engine.Path)order).Name : Convert.ToString(order), true);
      return new ObjectCollection(GetCollection(found, paths));
    }

    private static ObjectCollection FindObjectsByOneCriterion(PathsCollection paths, string path, CriterionOperator op, object value)
    {
      var criterion = Criterion.Create(path, value, op);
      return new ObjectCollection(ORManager.GetObjectCollection(new Criteria(typeof(SynkOOC), new Filter(criterion))));
    }

    /// <summary>
    /// Stored messages whose link list (the link table named, SynkOOCHistoryIndexIDs_SynkOOC: their
    /// SynkOOCHistoryIndexIDs) holds the given message.
    /// </summary>
    private static ObjectCollection FindLinkedFrom(PathsCollection paths, string link, SynkOOC linkedTo)
    {
      return new ObjectCollection(SearchByAttributes<SynkOOC>()
        .Where(o => o.SynkOOCHistoryIndexIDs.Contains(linkedTo)));
    }

    /// <summary>
    /// Brings the object up to its stored row for the paths given: the values of a stored copy
    /// other than the object itself are taken over. With <paramref name="all"/> every stored value
    /// is taken.
    /// </summary>
    private static void FillMap(SynkOOC target, PathsCollection paths, bool all = false)
    {
      var stored = LoadObject<SynkOOC>(target.ID);
      if (stored == null || ReferenceEquals(stored, target))
        return;
      if (all)
      {
        target._objectMap.Load(stored._objectMap);
        return;
      }
      foreach (var path in paths)
        target.SetValue(path.Name, stored.GetValue(path.Name));
    }
  }
}
