/*
 * Lists the commands a player accepts, including loading the next item.
 */
using NORDEMEX.SDK.Mobile.Shared.Helpers.StateMachine;

namespace NORDEMEX.SDK.Mobile.Shared.Controls
{
	public enum PlayerStateAction
	{
		None,
		Play,
		Pause,
		PlayPause,
		Stop,
		LoadNext
	}
}
