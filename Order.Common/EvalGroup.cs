using System;
using System.Collections.Generic;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Комиссия лота: председатель, члены комиссии (эксперты) и члены без права голоса.
    /// </summary>
    [Serializable]
    public class EvalGroup : BaseObject
    {
        public int ID { get; set; }

        /// <summary>ФИО председателя комиссии.</summary>
        public string ChairMan { get; set; }

        /// <summary>ФИО членов комиссии.</summary>
        public List<string> Expertises { get; set; } = new List<string>();

        /// <summary>Члены комиссии без права голоса.</summary>
        public MemberList NonVotingMemberList { get; set; } = new MemberList();
    }

    /// <summary>
    /// Список ФИО членов комиссии.
    /// </summary>
    [Serializable]
    public class MemberList : List<string>
    {
        /// <summary>ФИО через запятую; shortNames - в виде "Фамилия И.О.".</summary>
        public string ToString(bool shortNames)
        {
            var names = new List<string>();
            foreach (var name in this)
                names.Add(shortNames ? Co.ToShortName(name) : name);
            return string.Join(",", names);
        }

        public override string ToString()
        {
            return ToString(false);
        }
    }

    /// <summary>
    /// Значение по умолчанию для пустых строк.
    /// </summary>
    public static class StringDefaultExtensions
    {
        /// <summary>Строка, а для null или пустой - значение по умолчанию.</summary>
        public static string SetDefault(this string value, string defaultValue)
        {
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }
    }
}
