/*
 * Declares GetSkrinUrlAccess, a serializable command that carries a customer id.
 */
using System;
using ORM.Engine;
using SecurityService.Client;
using SecurityService.Client.IntegrationServiceReference;
using SecurityService.Client.SecurityServiceReference;
using ZENTANO.Common.Config;

namespace Order.Common.Commands
{
    public static class IntegrationServiceCommands
    {
        /// <summary>
        /// Execute is implemented explicitly, so it can be called only through an ICommand
        /// reference, not on the class type.
        /// </summary>
        [Serializable]
        public class GetSkrinUrlAccess : ICommand
        {
            /// <summary>
            /// Defaults to 0 until set.
            /// </summary>
            public int CustomerId { get; set; }

            #region Implementation of ICommand

            /// <summary>Выполняет комманду</summary>
            object ICommand.Execute()
            {
                throw new Exception("Not implemented.");
            }
            #endregion
        }
    }
}
