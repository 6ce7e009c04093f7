/*
 * Adds updates to the create-read repository: Update and UpdateRange only stage changes on a fresh
 * IDataQuery<T>, which take effect after SaveChanges.
 */
using Melrinix.Common.Abstractions.Data;
using System.Collections.Generic;

namespace Melrinix.Common.Abstractions.Repositories
{
    public abstract class CRURepository<T> : CRRepository<T>, ICRURepository<T> where T : Models.IModel
    {
        public CRURepository(IDataAccessor dataAccessor) : base(dataAccessor) { }

        public void Update(T model) => DataAccessor.GetDataQuery<T>().Update(model);

        public void UpdateRange(IEnumerable<T> models) => DataAccessor.GetDataQuery<T>().UpdateRange(models);

    }
}
