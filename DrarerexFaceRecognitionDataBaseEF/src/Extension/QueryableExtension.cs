/*
 * Sorting helpers for LINQ. One builds an OrderBy or OrderByDescending call from a property name
 * at run time, and the others choose ascending or descending order from a flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data.Entity.Core.Objects;
using System.Linq.Expressions;

namespace Drarerex.FaceRecognition.DataBase.EF.Extension
{
	public static class QueryableExtension
	{
		public static IQueryable<T> OrderBy<T>(this IQueryable<T> query, string sortColumn)
		{
			return query.OrderBy(sortColumn, true);
		}

		public static IQueryable<T> OrderBy<T>(this IQueryable<T> query, string sortColumn, bool isAscending)
		{
			// When isAscending is false this yields "OrderByDescending", which is the Queryable
			// method looked up below.
			var methodName = string.Format("OrderBy{0}", isAscending ? string.Empty : "Descending");

			// The name must match a public instance property exactly; otherwise GetProperty
			// returns null and MakeMemberAccess throws.
			var property = query.ElementType.GetProperty(sortColumn);

			var parameter = Expression.Parameter(query.ElementType, "Unknown");
			var propertyAccess = Expression.MakeMemberAccess(parameter, property);

			var orderByExpression = Expression.Lambda(propertyAccess, parameter);

			// For sortColumn "name" on Cams this builds Queryable.OrderBy<Cams, String>(source, x
			// => x.name); Quote keeps the lambda as an expression tree that the provider can
			// translate.
			var resultExpression =
				Expression.Call(
						typeof(Queryable),
						methodName,
						new[] { query.ElementType, property.PropertyType },
						query.Expression,
						Expression.Quote(orderByExpression));

			return query.Provider.CreateQuery<T>(resultExpression);
		}

		public static IOrderedEnumerable<TSource> OrderByAuto<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, bool ascending)
		{
			// An already ordered sequence gets ThenBy, so chained calls add secondary keys instead
			// of replacing the first sort.
			var ordered = source as IOrderedEnumerable<TSource>;

			if (ordered != null)
			{
				return ascending ? ordered.ThenBy(keySelector) : ordered.ThenByDescending(keySelector);
			}

			return ascending ? source.OrderBy(keySelector) : source.OrderByDescending(keySelector);
		}

		public static IQueryable<TSource> OrderByAuto<TSource, TKey>(this IQueryable<TSource> source, Expression<Func<TSource, TKey>> keySelector, bool ascending)
		{
			return ascending ? source.OrderBy(keySelector) : source.OrderByDescending(keySelector);
		}
	}
}
