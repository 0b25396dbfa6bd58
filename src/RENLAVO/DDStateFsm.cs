/*
 * A state of a parent machine that contains its own child machine and forwards every child-FSM
 * member to the CFSM it is given. When the parent updates this state, the state updates the child,
 * so the parent sees the state as finished exactly when the child's UpdateFsm returns true. The
 * constructor links the child back to this state through pStateFsm.
 */
using System;

namespace RENLAVO
{
public class DDStateFsm<PSTATE, PFSM, STATEFSM, CSTATE, CFSM> : DDState<PSTATE, PFSM>, IDDFsm<CSTATE, CFSM>
    where PSTATE : struct, IComparable
    where PFSM : class, IDDFsm<PSTATE, PFSM>
    where STATEFSM : DDStateFsm<PSTATE, PFSM, STATEFSM, CSTATE, CFSM>
    where CSTATE : struct, IComparable
    where CFSM : DDChildFsm<STATEFSM, CSTATE, CFSM>
{
    CFSM mChildFsm;

    public DDStateFsm(PSTATE aState, CFSM aChildFsm) : base(aState)
    {
        mChildFsm = aChildFsm;
        // If the concrete type is not STATEFSM, the cast yields null and the child gets no
        // back-reference.
        mChildFsm.pStateFsm = this as STATEFSM;
    }

    public CFSM __pRealFsm { get; set; }
    public CSTATE pKey
    {
        get
        {
            // Throws if the child machine has not entered any state yet.
            return pCurrentState.pStateKey;
        }
        set
        {
            SetNextState(value);
        }
    }

    public DDState<PSTATE, PFSM> AsState()
    {
        return this;
    }
    public IDDFsm<CSTATE, CFSM> AsFsm()
    {
        return this;
    }

    /// <summary>
    /// Returning false makes the parent's SetNextState call UpdateState straight after entry, so
    /// the child machine ticks once during the switch; the child's own current state is left as it
    /// was.
    /// </summary>
    public override bool EnterState(DDState<PSTATE, PFSM> previous, params object[] data)
    {
        return false;
    }

    public override void ExitState(DDState<PSTATE, PFSM> next)
    {
    }

    public override bool UpdateState()
    {
        return UpdateFsm();
    }

    public bool UpdateFsm()
    {
        return mChildFsm.UpdateFsm();
    }

    public DDState<CSTATE, CFSM> pCurrentState
    {
        get
        {
            return mChildFsm.pCurrentState;
        }
    }

    public DDState<CSTATE, CFSM> GetState(CSTATE state)
    {
        return mChildFsm.GetState(state);
    }

    public virtual CSTATE pDefaultKey
    {
        get
        {
            return mChildFsm.pDefaultKey;
        }
        set
        {
            mChildFsm.pDefaultKey = value;
            if (mChildFsm.pCurrentState == null)
            {
                mChildFsm.SetNextState(value);
            }
        }
    }

    public virtual void SetNextState(CSTATE aKey, params object[] aData)
    {
        mChildFsm.SetNextState(aKey, aData);
    }

    public virtual void AddState(DDState<CSTATE, CFSM> aState)
    {
        mChildFsm.AddState(aState);
    }

    public virtual void AddEmptyState(CSTATE aState)
    {
        mChildFsm.AddEmptyState(aState);
    }
}
}
