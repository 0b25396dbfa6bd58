/*
 * Lets a MonoBehaviour act as a state machine by forwarding every IDDFsm member to an inner DDFsm.
 * The constructor sets the inner machine's __pRealFsm to this component, so states added through
 * it get the component as their pParentFsm.
 */
using System;
using UnityEngine;

namespace RENLAVO
{
public class DDMonoBehaviourFsm<STATE, MONOFSM>
	: MonoBehaviour
    , IDDFsm<STATE, MONOFSM>
    where STATE : struct, IComparable
    where MONOFSM : MonoBehaviour, IDDFsm<STATE, MONOFSM>
{
    DDFsm<STATE, MONOFSM> mFsm = new DDFsm<STATE, MONOFSM>();
    public DDMonoBehaviourFsm()
    {
        // This must be set before any AddState, because DDFsm.AddState falls back to __pRealFsm
        // when the inner machine is not itself MONOFSM.
        mFsm.__pRealFsm = this as MONOFSM;
    }

    public DDState<STATE, MONOFSM> pCurrentState { get { return mFsm.pCurrentState; } }

    public STATE pKey
    {
        get
        {
            // Unlike DDFsm.pKey, reading the key enters pDefaultKey lazily when no state is
            // current; if that key is not registered, nothing is entered and pCurrentState stays
            // null.
            if (pCurrentState == null)
            {
                SetNextState(pDefaultKey);
            }
            return pCurrentState.pStateKey;
        }
        set
        {
            SetNextState(value);
        }
    }

    public DDState<STATE, MONOFSM> GetState(STATE aState)
    {
        return mFsm.GetState(aState);
    }

    public STATE pDefaultKey
    {
        get { return mFsm.pDefaultKey; }
        set
        {
            mFsm.pDefaultKey = value;
            if (pCurrentState == null)
            {
                SetNextState(value);
            }
        }
    }

    public void SetNextState(STATE aKey, params object[] aData)
    {
        mFsm.SetNextState(aKey, aData);
    }

    public void AddState(DDState<STATE, MONOFSM> aState)
    {
        mFsm.AddState(aState);
    }

    public bool UpdateFsm()
    {
        return mFsm.UpdateFsm();
    }

    public void AddEmptyState(STATE aState)
    {
        this.mFsm.AddEmptyState(aState);
    }

	public MONOFSM __pRealFsm
    {
        get; set;
    }
}
}
