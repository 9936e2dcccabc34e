using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// The links of an account file (its account and transaction) as the data service reads them, and the paths the
    /// file loads.
    /// </summary>
    public partial class AccountFile
    {
        public static Path DocumentNumberPath { get { return new Path("DocumentNumber"); } }
        public static Path DocumentDatePath { get { return new Path("DocumentDate"); } }
        public static Path DescriptionPath { get { return new Path("Description"); } }
        public static Path FileIdPath { get { return new Path("FileId"); } }
        public static Path IdPath { get { return new Path("ID"); } }
        public static Path AccountPath { get { return new Path(OrderFields.AccountField); } }
        public static Path TransactionPath { get { return new Path(OrderFields.TransactionField); } }

        /// <summary>The file's own state: the values set on it, kept with the file.</summary>
        private IStateCarrier _info
        {
            get { return new ObjectStateCarrier(this); }
        }
    }

    /// <summary>The names of the link fields of documents.</summary>
    public static class OrderFields
    {
        public const string AccountField = "Account";
        public const string TransactionField = "Transaction";
    }

    /// <summary>Keeps the values set on an object.</summary>
    public interface IStateCarrier
    {
        void SetPropertyValue(string field, object value);
    }

    /// <summary>The state of a stored object: its attribute values.</summary>
    public class ObjectStateCarrier : IStateCarrier
    {
        private readonly BaseObject _owner;

        public ObjectStateCarrier(BaseObject owner)
        {
            _owner = owner;
        }

        public void SetPropertyValue(string field, object value)
        {
            _owner.SetValue(field, value);
        }
    }

    /// <summary>The current user of the thread.</summary>
    public static class PropertyHolder
    {
        public static IPrincipal CurrentUser()
        {
            return Thread.CurrentPrincipal;
        }
    }

    /// <summary>Reads stored documents for a user: the objects a query selects that pass a filter.</summary>
    public interface IDataService
    {
        IPrincipal User { get; }
        DocumentOrderSet<T> RetrieveByFilter<T>(DocumentOrderQuery<T> query, DocumentOrderFilter<T> filter) where T : BaseObject;
    }

    public static class DataService
    {
        public static IDataService GetDataService(IPrincipal user)
        {
            return new StoreDataService(user);
        }

        /// <summary>The data service over the in-memory store.</summary>
        private class StoreDataService : IDataService
        {
            public StoreDataService(IPrincipal user)
            {
                User = user;
            }

            public IPrincipal User { get; private set; }

            public DocumentOrderSet<T> RetrieveByFilter<T>(DocumentOrderQuery<T> query, DocumentOrderFilter<T> filter) where T : BaseObject
            {
                return new DocumentOrderSet<T>(query.Select().Where(filter.Match).ToList());
            }
        }
    }

    /// <summary>The objects a data service returned.</summary>
    public class DocumentOrderSet<T>
    {
        public DocumentOrderSet(List<T> orders)
        {
            Orders = orders;
        }

        public List<T> Orders { get; private set; }
    }

    /// <summary>Selects the stored objects of a type for a data service.</summary>
    public abstract class DocumentOrderQuery<T> where T : BaseObject
    {
        protected DocumentOrderQuery(IDataService dataService)
        {
            DataService = dataService;
        }

        public IDataService DataService { get; private set; }

        public virtual IEnumerable<T> Select()
        {
            return BaseObject.SearchByAttributes<T>();
        }
    }

    public abstract class DocumentOrderFilter<T>
    {
        public abstract bool Match(T candidate);
    }

    public class AccountFileDocumentOrderAccountQuery : DocumentOrderQuery<Account>
    {
        public AccountFileDocumentOrderAccountQuery(IDataService dataService) : base(dataService) { }
    }

    public class AccountFileDocumentOrderTransactionQuery : DocumentOrderQuery<AccountTransaction>
    {
        public AccountFileDocumentOrderTransactionQuery(IDataService dataService) : base(dataService) { }
    }

    /// <summary>The account the stored file is linked to.</summary>
    public class AccountFileDocumentOrderAccountFilter : DocumentOrderFilter<Account>
    {
        private readonly AccountFile _file;

        public AccountFileDocumentOrderAccountFilter(AccountFile file)
        {
            _file = file;
        }

        public override bool Match(Account candidate)
        {
            var stored = BaseObject.LoadObject<AccountFile>(_file.ObjectID);
            var account = stored == null ? null : stored.GetValue<Account>(OrderFields.AccountField);
            return account != null && account.ID == candidate.ID;
        }
    }

    /// <summary>The transaction the stored file is linked to.</summary>
    public class AccountFileDocumentOrderTransactionFilter : DocumentOrderFilter<AccountTransaction>
    {
        private readonly AccountFile _file;

        public AccountFileDocumentOrderTransactionFilter(AccountFile file)
        {
            _file = file;
        }

        public override bool Match(AccountTransaction candidate)
        {
            var stored = BaseObject.LoadObject<AccountFile>(_file.ObjectID);
            var transaction = stored == null ? null : stored.GetValue<AccountTransaction>(OrderFields.TransactionField);
            return transaction != null && transaction.ID == candidate.ID;
        }
    }
}
