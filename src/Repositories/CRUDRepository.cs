/*
 * Adds removal to the create-read-update repository: both methods only stage removals on a fresh
 * IDataQuery<T>, and nothing is persisted until SaveChanges.
 */
using Melrinix.Common.Abstractions.Data;
using System.Collections.Generic;

namespace Melrinix.Common.Abstractions.Repositories
{
    public abstract class CRUDRepository<T> : CRURepository<T>, ICRUDRepository<T> where T : Models.IModel
    {
        public CRUDRepository(IDataAccessor dataAccessor) : base(dataAccessor) { }


        public void Remove(T model) => DataAccessor.GetDataQuery<T>().Remove(model);

        public void RemoveRange(IEnumerable<T> models) => DataAccessor.GetDataQuery<T>().RemoveRange(models);

    }
}
