/*
 * Describes one fluent state-machine transition: On sets the triggering command, GoTo sets the
 * target state and Execute runs an action; both type parameters are enum-like structs.
 */
using System;

namespace NORDEMEX.SDK.Mobile.Shared.Helpers.StateMachine
{
	public interface IStateTransition<ProcessState, C>
		where ProcessState : struct, IComparable, IFormattable
		where C : struct, IComparable, IFormattable
	{
		ProcessState State { get; }
		ProcessState NextState { get; }
		C Command { get; }

		IStateTransition<ProcessState,C> On(C command);
		IStateTransition<ProcessState,C> GoTo(ProcessState nextState);
		void Execute(Action action);
	}
}
