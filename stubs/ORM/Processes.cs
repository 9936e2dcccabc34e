// Stands in for the platform's ORM: the business-process objects it keeps (a process and the history of its
// steps), read through the process's context, and raw SQL reads (DB.SQL) evaluated in the simple forms.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ORM.Engine
{
    /// <summary>A business process; its step history is read through its context.</summary>
    [Serializable]
    public class Process : BaseObject
    {
        public int ID { get; set; }
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public List<ProcessExecutionHistory> ProcessExecutionHistories { get; set; } = new List<ProcessExecutionHistory>();
        public ProcessContext Context => new ProcessContext(this);
    }

    /// <summary>One passed step of a process.</summary>
    [Serializable]
    public class ProcessExecutionHistory : BaseObject
    {
        public int ID { get; set; }

        /// <summary>The process the step belongs to (its ID).</summary>
        public int ProcessExecutionID { get; set; }
        public int StepOrder { get; set; }
        public DateTime PassageDate { get; set; }
        public DateTime PassageDateEnd { get; set; }
    }

    /// <summary>Sorting by members: direction 1 ascending, anything else descending.</summary>
    public class MemberOrder
    {
        public MemberOrder(string member, int direction) { Member = member; Direction = direction; }
        public string Member { get; }
        public int Direction { get; }
    }

    public class OrderCollection : List<MemberOrder>
    {
        public OrderCollection(params MemberOrder[] orders) { AddRange(orders); }
    }

    public class ProcessContext
    {
        private readonly Process _process;
        public ProcessContext(Process process) { _process = process; }

        /// <summary>The stored steps that pass the filter, sorted, from the start index (count 0: all of them).</summary>
        public List<ProcessExecutionHistory> GetProcessExecutionHistories(PathsCollection paths, Filter filter, int start, int count,
            OrderCollection order, object state, bool includeClosed)
        {
            IEnumerable<ProcessExecutionHistory> found = ObjectStore.All(typeof(ProcessExecutionHistory)).Cast<ProcessExecutionHistory>()
                .Where(h => filter == null || filter.Match(h));
            var comparer = Comparer<object>.Create((a, b) => Criterion.Compare(a, b) ?? (a == null ? (b == null ? 0 : -1) : 1));
            IOrderedEnumerable<ProcessExecutionHistory> sorted = null;
            foreach (var o in order ?? new OrderCollection())
            {
                var member = o.Member;
                Func<ProcessExecutionHistory, object> by = h => PathReader.Read(h, member);
                sorted = sorted == null ? (o.Direction == 1 ? found.OrderBy(by, comparer) : found.OrderByDescending(by, comparer))
                    : (o.Direction == 1 ? sorted.ThenBy(by, comparer) : sorted.ThenByDescending(by, comparer));
            }
            found = (sorted ?? found).Skip(start);
            return (count > 0 ? found.Take(count) : found).ToList();
        }
    }

    /// <summary>Raw SQL reads over the store (SELECT * FROM [Entity] WHERE simple condition).</summary>
    public static class DB
    {
        public static List<BaseObject> SQL<T>(string sql, object[] args) where T : BaseObject =>
            SqlText.Select(sql, args.Select((a, i) => new { a, i }).ToDictionary(p => "@p" + p.i, p => p.a)).Where(o => o is T).ToList();
    }
}
