/*
 * Create-and-read repository over IDataAccessor: each method fetches a fresh IDataQuery<T>,
 * composes filtering, newest-first ordering and paging, and returns a deferred sequence that runs
 * only when enumerated. Writes are only staged on the query, and nothing is persisted until
 * SaveChanges. Paged reads share the fixed Limit and a caller-supplied item offset, and the
 * WithDeleted variants leave out the Deleted filter.
 */
using Melrinix.Common.Abstractions.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Melrinix.Common.Abstractions.Repositories {
    public abstract class CRRepository<T> : ICRRepository<T> where T : Models.IModel {
        protected readonly IDataAccessor DataAccessor;

        /// <summary>
        /// Page size for every paged read; offset counts items, so offset 25 returns the second
        /// page.
        /// </summary>
        protected readonly int Limit = 25;

        public CRRepository(IDataAccessor dataAccessor) => DataAccessor = dataAccessor;

        public void Add(T model) => DataAccessor.GetDataQuery<T>().Add(model);

        public void Add(IEnumerable<T> models) => DataAccessor.GetDataQuery<T>().AddRange(models);

        /// <summary>
        /// Returns default(T), null for reference models, when no live row has this Id, including a
        /// row that exists but is flagged Deleted.
        /// </summary>
        public T Get(string id) => DataAccessor.GetDataQuery<T>().GetWithNoDeleted().FirstOrDefault(x => x.Id == id);
        public T GetEvenIfDeleted(string id) => DataAccessor.GetDataQuery<T>().FirstOrDefault(x => x.Id == id);

        public IEnumerable<T> GetAll(int offset) => DataAccessor.GetDataQuery<T>().GetWithNoDeleted().GetWithDefaultOrder(offset, Limit).AsEnumerable();

        /// <summary>
        /// The predicate x =&gt; true keeps every row, so this is GetAll's newest-first page with
        /// soft-deleted rows included.
        /// </summary>
        public IEnumerable<T> GetWithDeleted(int offset) => GetFilteredAndOrderedQuery(x => true, x => x.CreatedAt, offset).AsEnumerable();

        public IEnumerable<T> GetFiltered(Expression<Func<T, bool>> predicate, int offset) => GetFilteredQuery(predicate, offset).GetWithNoDeleted().AsEnumerable();

        public IEnumerable<T> GetFilteredWithDeleted(Expression<Func<T, bool>> predicate, int offset) => GetFilteredQuery(predicate, offset).AsEnumerable();

        public IEnumerable<T> GetFilteredAndOrdered(Expression<Func<T, bool>> predicate, Expression<Func<T, object>> orderByDescending, int offset) =>
            GetFilteredAndOrderedQuery(predicate, orderByDescending, offset).GetWithNoDeleted().AsEnumerable();
        public IEnumerable<T> GetFilteredAndOrderedWithDeleted(Expression<Func<T, bool>> predicate, Expression<Func<T, object>> orderByDescending, int offset) =>
            GetFilteredAndOrderedQuery(predicate, orderByDescending, offset).AsEnumerable();

        /// <summary>
        /// Deleted rows are dropped before ordering and paging, through GetOrderedWithNoDeleted.
        /// </summary>
        public IEnumerable<T> GetOrdered(Expression<Func<T, object>> orderByDescending, int offset) => DataAccessor.GetDataQuery<T>().GetOrderedWithNoDeleted(orderByDescending, offset, Limit).AsEnumerable();

        public IEnumerable<T> GetOrderedWithDeleted(Expression<Func<T, object>> orderByDescending, int offset) =>
            GetFilteredAndOrderedQuery(x => true, orderByDescending, offset).AsEnumerable();

        public IEnumerable<U> GetSelectedFields<U>(Expression<Func<T, bool>> predicate, Expression<Func<T, U>> selector, int offset) =>
            GetFilteredAndOrderedQuery(predicate, x => x.CreatedAt, offset).GetWithNoDeleted().Select(selector).AsEnumerable();

        public IEnumerable<U> GetSelectedFieldsWithDeleted<U>(Expression<Func<T, bool>> predicate, Expression<Func<T, U>> selector, int offset) =>
            GetFilteredAndOrderedQuery(predicate, x => x.CreatedAt, offset).Select(selector).AsEnumerable();

        public int SaveChanges() => DataAccessor.SaveChanges();

        /// <summary>
        /// Applies the default CreatedAt order, so callers that give no order still get
        /// newest-first pages.
        /// </summary>
        private IQueryable<T> GetFilteredQuery(Expression<Func<T, bool>> predicate, int offset) =>
            GetFilteredAndOrderedQuery(predicate, x => x.CreatedAt, offset);

        /// <summary>
        /// Shared pipeline of Where, then OrderByDescending, then Skip(offset).Take(Limit);
        /// ordering comes before paging so each page is a defined slice of the sorted rows.
        /// </summary>
        private IQueryable<T> GetFilteredAndOrderedQuery(Expression<Func<T, bool>> predicate, Expression<Func<T, object>> orderByDescending, int offset) =>
            DataAccessor
            .GetDataQuery<T>().Where(predicate)
            .OrderByDescending(orderByDescending)
            .GetWithSkipAndTake(offset, Limit);
    }
}
