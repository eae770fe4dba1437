/*
 * Keeps one instance per state type, registered under the state's runtime type. Enter exits the
 * current state, looks up the new one by type and enters it with the args, and DoUpdate passes the
 * call on to whichever state is current. WGameMachine registers its loading state in Initialize,
 * so Initialize must run before that state is entered.
 */
using System;
using System.Collections.Generic;

namespace Draco.WFramework
{
    /// <summary>
    /// 状态机：注册状态，按类型进入。
    /// </summary>
    public class WStateMachine
    {
        private Dictionary<Type, WState> _states = new Dictionary<Type, WState>();
        private WState _current;

        public virtual void Initialize()
        {
        }

        public void RegistState(WState state)
        {
            // A second state of the same runtime type replaces the first.
            _states[state.GetType()] = state;
        }

        public void Enter<T>(params object[] args) where T : WState
        {
            Enter(typeof(T), args);
        }

        public void Enter(Type stateType, params object[] args)
        {
            // Entering the type that is already current exits and then re-enters the same
            // instance.
            if (_current != null)
                _current.Exit();
            // An unregistered type throws here, after the old state has already run Exit but is
            // still held as _current.
            _current = _states[stateType];
            _current.Enter(args);
        }

        public virtual void DoUpdate()
        {
            if (_current != null)
                _current.DoUpdate();
        }
    }

    public class WState
    {
        protected WStateMachine machine;

        public WState(WStateMachine machine)
        {
            this.machine = machine;
        }

        public virtual void Enter(params object[] args)
        {
        }

        public virtual void Exit()
        {
        }

        public virtual void DoUpdate()
        {
        }
    }

    public class WGameState : WState
    {
        public WGameState(WGameMachine machine) : base(machine)
        {
        }
    }

    public class WGameMachine : WStateMachine
    {
        public override void Initialize()
        {
            base.Initialize();
            RegistState(new WLoadingState(this));
        }
    }
}
