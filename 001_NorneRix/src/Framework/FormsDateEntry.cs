using System;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	/// <summary>
	/// An entry whose tap opens a date (or date and time) picker; the date picked is Date.
	/// </summary>
	public class FormsDateEntry : FormsEntry
	{
		public enum DatePickerFormat
		{
			Date,
			DateTime
		}

		public static readonly BindableProperty DateProperty =
			BindableProperty.Create(nameof(Date), typeof(DateTime), typeof(FormsDateEntry), default(DateTime), BindingMode.TwoWay);

		public DateTime Date
		{
			get { return (DateTime)GetValue(DateProperty); }
			set { SetValue(DateProperty, value); }
		}

		/// <summary>
		/// The date the picker opens on.
		/// </summary>
		public DateTime DatePickerInitialValue { get; set; } = DateTime.Now;

		public DatePickerFormat PickerFormat { get; set; }
	}
}
