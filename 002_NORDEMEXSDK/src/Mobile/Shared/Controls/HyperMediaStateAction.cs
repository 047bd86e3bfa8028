using NORDEMEX.SDK.Mobile.Shared.Helpers.StateMachine;

namespace NORDEMEX.SDK.Mobile.Shared.Controls
{
	public enum HyperMediaStateAction
	{
		/*
		     * None action
		     */
			None,

			/// <summary>
			/// These values have no explicit numbers, so inserting one shifts every value after it.
			/// </summary>
			PlayerWillStart,
			PlayerDidStart,
			PlayerProgress,
			PlayerCompleted,
			PlayerPlayedToEnd,

			/*
		     * The play status is about to change
		     */
			PlayStatusWillChange,

			/*
		     * The play status has changed
		     */
			PlayStatusChanged,

			//... the media played to the end of playlist
			PlayerPlayedToEndOfList,

			//... the media played to the end of the video
			PlayerPlayedToEndOfVideo
		}
		}
