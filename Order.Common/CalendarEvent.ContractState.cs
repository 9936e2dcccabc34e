using System;

namespace Order.Common
{
  public partial class CalendarEvent
  {
    /// <summary>
    /// Текущее состояние договора процедуры, как оно сохранено у договора.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static ContractState GetContractState(Reduction reduction, Contract contract)
    {
      if (contract == null)
        return null;
      return contract.ReductionContractState;
    }
  }
}
