// Stands in for XLabs.Ioc.Resolver: the app-wide resolver set once at start.
using System;

namespace XLabs.Ioc
{
	public static class Resolver
	{
		static IResolver current;

		public static void SetResolver(IResolver resolver)
		{
			current = resolver;
		}

		public static T Resolve<T>() where T : class
		{
			if (current == null)
				throw new InvalidOperationException("IResolver not set: call Resolver.SetResolver first");
			return current.Resolve<T>();
		}
	}
}
