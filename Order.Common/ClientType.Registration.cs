/*
 * Gives the registered and unregistered client kinds as the pregenerated stored objects with IDs
 * 10 and 11.
 */
using System;
using ORM.Engine;

namespace Order.Common
{
    public partial class ClientType
    {
        /// <summary>
        /// These values must equal the IDs of the stored client type rows, since the properties
        /// below look them up by ID alone.
        /// </summary>
        public const byte RegisteredClientId = 10;
        public const byte UnregisteredClientId = 11;

        /// <summary>
        /// Клиент, вошедший под зарегистрированной учётной записью.
        /// </summary>
        public static Order.Common.ClientType RegisteredClient
        {
            get { return GetPregeneratedObject<Order.Common.ClientType>(RegisteredClientId); }
        }

        /// <summary>
        /// Клиент без регистрации.
        /// </summary>
        public static Order.Common.ClientType UnregisteredClient
        {
            get { return GetPregeneratedObject<Order.Common.ClientType>(UnregisteredClientId); }
        }
    }
}
