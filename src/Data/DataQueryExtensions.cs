/*
 * IQueryable helpers for IModel types that the repositories chain together: dropping soft-deleted
 * rows, newest-first CreatedAt ordering and offset/limit paging, each returning a deferred query.
 */
using Melrinix.Common.Abstractions.Models;
using System.Linq;

namespace Melrinix.Common.Abstractions.Data
{
    public static class DataQueryExtensions
    {
        public static IQueryable<T> GetWithNoDeleted<T>(this IQueryable<T> query) where T : IModel => query.Where(x => x.Deleted == false);

        /// <summary>
        /// Sorts newest CreatedAt first, then pages, so offset 50 with limit 25 yields the 51st to
        /// 75th newest rows.
        /// </summary>
        public static IQueryable<T> GetWithDefaultOrder<T>(this IQueryable<T> query, int offset, int limit) where T : IModel => query.OrderByDescending(x => x.CreatedAt).GetWithSkipAndTake(offset, limit);

        public static IQueryable<T> GetWithSkipAndTake<T>(this IQueryable<T> query, int offset, int limit) where T : IModel => query.Skip(offset).Take(limit);

        public static IQueryable<T> GetOrderedWithNoDeleted<T>(this IQueryable<T> query, System.Linq.Expressions.Expression<System.Func<T, object>> orderByDescending, int offset, int limit) where T : IModel => query.GetWithNoDeleted().OrderByDescending(orderByDescending).GetWithSkipAndTake(offset, limit);

    }
}
