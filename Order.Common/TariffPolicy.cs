/*
 * TariffPolicy is a stored record for a platform (Etp), covering a time span, with a child list of
 * price tiers. Static helpers create, copy and fetch policies by ID. They also find the policy in
 * force for a platform at a moment through the InForce criterion, and store a new policy after
 * ending the one it replaces. The isValid property runs its checks in a fixed order and returns
 * the first error message, or null. The checks cover basic fields, then overlap between tiers that
 * share the same block "1" tariff value, then touching bounds, then the prices of two reference
 * tiers.
 */
using System;
using System.Linq;
using ORM.Engine;
using DateTime = System.DateTime;

namespace Order.Common
{
    [Serializable]
    public partial class TariffPolicy : BaseObject
    {
        /// <summary>
        /// Only CreationTime is set, so BeginTime stays at its default value until the caller
        /// assigns it, and isValid rejects the policy until then.
        /// </summary>
        public static TariffPolicy CreateNewTariffPolicy()
        {
            return new TariffPolicy { CreationTime = DateTime.Now };
        }

        /// <summary>
        /// A new, unsaved policy with the same platform, terms and price tiers.
        /// </summary>
        public TariffPolicy CreateCopy()
        {
            // No ID is copied, so saving the copy stores a new policy. The Etp reference is
            // assigned as it is, so the copy points to the same platform object.
            var copy = new TariffPolicy { CreationTime = DateTime.Now, BeginTime = this.BeginTime, EndTime = this.EndTime, Etp = this.Etp };
            // Each tier is rebuilt as a new TariffPrice with the fields listed here, so the copy's
            // child list holds its own tier objects rather than the original's.
            foreach (TariffPrice price in this.TariffPrices)
                copy.TariffPrices.Add(new TariffPrice
                {
                    TariffService = price.TariffService,
                    Kladr = price.Kladr,
                    FromMaxPrice = price.FromMaxPrice,
                    ToMaxPrice = price.ToMaxPrice,
                    Value = price.Value,
                    Tariff = price.Tariff
                });
            return copy;
        }

        /// <summary>
        /// Stores the policy. The platform's policy in force until then ends where the new one begins.
        /// </summary>
        public static TariffPolicy EditTariffPolicy(TariffPolicy newTariffPolicy)
        {
            // This lookup runs before anything is saved. It finds the policy in force for the same
            // platform, or for no platform, at the moment the new policy begins.
            var previous = GetTariffPolicyAt(newTariffPolicy.Etp == null ? (int?)null : newTariffPolicy.Etp.ID, newTariffPolicy.BeginTime);
            // The ID test stops an already stored policy from ending itself when it is saved again
            // with an edited BeginTime. The strict less-than leaves a previous policy that began
            // at the very same instant untouched.
            if (previous != null && previous.ID != newTariffPolicy.ID && previous.BeginTime < newTariffPolicy.BeginTime)
            {
                // InForce treats EndTime as exclusive. Example: the previous policy began at 10:00
                // with no end and the new one begins at 12:00; the previous one gets EndTime 12:00
                // and stops matching exactly when the new one starts.
                previous.EndTime = newTariffPolicy.BeginTime;
                previous.Save();
            }
            // The previous policy is saved first, then this one; the same instance is returned.
            newTariffPolicy.Save();
            return newTariffPolicy;
        }

        public static TariffPolicy GetTariffPolicy(int tariffPolicyId)
        {
            // Yields null when no stored policy has this ID.
            return new TariffPolicy().FindObjects(Criterion.Create("ID", tariffPolicyId), AllBaseAttributes).Cast<TariffPolicy>().FirstOrDefault();
        }

        public static TariffPolicy GetCurrentTariffPolicy(Etp etp)
        {
            // A null platform maps to a null ID, which selects policies that have no platform.
            return GetCurrentTariffPolicy(etp == null ? (int?)null : etp.ID);
        }

        /// <summary>
        /// The policy in force now: of the platform, or with no platform when etpId is null.
        /// </summary>
        public static TariffPolicy GetCurrentTariffPolicy(int? etpId)
        {
            return GetTariffPolicyAt(etpId, DateTime.Now);
        }

        /// <summary>
        /// The policy of the platform begun last by the time and not ended at it.
        /// </summary>
        private static TariffPolicy GetTariffPolicyAt(int? etpId, DateTime time)
        {
            // A null etpId matches policies whose Etp is empty, not policies of every platform.
            var criterion = etpId == null ? Criterion.IsNull("Etp") : Criterion.Create("Etp.ID", etpId.Value);
            // The empty path makes InForce test this policy's own BeginTime and EndTime.
            criterion.Add(InForce(string.Empty, time));
            // If several policies pass the filter, the one with the latest BeginTime is returned;
            // null when none pass.
            return new TariffPolicy().FindObjects(criterion, AllBaseAttributes).Cast<TariffPolicy>()
                .OrderByDescending(p => p.BeginTime).FirstOrDefault();
        }

