// The data store that the library's caller plugs in, kept in memory here in place of the
// caller's database.
using Melrinix.Common.Abstractions.Data;
using Melrinix.Common.Abstractions.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Melrinix.Common.Abstractions.Example
{
    /// <summary>
    /// One query per model type; writes are staged until SaveChanges applies them all.
    /// </summary>
    public class InMemoryDataAccessor : IDataAccessor
    {
        private readonly Dictionary<Type, object> _queries = new Dictionary<Type, object>();
        private readonly List<Action> _staged = new List<Action>();

        public IDataQuery<T> GetDataQuery<T>() where T : IModel
        {
            if (!_queries.TryGetValue(typeof(T), out var query))
            {
                _queries[typeof(T)] = query = new InMemoryDataQuery<T>(_staged);
            }
            return (IDataQuery<T>)query;
        }

        public int SaveChanges()
        {
            var count = _staged.Count;
            _staged.ForEach(change => change());
            _staged.Clear();
            return count;
        }
    }

    /// <summary>
    /// Reads hand on to the records list; each write stages one change per record.
    /// </summary>
    public class InMemoryDataQuery<T> : IDataQuery<T> where T : IModel
    {
        private readonly List<T> _records = new List<T>();
        private readonly List<Action> _staged;

        public InMemoryDataQuery(List<Action> staged) => _staged = staged;

        public Type ElementType => _records.AsQueryable().ElementType;

        public Expression Expression => _records.AsQueryable().Expression;

        public IQueryProvider Provider => _records.AsQueryable().Provider;

        public IEnumerator<T> GetEnumerator() => _records.AsQueryable().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Add(T model) => _staged.Add(() => _records.Add(model));

        public void AddRange(IEnumerable<T> models) => Stage(models, Add);

        public void Update(T model) => _staged.Add(() => _records[_records.FindIndex(x => x.Id == model.Id)] = model);

        public void UpdateRange(IEnumerable<T> models) => Stage(models, Update);

        /// <summary>
        /// A soft delete: on save the stored record with the model's id is flagged Deleted.
        /// </summary>
        public void Remove(T model) => _staged.Add(() =>
        {
            var record = _records.Find(x => x.Id == model.Id);
            record.Deleted = true;
        });

        public void RemoveRange(IEnumerable<T> models) => Stage(models, Remove);

        private static void Stage(IEnumerable<T> models, Action<T> stage)
        {
            foreach (var model in models)
            {
                stage(model);
            }
        }
    }
}
