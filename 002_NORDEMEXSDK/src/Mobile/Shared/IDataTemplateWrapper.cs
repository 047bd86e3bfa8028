/*
 * Wraps a DataTemplate together with a Type and a default flag.
 */
using System;
using Xamarin.Forms;

namespace NORDEMEX.SDK.Mobile.Shared
{
	public interface IDataTemplateWrapper
	{
		bool IsDefault { get; set; }

		DataTemplate WrappedTemplate { get; set; }

		Type Type { get;}
	}
}
