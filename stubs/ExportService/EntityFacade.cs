// Stand-in for the data layer of the platform's export service (the registry export database):
// its entity facade, the records of organization orders and FTO records, their representations
// (TgFr/TgFrOO), the export processor and the notification states. The entities live in the same
// in-memory store as the ORM stand-in's objects, so a facade reads and writes both.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ORM.Engine;

/// <summary>An entity of the export database.</summary>
[Serializable]
public class ExportEntity : BaseObject
{
    private readonly List<Type> _childTypes = new List<Type>();

    public int ID { get; set; }

    /// <summary>The record this one belongs to.</summary>
    public ExportEntity Parent { get; set; }

    /// <summary>The role this record plays for its parent: the parent's type name.</summary>
    public string ParentRoleName
    {
        get { return Parent == null ? null : Parent.GetType().Name; }
    }

    /// <summary>Types of the child records this record may have.</summary>
    public List<Type> ChildTypes
    {
        get { return _childTypes; }
    }

    /// <summary>Objects linked to the record outside the parent-child tree.</summary>
    public object ConnectedObjects { get; set; }

    /// <summary>
    /// Copies the values of every public read-write property (ID excepted) and every attribute of
    /// the source that this record's type also has.
    /// </summary>
    public void CopyValuesFrom(BaseObject source)
    {
        foreach (PropertyInfo target in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            if (target.Name == "ID" || !target.CanWrite || target.GetIndexParameters().Length > 0)
                continue;
            PropertyInfo from = source.GetType().GetProperty(target.Name, BindingFlags.Public | BindingFlags.Instance);
            if (from != null && from.CanRead && from.GetIndexParameters().Length == 0 && target.PropertyType.IsAssignableFrom(from.PropertyType))
                target.SetValue(this, from.GetValue(source, null), null);
        }
    }

    /// <summary>A new, unsaved record of the same type with the same values.</summary>
    public ExportEntity Copy()
    {
        ExportEntity copy = (ExportEntity)Activator.CreateInstance(GetType());
        copy.CopyValuesFrom(this);
        copy.ChildTypes.AddRange(ChildTypes);
        return copy;
    }

    /// <summary>Links the value under the role name; as parent, it also becomes the Parent.</summary>
    public void Attach(string roleName, object value, bool asParent = false)
    {
        SetObject(roleName, value);
        if (asParent)
            Parent = value as ExportEntity;
    }

    /// <summary>The stored records of type TChild whose parent is this record, by ID.</summary>
    public IEnumerable<TChild> ChildOf<TChild, TSelf>() where TChild : ExportEntity where TSelf : ExportEntity
    {
        return ObjectStore.All(typeof(TChild)).Cast<TChild>().Where(c => c.Parent == this).OrderBy(c => c.ID).ToList();
    }

    /// <summary>The first stored record of type TChild whose parent is this record, or null.</summary>
    public TChild ChildByType<TChild, TSelf>() where TChild : ExportEntity where TSelf : ExportEntity
    {
        return ChildOf<TChild, TSelf>().FirstOrDefault();
    }
}

/// <summary>The version data of an organization order.</summary>
[Serializable]
public class OrganizationOrderVersion
{
    /// <summary>The order was made by the supervising body's decision (OOC).</summary>
    public bool WasOOC { get; set; }
}

/// <summary>An organization order record.</summary>
[Serializable]
public class OrganizationOrder : ExportEntity
{
    private readonly List<TgFrOO> _tgFrTgFrOO = new List<TgFrOO>();

    /// <summary>Representations of the order kept as copies.</summary>
    public List<TgFrOO> TgFrTgFrOO
    {
        get { return _tgFrTgFrOO; }
    }

    public bool UseTgFrOO { get; set; }
    public bool UseTgFrFto { get; set; }
    public OrganizationOrderVersion OrganizationOrderVersion { get; set; }
}

/// <summary>An organization order attached to an FTO record.</summary>
[Serializable]
public class RecordOrganizationOrder : OrganizationOrder
{
}

/// <summary>An FTO record (a natural person's record).</summary>
[Serializable]
public class RecordFtoFiz : ExportEntity
{
    /// <summary>The organization order attached to the record.</summary>
    public RecordOrganizationOrder Child { get; set; }
}

/// <summary>A representation: the decision received for a record and its handing document.</summary>
[Serializable]
public class TgFr : ExportEntity
{
    /// <summary>The record the representation belongs to.</summary>
    public ExportEntity Owner { get; set; }
    public string ReceivedSolution { get; set; }
    public string TRSName { get; set; }
    public DateTime? HandingDocumentDate { get; set; }
    public string HandingDocumentNumber { get; set; }
    public DateTime? ReceiptDate { get; set; }
    public DateTime? EndDate { get; set; }
}

