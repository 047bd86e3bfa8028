/*
 * Lists the media player's states: idle, playing or seeking.
 */
using NORDEMEX.SDK.Mobile.Shared.Helpers.StateMachine;

namespace NORDEMEX.SDK.Mobile.Shared.Controls
{
	public enum HyperMediaPlayerState
	{
			Idle,
			Playing,
			Seeking
		}
		}