        /// <summary>
        /// The policy at the path has begun by the time and not ended at it.
        /// </summary>
        internal static Criterion InForce(string path, DateTime time)
        {
            // Matches the half-open span from BeginTime up to EndTime, and a null EndTime means
            // open-ended. The path is joined directly to the attribute name, so a non-empty path
            // must end with its separator. Example: span 10:00–12:00 matches at 10:00 but not at
            // 12:00.
            return Criterion.Create(path + "BeginTime", time, CriterionOperator.LessOrEqual)
                   & (Criterion.IsNull(path + "EndTime") | Criterion.Create(path + "EndTime", time, CriterionOperator.Greater));
        }

        public string isValid
        {
            get
            {
                // The default DateTime is taken to mean the start time was never set.
                if (this.BeginTime == default(DateTime))
                    return "Не указано время начала действия тарифной политики.";
                // EndTime is nullable, so when it is null the comparison is false and an
                // open-ended policy passes; an end equal to the start is rejected.
                if (this.EndTime <= this.BeginTime)
                    return "Конец действия тарифной политики не может быть раньше начала.";
                if (this.TariffPrices.Cast<TariffPrice>().Any(p => p.FromCount >= p.ToCount))
                    return "Ошибка границ ценового интервала.";
                // This runs before the loops below, which read DecimalParameters without a null
                // test.
                if (this.TariffPrices.Cast<TariffPrice>().Any(p => p.Tariff.DecimalParameters == null))
                    return "На странице создания тарифной политики необходимо выбрать действующую тарифную политику.";
                if (this.TariffPrices.Cast<TariffPrice>().Any(p => p.Price == 0))
                    return "На странице создания тарифной политики необходимо указать все параметры ценовых ступеней.";


                // Every ordered pair of distinct positions is compared, so each overlapping pair
                // is seen twice and the first one found is reported.
                for (var i = 0; i < this.TariffPrices.Count; i++)
                {
                    var p = (TariffPrice)this.TariffPrices[i];
                    // A tier without block "1" has no parameter; the inner loop skips its pairs.
                    var firstTariffBlock = p.Tariff.DecimalParameters.GetObjects("Тип параметра", "Тариф", "Номер тарифного блока", "1").FirstOrDefault();
                    // tariffParameter is null for a tier without a block "1" parameter and then
                    // only appears in messages.
                    var tariffParameter = firstTariffBlock?.GetObjectValue("Тариф");
                    // A pair is skipped both when it is the same position and when both tiers
                    // carry equal Id values.
                    var priceId = p.Id;

                    
                    for (var j = 0; j < this.TariffPrices.Count; j++)
                        if (i != j)
                        {
                            var pinted = (TariffPrice)this.TariffPrices[j];

                            var notEqualId = pinted.Id != priceId;


                            var firstPtariffBlockObjects = p.Tariff.DecimalParameters.GetObjects("Тип параметра", "Тариф", "Номер тарифного блока", "1");
                            var firstPtariffBlock = firstPtariffBlockObjects.Count < 1 ? null : firstPtariffBlockObjects[0];

                            var firstPintedTariffBlockObjects = pinted.Tariff.DecimalParameters.GetObjects("Тип параметра", "Тариф", "Номер тарифного блока", "1");
                            var firstPintedTariffBlock = firstPintedTariffBlockObjects.Count < 1 ? null : firstPintedTariffBlockObjects[0];

                            if (firstPtariffBlock == null || firstPintedTariffBlock == null)
                            {
                                continue;
                            }
                            
                            // The static object Equals also handles null values and compares boxed
                            // values by value.
                            var sameTariff =  Equals(firstPtariffBlock.GetObjectValue("Тариф"), firstPintedTariffBlock.GetObjectValue("Тариф"));

                            if (notEqualId && sameTariff)
                                if (p.FromCount <= pinted.ToCount && pinted.FromCount <= p.ToCount)
                                    return
                                        String.Format(
                                            "Ошибка границ (от {0} до {1}) ценового интервала со значением тарифа {2}. "
                                            + "Указанный ценовой интервал пересекается с интервалом (от {3} до {4}) с ценой {5} тарифа {6} в данной тарифной политике."
                                            + " Не допускается пересечение ценовых интервалов для одного тарифного параметра.",
                                            p.FromCount, p.ToCount, tariffParameter, pinted.FromCount, pinted.ToCount,
                                            pinted.Price, tariffParameter);
                        }
                }

                // Picks the first tier in the list that starts at 0 and the first that ends at 1 (null
                // when there is none). These serve as reference tiers for the price checks below.
                var first = this.TariffPrices.Where(price => { return (price.FromCount == 0); }, false).FirstOrDefault() as TariffPrice;
                var last = this.TariffPrices.Where(price => { return (price.ToCount == 1); }, false).FirstOrDefault() as TariffPrice;

                // A second pass over all tiers. For each one it first compares it with the other
                // tiers, then with the reference tiers first and last.
                for (var i = 0; i < this.TariffPrices.Count; i++)
                {
                    var p = (TariffPrice)this.TariffPrices[i];
                    var firstTariffBlock = p.Tariff.DecimalParameters.GetObjects("Тип параметра", "Тариф", "Номер тарифного блока", "1").FirstOrDefault();
                    var tariffParameter = firstTariffBlock?.GetObjectValue("Тариф");
                        
                    for (var j = 0; j < this.TariffPrices.Count; j++)
                        if (i != j)
                        {
                            var pinted = (TariffPrice)this.TariffPrices[j];


                            var notEqualId = pinted.Id != p.Id;


                            var firstPtariffBlockObjects = p.Tariff.DecimalParameters.GetObjects("Тип параметра", "Тариф", "Номер тарифного блока", "1");
                            var firstPtariffBlock = firstPtariffBlockObjects.Count < 1 ? null : firstPtariffBlockObjects[0];

                            var firstPintedTariffBlockObjects = pinted.Tariff.DecimalParameters.GetObjects("Тип параметра", "Тариф", "Номер тарифного блока", "1");
                            var firstPintedTariffBlock = firstPintedTariffBlockObjects.Count < 1 ? null : firstPintedTariffBlockObjects[0];

                            if (firstPtariffBlock == null || firstPintedTariffBlock == null)
                            {
                                continue;
                            }
                            
                            var sameTariff =  Equals(firstPtariffBlock.GetObjectValue("Тариф"), firstPintedTariffBlock.GetObjectValue("Тариф"));

                            if (notEqualId && sameTariff)
                                if (p.FromCount == pinted.ToCount)
                                    return String.Format("Ошибка границ ценовых интервалов внутри тарифной политики. " +
                                             "Конец интервала со значением {0} и началом {1} тарифа {2} равен началу интервала со значением {3} и концом {4} тарифа {5}." +
                                             " Тарифная политика должна содержать ценовые интервалы без разрывов." +
                                             " Необходимо добавить новый ценовый интервал между указанными выше.", pinted.FromCount, pinted.ToCount,
                                             tariffParameter, p.FromCount, p.ToCount, tariffParameter);
                        }

                    // This is only checked when some tier starts at 0.
                    if (first != null)
                    {
                        var firstPtariffBlockObjects = p.Tariff.DecimalParameters.GetObjects("Тип параметра", "Тариф", "Номер тарифного блока", "1");
                        var firstPtariffBlock = firstPtariffBlockObjects.Count < 1 ? null : firstPtariffBlockObjects[0];

                        var firstPintedTariffBlockObjects = first.Tariff.DecimalParameters.GetObjects("Тип параметра", "Тариф", "Номер тарифного блока", "1");
                        var firstPintedTariffBlock = firstPintedTariffBlockObjects.Count < 1 ? null : firstPintedTariffBlockObjects[0];

                        if (firstPtariffBlock == null || firstPintedTariffBlock == null)
                        {
                            // This continue belongs to the outer loop. A tier without a block "1"
                            // parameter, or a reference tier without one, therefore also skips the
                            // last check below.
                            continue;
                        }

                        var sameTariff =  Equals(firstPtariffBlock.GetObjectValue("Тариф"), firstPintedTariffBlock.GetObjectValue("Тариф"));
                        var notEqualId = first.Id != p.Id;

                        // An error is returned when the first tier has the same tariff value as p,
                        // is not p itself, has price 0, and p is not a tier ending at 1.
                        if (notEqualId && sameTariff && p.ToCount != 1 && first.Price == 0)
                            return String.Format("Тарифная политика должна содержать установленную цену для каждого параметра согласно тарифу." +
                                "Цена на интервале со значением {0} тарифа {1} не установлена.", tariffParameter, tariffParameter);
                    }

                    // This is only checked when some tier ends at 1.
                    if (last != null)
                    {
                        var firstPtariffBlockObjects = p.Tariff.DecimalParameters.GetObjects("Тип параметра", "Тариф", "Номер тарифного блока", "1");
                        var firstPtariffBlock = firstPtariffBlockObjects.Count < 1 ? null : firstPtariffBlockObjects[0];

                        var firstPintedTariffBlockObjects = last.Tariff.DecimalParameters.GetObjects("Тип параметра", "Тариф", "Номер тарифного блока", "1");
                        var firstPintedTariffBlock = firstPintedTariffBlockObjects.Count < 1 ? null : firstPintedTariffBlockObjects[0];

                        if (firstPtariffBlock == null || firstPintedTariffBlock == null)
                        {
                            // As above, this continue moves to the next tier.
                            continue;
                        }

                        var sameTariff =  Equals(firstPtariffBlock.GetObjectValue("Тариф"), firstPintedTariffBlock.GetObjectValue("Тариф"));
                        var notEqualId = last.Id != p.Id;

                        // This mirrors the first check: p must not start at 0, and the reference
                        // tier ending at 1 must have price 0.
                        if (notEqualId && sameTariff && p.FromCount != 0 && last.Price == 0)
                            return String.Format("Тарифная политика должна содержать установленную цену для каждого параметра согласно тарифу." +
                                "Цена на интервале со значением {0} тарифа {1} не установлена.", Convert.ToDecimal(tariffParameter) - 1, tariffParameter);
                    }
                }

                // Null means every check passed.
                return null;
            }
        }

