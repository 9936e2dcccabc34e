using System;
using Order.Common.CustomParameters;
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
        /// Every parameter of the owner the selector names (CustomParameter[]).
        /// </summary>
        public object Execute()
        {
            return CustomParameterHelper.GetCustomParameters(Selector);
        }
    }
}
