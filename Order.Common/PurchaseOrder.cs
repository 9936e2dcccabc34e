using System;
using System.Collections.Generic;
using ORM.Engine;

namespace Order.Common
{
    /// <summary>
    /// Заказ: the order of a complaint execution, with its purchase, participants, petitions, protocols and
    /// the served project documentation.
    /// </summary>
    [Serializable]
    public class PurchaseOrder : BaseObject
    {
        public int ID { get; set; }

        /// <summary>Закупка.</summary>
        public Purchase Purchase { get; set; }

        /// <summary>Участники заказа.</summary>
        public List<OrderParticipant> Participants { get; } = new List<OrderParticipant>();

        /// <summary>Ходатайства по заказу.</summary>
        public List<Petition> Petitions { get; } = new List<Petition>();

        /// <summary>Протоколы заказа.</summary>
        public List<OrderProtocol> Protocols { get; } = new List<OrderProtocol>();

        /// <summary>Проектная документация, по которой выдано предписание (null when there is none).</summary>
        public ProjectservedDoc ProjectservedDoc { get; set; }
    }

    /// <summary>Участник заказа.</summary>
    [Serializable]
    public class OrderParticipant : BaseObject
    {
        /// <summary>Состояние участия.</summary>
        public ParticipationState ParticipationState { get; set; }

        /// <summary>Срок согласия (null: without end).</summary>
        public DateTime? ReviseFinishDate { get; set; }
    }

    /// <summary>Состояние участия: its class (7 - получивший согласие, 3 и 26 - кандидаты на согласие).</summary>
    [Serializable]
    public class ParticipationState : BaseObject
    {
        public int ClassID { get; set; }
    }

    /// <summary>Ходатайство.</summary>
    [Serializable]
    public class Petition : BaseObject
    {
        public int ClassID { get; set; }
    }

    /// <summary>Протокол заказа.</summary>
    [Serializable]
    public class OrderProtocol : BaseObject
    {
        public int ClassID { get; set; }
        public DateTime? CreationDate { get; set; }
    }

    /// <summary>Проектная документация заказа с её ходатайствами.</summary>
    [Serializable]
    public class ProjectservedDoc : BaseObject
    {
        public List<ProjectPetition> ProjectPetitions { get; } = new List<ProjectPetition>();
    }

    /// <summary>Ходатайство по проектной документации.</summary>
    [Serializable]
    public class ProjectPetition : BaseObject
    {
        public Petition Petition { get; set; }
    }
}