        /// <summary>
        /// Each property reads and writes a named attribute of the base object, so the strings must
        /// match the stored attribute names.
        /// </summary>
        public int ID
        {
            get { return GetIntValue("ID"); }
            set { SetValue("ID", value); }
        }

        public DateTime CreationTime
        {
            get { return GetDateTimeValue("CreationTime"); }
            set { SetValue("CreationTime", value); }
        }

        public DateTime BeginTime
        {
            get { return GetDateTimeValue("BeginTime"); }
            set { SetValue("BeginTime", value); }
        }

        /// <summary>
        /// Null means the policy has no end; InForce and EditTariffPolicy rely on that.
        /// </summary>
        public DateTime? EndTime
        {
            get { return GetDateTimeNulableValue("EndTime"); }
            set { SetValue("EndTime", value); }
        }

        public Etp Etp
        {
            get { return (Etp)GetObjectValue("Etp"); }
            set { SetValue("Etp", value); }
        }

        /// <summary>
        /// There is no setter; callers such as CreateCopy add tiers to the list returned here.
        /// </summary>
        public ChildList TariffPrices
        {
            get { return (ChildList)GetObjectValue("TariffPrices"); }
        }


        /// <summary>
        /// Passed to FindObjects so that lookups load every base attribute of the policy.
        /// </summary>
        public static PathsCollection AllBaseAttributes
        {
            get { return GetAllBaseAttributes(typeof(TariffPolicy)); }
        }

