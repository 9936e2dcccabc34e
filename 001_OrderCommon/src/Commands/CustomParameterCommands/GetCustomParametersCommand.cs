using System;
using Order.Common.DTO;
using ORM.Engine;
using Rts.RestApiService.Models.SearchFilter;

namespace Order.Common.Commands.CustomParameterCommands
{
    [Serializable]
    public class GetCustomParametersCommand : ICommand
    {
        public CustomParametersSelector Selector { get; set; }
       
        /// <summary>
        /// Execute never uses Selector and always returns null, so callers get no parameters back
        /// from this command.
        /// </summary>
        public object Execute()
        {
            return null;
        }
    }
}
