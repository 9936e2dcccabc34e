/*
 * Wraps one evaluation-criterion reference record, mapping ID, Name, Order and Actual onto
 * FModel.nsiEvalCriterion attributes through the inherited Attr accessor, with no logic beyond the
 * casts.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Класс, представляющий обертку таблицы критерий оценки и сопоставления заявок
    /// </summary>
    [Serializable]
    public partial class nsiEvalCriterion : BaseObject
    {
        public static new PathsCollection AllBaseAttributes
        {
            get { return (PathsCollection)FModel.nsiEvalCriterion.Attributes(); }
        }

        public int ID
        {
            get { return (int)Attr(FModel.nsiEvalCriterion.oid); }
            set { Attr(FModel.nsiEvalCriterion.oid, value); }
        }

        public string Name
        {
            get { return (string)Attr(FModel.nsiEvalCriterion.nsiEvalCriterion_Name); }
            set { Attr(FModel.nsiEvalCriterion.nsiEvalCriterion_Name, value); }
        }

        public int Order
        {
            // Order is cast straight to a non-nullable int, with no HasData guard like the one
            // PaymentRequisites uses for its optional values.
            get { return (int)Attr(FModel.nsiEvalCriterion.nsiEvalCriterion_Order); }
            set { Attr(FModel.nsiEvalCriterion.nsiEvalCriterion_Order, value); }
        }

        public bool Actual
        {
            // Actual is likewise cast straight to bool with no HasData check.
            get { return (bool)Attr(FModel.nsiEvalCriterion.nsiEvalCriterion_Actual); }
            set { Attr(FModel.nsiEvalCriterion.nsiEvalCriterion_Actual, value); }
        }
    }
}
