/*
 * Minimal IOrderedQueryable that holds only an expression tree. Enumerating it asks the
 * IQueryProvider to execute that tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace NorneRix.Framework
{
	public class Query<T> : IOrderedQueryable<T>
	{
		readonly Expression expression;
		readonly IQueryProvider provider;

		public Query(IQueryProvider provider)
		{
			this.provider = provider;
			// A root query uses a constant of itself as its expression, which marks the start
			// point of the queries built on it.
			this.expression = Expression.Constant(this);
		}

		public Query(IQueryProvider provider, Expression expression)
		{
			this.provider = provider;
			this.expression = expression;
		}

		public IEnumerator<T> GetEnumerator()
		{
			// A null result from the provider enumerates as an empty sequence.
			return ((IEnumerable<T>)provider.Execute(expression) ?? Enumerable.Empty<T>()).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public Type ElementType
		{
			get { return typeof(T); }
		}

		public Expression Expression
		{
			get { return expression; }
		}

		public IQueryProvider Provider
		{
			get { return provider; }
		}
	}
}
