/*
 * Contract for a state machine keyed by a value type STATE, where FSM is the concrete machine type
 * itself so DDState can reach it through __pRealFsm. States are added directly or stubbed with
 * AddEmptyState, SetNextState takes a key plus arbitrary data, and UpdateFsm returns a bool.
 */
using System;

namespace RENLAVO {

	/// <summary>
	/// 界面
	/// </summary>
	public interface IDDFsm<STATE, FSM> where STATE : struct, IComparable where FSM : class, IDDFsm<STATE, FSM> {

		DDState<STATE, FSM> pCurrentState { get; }

		STATE pKey { get; set; }

		DDState<STATE, FSM> GetState(STATE aState);

		STATE pDefaultKey { get; set; }

		//因为状态设置是个巨麻烦的事情，所以设立此接口
		void SetNextState(STATE aKey, params object[] aData);

		void AddState(DDState<STATE, FSM> aState);

		bool UpdateFsm();


		/// <summary>
		/// 添加一个空状态(空状态机);仅仅起到保证每个添加的状态都存在与状态机内部状态其中的作用
		/// </summary>
		/// <param name="aState"></param>
		void AddEmptyState(STATE aState);

		FSM __pRealFsm { get; set; }
	}

}
