/*
 * Extends the create-read contract with staging updates for one model or many, persisted by a
 * later SaveChanges.
 */
using Melrinix.Common.Abstractions.Models;
using System.Collections.Generic;

namespace Melrinix.Common.Abstractions.Repositories
{
    public interface ICRURepository<T> : ICRRepository<T> where T : IModel
    {
        public void Update(T model);

        public void UpdateRange(IEnumerable<T> models);


    }
}
