/*
 * Extends the create-read-update contract with staging removal of one model or many; persisting
 * them still needs SaveChanges.
 */
using Melrinix.Common.Abstractions.Models;
using System.Collections.Generic;

namespace Melrinix.Common.Abstractions.Repositories
{
    public interface ICRUDRepository<T> : ICRURepository<T> where T : IModel
    {
        public void Remove(T model);

        public void RemoveRange(IEnumerable<T> models);

    }
}
