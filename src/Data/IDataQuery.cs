/*
 * A queryable set of one model type that can also stage adds, updates and removals; repositories
 * compose LINQ over it for reads and call these members for writes, with SaveChanges called
 * afterwards.
 */
using Melrinix.Common.Abstractions.Models;
using System.Collections.Generic;
using System.Linq;

namespace Melrinix.Common.Abstractions.Data
{
    public interface IDataQuery<T> : IQueryable<T> where T : IModel
    {
        public void Add(T model);

        public void AddRange(IEnumerable<T> models);

        public void Update(T model);

        public void UpdateRange(IEnumerable<T> models);

        public void Remove(T model);

        public void RemoveRange(IEnumerable<T> models);

    }
}