        /// <summary>
        /// Applies the same bound rule as the inline check in isValid.
        /// </summary>
        private bool IsInvalidRange(TariffPrice p)
        {
            return p.FromCount >= p.ToCount;
        }

        private bool HasNoDecimalParameters(TariffPrice p)
        {
            return p.Tariff.DecimalParameters == null;
        }

        private string GetRangeError(TariffPrice p)
        {
            // Expects the tier to have a block "1" parameter, because firstTariffBlock is
            // dereferenced without a test.
            var firstTariffBlockObjects = p.Tariff.DecimalParameters.GetObjects("Тип параметра", "Тариф", "Номер тарифного блока", "1");
            var firstTariffBlock = firstTariffBlockObjects.Count < 1 ? null : firstTariffBlockObjects[0];

            var tariffN = firstTariffBlock.GetObjectValue("Тариф");

            return String.Format("Ошибка границ ценового интервал (от {0} до {1}) со значением тарифа {2}",
                               p.FromCount, p.ToCount, tariffN);
        }

        private string GetPriceError(TariffPrice p)
        {
            // Reads the tariff value in the same way as GetRangeError and has the same
            // precondition.
            var firstTariffBlockObjects = p.Tariff.DecimalParameters.GetObjects("Тип параметра", "Тариф", "Номер тарифного блока", "1");
            var firstTariffBlock = firstTariffBlockObjects.Count < 1 ? null : firstTariffBlockObjects[0];

            var tariffParameter= firstTariffBlock.GetObjectValue("Тариф");

            return String.Format(
                "На странице создания тарифной политики необходимо для цены " +
                "с началом {0}, концом {1} и значением тарифа {2} указать корректное ценовое значение.",
                p.FromCount, p.ToCount, tariffParameter);
        }
    }
}
