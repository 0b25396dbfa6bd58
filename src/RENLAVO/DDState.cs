/*
 * A base state with a fixed key, its owning FSM, and frame and time counters reset on each entry;
 * by default Enter and Update return true, meaning finished at once, and Exit does nothing.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace RENLAVO
{
public class DDState<STATE, FSM>
    where STATE : struct, IComparable
    where FSM : class, IDDFsm<STATE, FSM>
{
    public int pStateFrameCount;
    public float pStateTime;

    public readonly STATE pStateKey;

    public FSM pParentFsm;

    public DDState(STATE aKey)
    {
        pStateKey = aKey;
    }

    public virtual bool EnterState(DDState<STATE, FSM> aPrevious, params object[] aData)
    {
        return true;
    }

    public virtual bool UpdateState()
    {
        return true;
    }

    public virtual void ExitState(DDState<STATE, FSM> aNext)
    { }
}
}
