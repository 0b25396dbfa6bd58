/*
 * A generic state machine keyed by a struct enum. The machine owns a dictionary of states, and
 * each state carries enter, exit and update callbacks. CreateState makes a state and registers it
 * under its enum value. ChangeState looks up the target, runs the old state's exit callback with
 * the new state, runs the new state's enter callback with the old state (each only if it is set),
 * and only then swaps the current state. OnUpdate runs the current state's update callback each
 * time it is called.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using DDUI;
using UnityEngine;
using RENLAVO;

namespace RENLAVO
{
    internal class XqMachineImpl<XqStateEnum状态枚举> : IXqMachine状态机<XqStateEnum状态枚举>
        where XqStateEnum状态枚举 : struct, IComparable
    {
        private Dictionary<XqStateEnum状态枚举, IXqState子状态<XqStateEnum状态枚举>> mDictionary状态集合
         = new Dictionary<XqStateEnum状态枚举, IXqState子状态<XqStateEnum状态枚举>>();

        private IXqState子状态<XqStateEnum状态枚举> mCurrentState当前状态;

        private bool mIsChanging;
        public XqMachineImpl()
        {

            

        }

        #region IXqState子状态<XqStateEnum> 成员

        public void ChangeState修改状态(XqStateEnum状态枚举 aState)
        {
            mIsChanging = true;
            // The target must have been created first. For an unknown value the dictionary indexer
            // throws KeyNotFoundException before any callback runs, and the current state stays
            // unchanged.
            var tmpState = mDictionary状态集合[aState];
            if (mCurrentState当前状态 != null)
            {
                mCurrentState当前状态.OnExit退出状态事件?.Invoke(tmpState);
            }
            // On the first change there is no current state, so the enter callback receives null
            // as the previous state.
            tmpState.OnEnter进入状态事件?.Invoke(mCurrentState当前状态);


            mCurrentState当前状态 = tmpState;
            mIsChanging = false;
            
        }


        #region 成员

        



        public IXqState子状态<XqStateEnum状态枚举> CreateState创建子状态(XqStateEnum状态枚举 aStateEnum)
        {
            var tmpState = new XqStateImpl<XqStateEnum状态枚举>(this, aStateEnum);
            // Creating the same enum value twice replaces the earlier state object. The machine
            // keeps only the newest one.
            mDictionary状态集合[aStateEnum] = tmpState;
            return tmpState;
        }

        public Dictionary<XqStateEnum状态枚举, IXqState子状态<XqStateEnum状态枚举>> GetAllStates取所有子状态集合()
        {
            // The caller gets the machine's own dictionary, so any edits to it change the machine.
            return mDictionary状态集合;
        }

        public IXqState子状态<XqStateEnum状态枚举> GetCurrentState取当前状态()
        {
            return mCurrentState当前状态;
        }

        #endregion
        #endregion



        public MachineAddRemoveState CurrentAddRemoveState
        {
            get;
            set;
        }

        public void OnUpdate状态机更新()
        {
            if (mCurrentState当前状态 == null)
            {
                return;
            }
            if (mCurrentState当前状态.OnUpdate状态更新函数 == null)
                return;
            // The bool this callback returns is ignored here.
            mCurrentState当前状态.OnUpdate状态更新函数();


        }
        
    }

    public class XqStateImpl<XqStateEnum状态枚举> : IXqState子状态<XqStateEnum状态枚举>
        where XqStateEnum状态枚举 : struct, IComparable
    {
        private XqMachineImpl<XqStateEnum状态枚举> mParent;

        private XqStateEnum状态枚举 mStateEnum状态枚举;

        internal XqStateImpl(XqMachineImpl<XqStateEnum状态枚举> aMachine, XqStateEnum状态枚举 aState)
        {
            mParent = aMachine;
            mStateEnum状态枚举 = aState;
        }

        public XqStateEnum状态枚举 StateEnum
        {
            get { return mStateEnum状态枚举; }
        }

        public IXqMachine状态机<XqStateEnum状态枚举> Machine取状态机
        {
            get { return mParent; }
        }

        public Action<IXqState子状态<XqStateEnum状态枚举>> OnEnter进入状态事件
        {
            get;
            set;
        }

        public Action<IXqState子状态<XqStateEnum状态枚举>> OnExit退出状态事件
        {
            get;
            set;
        }

        public Func<bool> OnUpdate状态更新函数
        {
            get;
            set;
        }
    }
}
