/*
 * Extends the update-capable service contract with removing one model or a collection of them.
 */
using Melrinix.Common.Abstractions.Models;
using System.Collections.Generic;

namespace Melrinix.Common.Abstractions.Services
{
    public interface ICRUDService<T> : ICRUService<T> where T : IModel
    {
        public void Remove(T model);

        public void RemoveAll(IEnumerable<T> models);

    }
}
