/*
 * Runs one active state at a time. BaseState components are registered by StateId in a single
 * lazily created StateManager. ChangeState switches between them, calling OnLeave on the old state
 * before OnEnter on the new one, and records the previous state as the new state's ParentState.
 */
using System.Collections.Generic;
using UnityEngine;

namespace EvtaLin.DouNiu
{
    /// <summary>
    /// 状态基类
    /// </summary>
    public abstract class BaseState : MonoBehaviour
    {
        /// <summary>
        /// Set only by the int constructor; states built with the parameterless one have id 0.
        /// </summary>
        public int StateId { get; private set; }
        //父状态，有时直接回到上一状态
        public BaseState ParentState { get; set; }

        public BaseState()
        { 
        }

        public BaseState(int state_ID)
        {
            this.StateId = state_ID;           
        }

        public abstract void OnEnter();

        public abstract void OnLeave();
    }

    /// <summary>
    /// 状态管理类
    /// </summary>
    public class StateManager
    {
        //状态管理器对象
        static StateManager m_Instance;

        //状态管理--方便按照一定顺序一次一次的挂载
        private Dictionary<int, BaseState> StateMap = new Dictionary<int, BaseState>();

        //当前状态
        public BaseState CurrentState { get; private set; }
       
        /// <summary>
        /// 单例对象
        /// </summary>
        public static StateManager Get()
        {
            if (m_Instance == null)
            {
                m_Instance = new StateManager();                
            }
            
            return m_Instance;
        }
        /// <summary>
        /// 添加状态
        /// </summary>
        public void AddState(BaseState State)
        {
            if (!StateMap.ContainsKey(State.StateId))
            {
                StateMap.Add(State.StateId, State);
            }
        }
        /// <summary>
        /// 移除状态
        /// </summary>
        public void RemoveState(BaseState State)
        {            
            if (StateMap.ContainsKey(State.StateId))
            {
                StateMap.Remove(State.StateId);
            }

        }
        /// <summary>
        /// 改变状态
        /// </summary>
        /// <param name="newStateID">新状态ID</param>
        public void ChangeState(int newStateID)
        {            
            if (CurrentState != null && newStateID == CurrentState.StateId)
            {
                return;
            }
            if (!StateMap.ContainsKey(newStateID))
            {
                return;
            }
           
            if (CurrentState != null)
            {
                StateMap[newStateID].ParentState = CurrentState; 
                //这个方法准备离开上一个状态
                CurrentState.OnLeave();
            }
            //进入下一个状态
            CurrentState = StateMap[newStateID];
            //这个方法准备进入这个状态
            CurrentState.OnEnter();
        }
    }
}