/// <summary>A copy of a representation owned by an organization order or an FTO record.</summary>
[Serializable]
public class TgFrOO : TgFr
{
}

/// <summary>The organization orders made by one decision.</summary>
public class TrOrSolutionVersion
{
    public TrOrSolutionVersion()
    {
        OrganizationOrderList = new List<OrganizationOrder>();
    }

    public List<OrganizationOrder> OrganizationOrderList { get; private set; }
}

/// <summary>The facades of the entity types.</summary>
public static class EntityFacade
{
    public static EntityFacade<T> Instance<T>() where T : BaseObject
    {
        return new EntityFacade<T>();
    }
}

/// <summary>The facade of one entity type: creation, loading and search by condition.</summary>
public class EntityFacade<T> where T : BaseObject
{
    /// <summary>The type of the child records that records of this type get by default.</summary>
    public Type CustomChildType
    {
        get { return typeof(T) == typeof(RecordFtoFiz) || typeof(T) == typeof(OrganizationOrder) ? typeof(RecordOrganizationOrder) : null; }
    }

    /// <summary>A new, unsaved record.</summary>
    public T New()
    {
        return (T)Activator.CreateInstance(typeof(T));
    }

    /// <summary>The first stored record that meets the condition, or null.</summary>
    public T New(string filter)
    {
        return FirstOrDefault(filter);
    }

    /// <summary>The first stored record (by ID) that meets the condition, or null.</summary>
    public T FirstOrDefault(string filter)
    {
        Criterion criterion = SqlCondition.Parse(filter);
        return ObjectStore.All(typeof(T)).Where(o => criterion == null || criterion.Match(o)).OrderBy(o => o.ObjectID).Cast<T>().FirstOrDefault();
    }

    /// <summary>The stored record with the ID, or null.</summary>
    public T LoadSimple(int id)
    {
        return (T)ObjectStore.Find(typeof(T), id);
    }
}

/// <summary>How FTO records are exported.</summary>
public enum UseTkFto
{
    WithComments,
    WithOutComments
}

/// <summary>One notification being exported again.</summary>
public class ExportCase
{
    public BaseObject NotificationObject { get; private set; }
    public string Comment { get; private set; }

    /// <summary>The FTO record the notification is about, or null.</summary>
    public RecordFtoFiz RecordFtoFiz
    {
        get
        {
            if (NotificationObject == null)
                return null;
            PropertyInfo notified = NotificationObject.GetType().GetProperty("NotifiedObj");
            return notified == null ? null : notified.GetValue(NotificationObject, null) as RecordFtoFiz;
        }
    }

    /// <summary>Marks the notification to be generated again and sent with the comment.</summary>
    public void SetRegenerateAndResend(BaseObject notificationObject, string comment)
    {
        NotificationObject = notificationObject;
        Comment = comment;
    }

    /// <summary>A new organization order by the supervising body's decision, copied from the FTO record's order.</summary>
    public TrOrSolutionVersion CreateOOC(object parameters)
    {
        return Create(true);
    }

    /// <summary>A new organization order copied from the FTO record's order.</summary>
    public TrOrSolutionVersion CreateOO(object parameters)
    {
        return Create(false);
    }

    private TrOrSolutionVersion Create(bool ooc)
    {
        RecordFtoFiz fto = RecordFtoFiz;
        OrganizationOrder source = fto == null ? null : fto.Parent as OrganizationOrder;
        if (source == null)
            return null;
        OrganizationOrder order = new OrganizationOrder();
        order.CopyValuesFrom(source);
        order.OrganizationOrderVersion = new OrganizationOrderVersion { WasOOC = ooc };
        order.Save();
        TrOrSolutionVersion version = new TrOrSolutionVersion();
        version.OrganizationOrderList.Add(order);
        return version;
    }
}

/// <summary>The export processor: runs export cases and keeps those it saved for the web.</summary>
public class ExportProcessor
{
    private static readonly List<ExportCase> _saved = new List<ExportCase>();

    public UseTkFto PeriodomTKS { get; set; }

    /// <summary>Cases saved for the web so far, oldest first.</summary>
    public static IList<ExportCase> Saved
    {
        get { lock (_saved) return _saved.ToArray(); }
    }

    /// <summary>Runs the case and keeps it as saved for the web.</summary>
    public void CaseSaveForWeb(Action<ExportCase> fill)
    {
        ExportCase exportCase = new ExportCase();
        fill(exportCase);
        lock (_saved)
            _saved.Add(exportCase);
    }
}

/// <summary>The export database facade.</summary>
public static class AppTrDbFacade
{
    public static ExportProcessor CreateExportProcessor()
    {
        return new ExportProcessor();
    }
}

namespace SPPRIV.Public
{
    /// <summary>States of a notification of the export service.</summary>
    public enum NotificationObjState
    {
        New,
        SendGood,
        SendBad,
        ResendInit
    }
}
