using System;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// An entry with its own font, placeholder font, border and keyboard settings, which the
	/// platform renderer applies.
	/// </summary>
	public class FormsEntry : Entry
	{
		public Font Font { get; set; }

		public Font PlaceholderFont { get; set; }

		public TextAlignment XAlign
		{
			get { return HorizontalTextAlignment; }
			set { HorizontalTextAlignment = value; }
		}

		public bool HasBorder { get; set; }

		public SoftInputMode KeyboardInputMode { get; set; } = SoftInputMode.AdjustPan;

		/// <summary>
		/// The keyboard's action key moves on to the next field and sends CustomImeAction's message.
		/// </summary>
		public bool SetImeToNext { get; set; }

		public KeyboardType ReturnKeyType { get; set; }

		public ImeAction CustomImeAction { get; set; }

		public event Action OnShowKeyboard;

		public event Action OnChangeIme;
	}
}
