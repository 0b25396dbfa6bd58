/*
 * An FSM that serves as a state's inner machine; pStateFsm holds that owning state, which the
 * DDStateFsm constructor assigns.
 */
using System;
using UnityEngine;

namespace RENLAVO
{
public class DDChildFsm<STATEFSM, CSTATE, CFSM> :
    DDFsm<CSTATE, CFSM>
    where STATEFSM : class, IDDFsm<CSTATE, CFSM>
    where CSTATE : struct, IComparable
    where CFSM : DDChildFsm<STATEFSM, CSTATE, CFSM>
{
    STATEFSM mStateFsm;
    public STATEFSM pStateFsm
    {
        get { return mStateFsm; }
        set { mStateFsm = value; }
    }
}
}
