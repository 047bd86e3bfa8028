// Stands in for XLabs.Ioc.SimpleContainer: a container of service factories, keyed by service type.
using System;
using System.Collections.Generic;

namespace XLabs.Ioc
{
	public class SimpleContainer : IResolver
	{
		readonly Dictionary<Type, Func<IResolver, object>> factories = new Dictionary<Type, Func<IResolver, object>>();

		/// <summary>
		/// A later registration of the same type replaces the earlier one.
		/// </summary>
		public SimpleContainer Register<T>(Func<IResolver, T> func) where T : class
		{
			lock (factories)
				factories[typeof(T)] = r => func(r);
			return this;
		}

		public IResolver GetResolver()
		{
			return this;
		}

		/// <summary>
		/// Runs the factory on every call; null for a type never registered.
		/// </summary>
		public T Resolve<T>() where T : class
		{
			Func<IResolver, object> factory;
			lock (factories)
				factories.TryGetValue(typeof(T), out factory);
			return factory == null ? null : (T)factory(this);
		}
	}
}
