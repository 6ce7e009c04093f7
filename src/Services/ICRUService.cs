/*
 * Extends the create-read service contract with updating one model or a collection of them.
 */
using Melrinix.Common.Abstractions.Models;
using System.Collections.Generic;

namespace Melrinix.Common.Abstractions.Services
{
    public interface ICRUService<T> : ICRService<T> where T : IModel
    {
        public void Update(T model);

        public void UpdateAll(IEnumerable<T> models);


    }
}
