// Stands in for Mono.Android's view enums (android.view.View's visibility, layer type and text
// alignment, android.view.Gravity, View.MeasureSpec's modes), with Android's values.
using System;

namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	public enum LayerType
	{
		None = 0,
		Software = 1,
		Hardware = 2,
	}

	public enum TextAlignment
	{
		Inherit = 0,
		Gravity = 1,
		TextStart = 2,
		TextEnd = 3,
		Center = 4,
		ViewStart = 5,
		ViewEnd = 6,
	}

	[Flags]
	public enum GravityFlags
	{
		NoGravity = 0,
		CenterHorizontal = 1,
		Left = 3,
		Right = 5,
		FillHorizontal = 7,
		CenterVertical = 16,
		Center = 17,
		Top = 48,
		Bottom = 80,
		FillVertical = 112,
		Fill = 119,
	}

	public enum MeasureSpecMode
	{
		Unspecified = 0,
		Exactly = 1 << 30,
		AtMost = 2 << 30,
	}
}
