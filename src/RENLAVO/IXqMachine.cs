/*
 * Contracts for a state machine whose sub-states are created per enum value and kept in a
 * dictionary keyed by that enum. ChangeState修改状态 switches between them, and each state exposes
 * enter and exit callbacks plus a Func<bool> update. The non-generic base lets machines with
 * different enums be driven through a single OnUpdate状态机更新 call, and it carries a
 * MachineAddRemoveState.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENLAVO {
	public interface IMachine状态机无须状态枚举 {

		MachineAddRemoveState CurrentAddRemoveState { get; set; }
		void OnUpdate状态机更新();
	}

	/// <summary>
	/// 状态枚举不同，区分不同的状态机。
	/// 
	/// 本状态机的作用是主要完成状态之间可以不断变换，但是状态之间的管理分为多种
	/// 状态和状态机会进入和退出各种情况，
	/// 各状态只有一个激活（执行其更新函数）。
	/// </summary>
	public interface IXqMachine状态机<XqStateEnum状态枚举> : IMachine状态机无须状态枚举 where XqStateEnum状态枚举 : struct, IComparable {

		IXqState子状态<XqStateEnum状态枚举> CreateState创建子状态(XqStateEnum状态枚举 aStateEnum);


		Dictionary<XqStateEnum状态枚举, IXqState子状态<XqStateEnum状态枚举>> GetAllStates取所有子状态集合();

		IXqState子状态<XqStateEnum状态枚举> GetCurrentState取当前状态();

		/// <summary>
		/// 根据枚举修改当前状态
		/// </summary>
		/// <param name="aState"></param>
		void ChangeState修改状态(XqStateEnum状态枚举 aState);
	}

	public interface IXqState子状态<XqStateEnum状态枚举> where XqStateEnum状态枚举 : struct, IComparable {

		/// <summary>
		/// 状态的枚举
		/// </summary>
		XqStateEnum状态枚举 StateEnum { get; }
		/// <summary>
		/// 取得当前状态的状态机
		/// </summary>
		IXqMachine状态机<XqStateEnum状态枚举> Machine取状态机 { get; }
		/// <summary>
		/// 进入此状态时的回调
		/// </summary>
		Action<IXqState子状态<XqStateEnum状态枚举>> OnEnter进入状态事件 { get; set; }
		/// <summary>
		/// 退出此状态时的回调
		/// </summary>
		Action<IXqState子状态<XqStateEnum状态枚举>> OnExit退出状态事件 { get; set; }
		/// <summary>
		/// 此状态是否进行更新。一般返回true即可
		/// </summary>
		Func<bool> OnUpdate状态更新函数 { get; set; }

	}
}
