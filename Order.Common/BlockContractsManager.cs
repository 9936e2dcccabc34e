using System;
using System.Collections;
using System.Linq;
using ORM.Engine;

namespace Order.Common
{
  /// <summary>
  /// Сроки подписания договоров процедуры.
  /// </summary>
  public static class BlockContractsManager
  {
    /// <summary>
    /// Просрочен ли первый шаг подписания файлов договора: срок протокола процедуры истёк, а договор
    /// процедуры всё ещё направлен участнику на подпись.
    /// </summary>
    public static bool IsFirstStepContractFileSignOverdue(Reduction reduction)
    {
      if (reduction == null || reduction.ProtocolExpirationDate == null || reduction.ProtocolExpirationDate.Value.Date >= DateTime.Now.Date)
        return false;

      return BaseObject.SearchByAttributes<Contract>(new Hashtable { { "Reduction", reduction }, { "ContractState", ContractStateResolver.ProjectConsider } })
        .Any();
    }
  }
}
