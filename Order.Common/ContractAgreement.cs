using System;

namespace Order.Common
{
    /// <summary>
    /// Personal-data consent record; its files sit in two child lists, Files and HiddenFiles.
    /// </summary>
    [global::System.Serializable]
    public class ContractAgreement : global::ORM.Engine.BaseObject
	{
        /// <summary>
        /// The files are edited or deleted until the consent is confirmed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CanEditOrDeleteFiles()
        {
            return !IsContractAgreed;
        }

        /// <summary>
        /// Files are added to a consent not yet confirmed, for a contract still being concluded (not concluded,
        /// terminated, cancelled or refused).
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CanAddFiles(Contract contract)
        {
            var state = contract == null ? null : contract.ContractState;
            return CanEditOrDeleteFiles() && contract != null && (state == null || !(state.ID == ContractState.ConcludedId || state.ID == ContractState.TerminatedId
                || state.ID == ContractState.AnnulledId || state.IsCancel || state.ID == ContractState.Участник_признан_уклонившимся_от_подписания.ID));
        }

		/// <summary>
		/// Hides the base AllBaseAttributes with new, so the result depends on the static type used
		/// in the call.
		/// </summary>
		public new static global::ORM.Engine.PathsCollection AllBaseAttributes { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return default(global::ORM.Engine.PathsCollection); } }

		/// <summary>
		/// PK
		/// </summary>
		public int ID
        {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return Get<int>("ID"); }
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { Set("ID", value); }
		}

        /// <summary>
        /// Согласие субъекта персональных данных
        /// </summary>
		public bool IsContractAgreed
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return Get<bool>("IsContractAgreed"); }
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { Set("IsContractAgreed", value); }
		}

        /// <summary>
        /// Добавленные файлы согласий
        /// </summary>
		public global::ORM.Engine.ChildList Files { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return GetChildList("Files"); } }
        /// <summary>
        /// Добавленные файлы проверенных согласий
        /// </summary>
		public global::ORM.Engine.ChildList HiddenFiles { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return GetChildList("HiddenFiles"); } }
	}
}
