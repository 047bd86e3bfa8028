namespace NORDEMEX.SDK.Mobile.Shared.Helpers.StateMachine
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Collections.Generic;

    public class PassiveStateMachine<ProcessState, C> 
		where ProcessState : struct, IComparable, IFormattable 
		where C : struct, IComparable, IFormattable
	{
		/// <summary>
		/// Construct basic generic process.
		/// </summary>
		/// <remarks>
		/// Continuation function after transition is asynchronous
		/// </remarks>
		public PassiveStateMachine(ProcessState initialState)
		{
			Transitions = new Dictionary<IStateTransition<ProcessState,C>, Func<Task>>();
			CurrentState = initialState;
		}

		public Dictionary<IStateTransition<ProcessState, C>, Func<Task>> Transitions { get; protected set; }
		
		public ProcessState CurrentState { get; private set; }

		/// <summary>
		/// Begin constructing transition for process
		/// </summary>
		public IStateTransition<ProcessState, C> In(ProcessState s)
		{
			return new StateTransition(this, s);
		}

		/// <summary>
		/// Apply command on state machine.
		/// </summary>
		/// <remarks>
		/// Will attempt to execute asynchronous function after transition, if one is produced. Otherwise, captures exceptions
		/// thrown by transition rules and hides them from client.
		/// </remarks>
		public async Task Fire(C command)
		{
    		try
    		{
    			var transitions = Transitions.Select (x => x.Key);
    			// When nothing matches, trans is null, the indexer below throws, and the catch
    			// leaves the state unchanged.
    			var trans = transitions.FirstOrDefault (x => x.State.CompareTo (CurrentState) == 0 && x.Command.CompareTo(command) == 0);

        		Func<Task> action = this.Transitions[trans];
				
				// The state changes before the action runs, so the action sees the new state. An
				// exception from the action is swallowed, but the state change stays.
				CurrentState = trans.NextState;

				if (action != null)
					await action();
    		}
			catch
			{
			}
		}

	    /// <summary>
	    /// Equality is by reference, so each configured transition is its own dictionary key.
	    /// </summary>
	    private sealed class StateTransition : IStateTransition<ProcessState, C> 
		{
			bool _init;

			public StateTransition(PassiveStateMachine<ProcessState,C> machine, ProcessState initialState)
			{
				State = initialState;
				Machine = machine;
			}

			PassiveStateMachine<ProcessState, C> Machine { get; set; }
			public ProcessState State { get; private set; }
			public ProcessState NextState { get; private set; }
			public C Command { get; private set; }

			/// <summary>
			/// Begin constructing rules for a command
			/// </summary>
			/// <remarks>
			/// This method will be callable once after the state is reached using <see cref="In(ProcessState)"/> unless you 
			/// transition to arelady configured next state (which establishes a new configuratino object). The same is true for a call
			/// to this method after <see cref="GoTo"/>. 
			/// </remarks>
			public IStateTransition<ProcessState, C> On(C command)
			{
				// After GoTo, a further On starts a new transition from the same state. For
				// example, In(s).On(a).GoTo(x).On(b).GoTo(y) registers two transitions.
				if (!_init)
				{
					Command = command;
					return this;
				}

				return new StateTransition(Machine, State).On(command);
			}

			/// <summary>
			/// Configure destination state if current state transitions on the command
			/// </summary>
			public IStateTransition<ProcessState, C> GoTo(ProcessState nextState)
			{
				// Calling GoTo twice on the same object makes Add throw for the duplicate key.
				NextState = nextState;

				// event transition function not defined yet, inform machine about this transition
				// later on we will continue to configurure
				Machine.Transitions.Add(this, null);

				// change configuration mode
				_init = true;

				return this;
			}

			/// <summary>
			/// Configure asynchronous action after successful state transition
			/// </summary>
			public void Execute(Func<Task> action)
			{
				// Replaces the null action that GoTo registered.
				Machine.Transitions[this] = action;
			}

			void IStateTransition<ProcessState, C>.Execute(Action action) => Execute(() => { action(); return Task.CompletedTask; });
		}
	}
}
