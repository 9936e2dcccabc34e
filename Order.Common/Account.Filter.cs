using ORM.Engine;

namespace Order.Common {
    public partial class Account {
        /// <summary>A filter over the objects that belong to an account (GetPaymentRequisitesHistory).</summary>
        private class Filter : ORM.Engine.Filter {
            public Filter(params Criterion[] criteria) : base(criteria) { }

            /// <summary>
            /// A condition on the account the filtered objects belong to (their Account link): set, the filter takes
            /// the objects whose account is one of the stored accounts that meet it; read, it is the last one set.
            /// </summary>
            public Criterion AccountToOrPaths {
                get { return _accountCriterion; }
                set {
                    _accountCriterion = value;
                    if (value != null) {
                        var accounts = new BaseCollection<Account>();
                        accounts.SetFilter(new ORM.Engine.Filter(value));
                        AddCriterion(new AccountPath("Account").Equal(GetCollection(accounts, new PathsCollection()), true));
                    }
                }
            }

            private Criterion _accountCriterion;
        }
    }
}
