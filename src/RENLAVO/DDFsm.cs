/*
 * Keeps a table of states by key and switches between them. Each switch calls ExitState on the old
 * state, then EnterState on the new one and, unless entry reports it finished, one UpdateState in
 * the same call. The current state is the newest entry of a history queue capped at 20, so there
 * is none before the first switch. Once a switch reports its state finished, UpdateFsm returns
 * true without touching the state; otherwise each call advances the state's counters and returns
 * its UpdateState result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RENLAVO
{
public class DDFsm<STATE, FSM> : IDDFsm<STATE, FSM>
    where STATE : struct, IComparable
    where FSM : class, IDDFsm<STATE, FSM>
{
	/// <summary>
	/// History of entered states, oldest first; the last element is the current state.
	/// </summary>
	Queue<DDState<STATE, FSM>> mStateQueue状态执行队列 = new Queue<DDState<STATE, FSM>>();

    private readonly Dictionary<STATE, DDState<STATE, FSM>> mStates = new Dictionary<STATE, DDState<STATE, FSM>>();
    bool mIsCurrentStateFinished;

	public bool pNeedDebug { get; set; }

	public void IsDebugBreak()
	{
		if (pNeedDebug)
		{
			bool a = pNeedDebug;
		}
	}

	/// <summary>
	/// LastOrDefault walks the queue (at most 20 items) and yields null before any state has been
	/// entered.
	/// </summary>
	public virtual DDState<STATE, FSM> pCurrentState { get { return mStateQueue状态执行队列.LastOrDefault(); } }

    public STATE pKey
    {
        get
        {
            // Throws a NullReferenceException if no state has been entered yet.
            return pCurrentState.pStateKey;
        }
        set
        {
            SetNextState(value);
        }
    }
    
    public virtual DDState<STATE, FSM> GetState(STATE aState)
    {
        if (mStates.ContainsKey(aState))
        {
            return mStates[aState];
        }

        return null;
    }

    private STATE mDefaultKey = new STATE();
    public virtual STATE pDefaultKey
    {
        get { return mDefaultKey; }
        set
        {
            mDefaultKey = value;

            // Only starts the machine when nothing is current; later assignments just record the
            // key.
            if (pCurrentState == null)
            {
                SetNextState(value);
            }
        }
    }

    private int mStateSwitchCount状态变更计数 = 0;

    public virtual void SetNextState(STATE aKey, params object[] aData)
    {
        // Unknown keys are ignored: no exit, no enqueue, no counter change.
        if (mStates.ContainsKey(aKey))
        {
            mStateSwitchCount状态变更计数 += 1;
            // Lets this call notice a nested switch made inside EnterState or UpdateState, so the
            // nested call's finished flag is not overwritten with this stale result.
            int localStateSwitchCount = mStateSwitchCount状态变更计数;

            mIsCurrentStateFinished = false;
            DDState<STATE, FSM> next = mStates[aKey];
            DDState<STATE, FSM> current = pCurrentState;
            
            // The new state is enqueued before ExitState runs, so pCurrentState already returns
            // next during the old state's exit.
            if (mStateQueue状态执行队列.Count >= 20)
            {
                mStateQueue状态执行队列.Dequeue();
            }
            mStateQueue状态执行队列.Enqueue(next);

            if (current != null)
            {
                current.ExitState(next);
            }
			if (pNeedDebug)
			{
			}

            // Counters restart on every entry, including re-entry into the same state.
            next.pStateFrameCount = 0;
            next.pStateTime = 0f;
            bool isFinished = next.EnterState(current, aData);
            if (localStateSwitchCount == mStateSwitchCount状态变更计数)
            {
                mIsCurrentStateFinished = isFinished;
            }
            if (isFinished)
            {
                return;
            }
            isFinished = next.UpdateState();
            if (localStateSwitchCount == mStateSwitchCount状态变更计数)
            {
                mIsCurrentStateFinished = isFinished;
            }
        }
    }

    public virtual void AddState(DDState<STATE, FSM> aState)
    {
        // When wrapped, for example by DDMonoBehaviourFsm, this is not FSM, so states are parented
        // to __pRealFsm; a state with an existing key replaces the earlier one.
        if (this is FSM)
        {
            aState.pParentFsm = this as FSM;
        }
        else
        {
            aState.pParentFsm = this.__pRealFsm;
        }
        mStates[aState.pStateKey] = aState;
    }

    public virtual bool UpdateFsm()
    {
        // Only SetNextState sets this flag, so a finished state stays finished until the next
        // switch.
        if (mIsCurrentStateFinished)
        {
            return true;
        }
        DDState<STATE, FSM> current = pCurrentState;

        if (current != null)
        {
            current.pStateFrameCount += 1;
            current.pStateTime += Time.smoothDeltaTime;
            return current.UpdateState();
        }
        return false;
    }

    public virtual void AddEmptyState(STATE aState)
    {
        this.AddState(new DDState<STATE, FSM>(aState));
    }

	public FSM __pRealFsm
    {
        get; set;
    }
}
}
