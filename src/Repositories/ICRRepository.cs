/*
 * Contract for create-and-read repositories: staged adds, single lookups by Id, and paged reads
 * that take an item offset, with WithDeleted or EvenIfDeleted variants that include soft-deleted
 * rows.
 */
using Melrinix.Common.Abstractions.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Melrinix.Common.Abstractions.Repositories {
    public interface ICRRepository<T> where T : IModel {
        public void Add(T model);

        public void Add(IEnumerable<T> models);

        /// <summary>
        /// Returns default when no non-deleted model has the id.
        /// </summary>
        public T Get(string id);

        public T GetEvenIfDeleted(string id);

        public IEnumerable<T> GetAll(int offset);

        public IEnumerable<T> GetWithDeleted(int offset);

        public IEnumerable<T> GetFiltered(Expression<Func<T, bool>> predicate, int offset);

        public IEnumerable<T> GetFilteredWithDeleted(Expression<Func<T, bool>> predicate, int offset);

        /// <summary>
        /// The key selector sorts descending; value-typed keys such as CreatedAt are boxed to
        /// object inside the expression.
        /// </summary>
        public IEnumerable<T> GetOrdered(Expression<Func<T, object>> orderByDescending, int offset);

        public IEnumerable<T> GetOrderedWithDeleted(Expression<Func<T, object>> orderByDescending, int offset);

        public IEnumerable<T> GetFilteredAndOrdered(Expression<Func<T, bool>> predicate, Expression<Func<T, object>> orderByDescending, int offset);

        public IEnumerable<T> GetFilteredAndOrderedWithDeleted(Expression<Func<T, bool>> predicate, Expression<Func<T, object>> orderByDescending, int offset);

        /// <summary>
        /// Projects each matched model through selector, so callers can read just some fields as
        /// type U.
        /// </summary>
        public IEnumerable<U> GetSelectedFields<U>(Expression<Func<T, bool>> predicate, Expression<Func<T, U>> selector, int offset);

        public IEnumerable<U> GetSelectedFieldsWithDeleted<U>(Expression<Func<T, bool>> predicate, Expression<Func<T, U>> selector, int offset);

        public int SaveChanges();
    }
}
