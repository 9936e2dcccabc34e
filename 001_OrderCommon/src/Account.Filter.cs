using ORM.Engine;

namespace Order.Common {
    public partial class Account {
        /// <summary>A filter over the objects that belong to an account (GetPaymentRequisitesHistory).</summary>
        private class Filter : ORM.Engine.Filter {
            public Filter(params Criterion[] criteria) : base(criteria) { }

            /// <summary>
            /// A condition on the account the filtered objects belong to (their Account link): set, it is added to the
            /// filter; read, it is the last one set.
            /// </summary>
            public Criterion AccountToOrPaths {
                get { return _accountCriterion; }
                set {
                    _accountCriterion = value;
                    if (value != null)
                        AddCriterion(new Criterion(o => value.Match(PathReader.Read(o, "Account")), "Account: " + value));
                }
            }

            private Criterion _accountCriterion;
        }
    }
}
