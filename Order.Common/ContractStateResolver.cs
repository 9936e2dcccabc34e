using System;

namespace Order.Common
{
  /// <summary>
  /// Состояния договора, по которым строятся события календаря: какая строка справочника
  /// ContractState означает каждый шаг заключения договора.
  /// </summary>
  public static class ContractStateResolver
  {
    /// <summary>Проект договора направлен участнику и рассматривается.</summary>
    public static ContractState ProjectConsider { get { return ContractState.Отправлено_участнику_на_подпись; } }

    /// <summary>Договор подписан участником, но ещё не подписан заказчиком.</summary>
    public static ContractState NotSigned { get { return ContractState.Подписан_участником; } }

    /// <summary>Договор заключён.</summary>
    public static ContractState Conclude { get { return ContractState.Контракт_заключен; } }

    /// <summary>Победитель отказался от заключения договора.</summary>
    public static ContractState CancelledByWinner { get { return ContractState.Отказ_поставщика; } }

    /// <summary>Проект договора рассмотрен участником с замечаниями (возвращён).</summary>
    public static ContractState ConsideredWithError { get { return ContractState.Отклонен_участником; } }

    private static readonly States _current = new States();

    /// <summary>
    /// Те же состояния как объект, который можно передать дальше.
    /// </summary>
    public static States Current { get { return _current; } }

    public class States
    {
      public ContractState ProjectConsider { get { return ContractStateResolver.ProjectConsider; } }
      public ContractState NotSigned { get { return ContractStateResolver.NotSigned; } }
      public ContractState Conclude { get { return ContractStateResolver.Conclude; } }
      public ContractState CancelledByWinner { get { return ContractStateResolver.CancelledByWinner; } }
      public ContractState ConsideredWithError { get { return ContractStateResolver.ConsideredWithError; } }
    }
  }
}
