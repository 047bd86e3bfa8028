/*
 * Lists the VizTag actions: labelling, editing start, stop and null, full auto, annotation, and
 * three states.
 */
namespace NORDEMEX.Controls.SL
{
	public enum VizTagAction
	{
		Label,
		EditStart,
		EditStop,
		EditNull,
		FullAuto,
		Annotate,
		StateOn,
		StateMid,
		StateOff
	}
}
