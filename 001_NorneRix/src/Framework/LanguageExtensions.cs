/*
 * Runs an action on a non-null object and returns that object, so calls can be chained.
 */
using System;

namespace NorneRix.Framework
{
	public static class LanguageExtensions
	{
		public static T With<T>(this T with, Action<T> action) where T : class
		{
			if(with != null){
				action(@with);
			}
			return with;
		}
	}
}
