/*
 * Ties state machines to Unity objects and runs the registered machines every frame. XqMachineMono
 * creates a machine in Awake and queues it for removal in OnDestroy. XqMachineManager lazily
 * builds three sets and hooks its update onto DDDelay's every-frame call. Additions and removals
 * are queued and applied at the start of the next pass, removals first and then additions. After
 * that, every machine whose state is Normal gets OnUpdate. Queuing keeps the main set from
 * changing while it is enumerated.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using DDUI;
using UnityEngine;
using RENLAVO;

namespace RENLAVO
{
    public class XqMachineMono<XqStateEnum状态枚举> : MonoBehaviour
        where XqStateEnum状态枚举 : struct, IComparable
    {
        private IXqMachine状态机<XqStateEnum状态枚举> mMachine;
        void Awake()
        {
            mMachine = RENLAVO.XqMachineManager.CreateMachine创建状态机<XqStateEnum状态枚举>();



        }
        void OnDestroy()
        {
            RENLAVO.XqMachineManager.DestroyMachine销毁状态机(mMachine);
        }
        
    }

    public class XqMachineManager
    {
        /// <summary>
        /// Null here marks the manager as not yet initialized. Init tests it before building the
        /// sets.
        /// </summary>
        private static HashSet<IMachine状态机无须状态枚举> sMachines = null;

        private static HashSet<IMachine状态机无须状态枚举> sMachinesToRemove;

        private static HashSet<IMachine状态机无须状态枚举> sMachinesToAdd;

        private static System.Action lu;

        //是不是在 gamemanager 更新的时候，添加和销毁
        //添加一个状态机管理类，-> -> -> 通知 gameManager 去更新
        private static void Init()
        {
            if (sMachines == null)
            {
                sMachines = new HashSet<IMachine状态机无须状态枚举>();

                sMachinesToRemove = new HashSet<IMachine状态机无须状态枚举>();
                sMachinesToAdd = new HashSet<IMachine状态机无须状态枚举>();
                // The null guard keeps this registration to a single call, so the manager's update
                // runs once per frame rather than once for each Init call.
                DDDelay.DelayCallEveryFrame(OnUpdateMachineManager);
            }
        }



        
        
        public static XqMachineMono<XqStateEnum状态枚举> CreateMachineMono创建状态机组件<XqStateEnum状态枚举>(GameObject obj)
            where XqStateEnum状态枚举:struct ,IComparable
        {
            return obj.AddComponent<XqMachineMono<XqStateEnum状态枚举>>();
        }


        public static IXqMachine状态机<XqStateEnum状态枚举> CreateMachine创建状态机<XqStateEnum状态枚举>()
            where XqStateEnum状态枚举:struct ,IComparable
        {
            var tmpMachine = new XqMachineImpl<XqStateEnum状态枚举>();
            AddMachine(tmpMachine);
            return tmpMachine;
        }




        static void AddMachine(IMachine状态机无须状态枚举 machine)
        {
            Init();
            machine.CurrentAddRemoveState = MachineAddRemoveState.Added;
            sMachinesToAdd.Add(machine);
        }
        
        public static void DestroyMachine销毁状态机(IMachine状态机无须状态枚举 machine)
        { 
            Init();
            // Flagging the machine Removed takes effect at once. Even while it is still in
            // sMachines, it fails the Normal check and stops updating before the queued removal is
            // applied.
            machine.CurrentAddRemoveState = MachineAddRemoveState.Removed;
            sMachinesToRemove.Add(machine);
        }
        






        #region 每帧调用的
        

        //状态机 销毁或添加 1.检查 是不是在移除，如果 是的话，移除 第二部直接忽略

        //然后发现状态机，大家注意 ，要处理它要先变成正常状态，比如它刚添加进来，状态是 正在添加，就不会让它更新，如果正常 才更新 │ 比如 移除 的时候就跳过 变为移除状态 每次循环检查 比如 是不是移除状态，如果是移除状态不更新

        //再将 添加的状态 加入到 状态机 管理的列表中 ，不能让它现在 就添加 │ 添加 ，正常才更新 ，所以先更新 列表中的所有类 ，再添加 ，再移除 因为不知不知道什么时候能 更新列表 │
        private static void OnUpdateMachineManager()
        {
            // Removals are applied before additions. A machine queued in both sets in the same
            // frame is therefore removed, added back, and set to Normal.
            foreach (var machine in sMachinesToRemove)
            {
                sMachines.Remove(machine);
                

            }
            sMachinesToRemove.Clear();

            foreach (var machine in sMachinesToAdd)
            {
                sMachines.Add(machine);

                machine.CurrentAddRemoveState = MachineAddRemoveState.Normal;

            }
            sMachinesToAdd.Clear();

            //还是更新
            foreach (var machine in sMachines)
            {
                // Machines flagged Added or Removed are skipped, so only settled machines update.
                if (machine.CurrentAddRemoveState == MachineAddRemoveState.Normal)
                {
                    machine.OnUpdate状态机更新();
                }
                
                

            }
        }
        #endregion
    }
}
