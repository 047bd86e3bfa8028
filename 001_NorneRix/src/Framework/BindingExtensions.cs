/*
 * Lets a DataTemplate binding name its source property with a lambda instead of a string; the
 * lambda is reduced to the member name.
 */
using System;
using System.Linq.Expressions;
using Xamarin.Forms;

namespace NorneRix.Framework
{
	public static class BindingExtensions
	{
		public static void SetBinding<T>(this DataTemplate dataTemplate, BindableProperty targetProperty, Expression<Func<T, object>> propertyExpression)
		{
			dataTemplate.SetBinding(targetProperty, GetPropertyName(propertyExpression));
		}

		static string GetPropertyName<T>(Expression<Func<T, object>> propertyExpression)
		{
			if (propertyExpression == null)
				throw new ArgumentNullException("propertyExpression");

			// Only a direct member access passes this check. Func<T, object> wraps a value-type
			// property in a conversion node, so a lambda such as x => x.Count throws here.
			if (propertyExpression.Body.NodeType != ExpressionType.MemberAccess)
				throw new ArgumentException("Should be a member access lambda expression", "propertyExpression");

			var memberExpression = (MemberExpression)propertyExpression.Body;
			return memberExpression.Member.Name;
		}
	}
}
