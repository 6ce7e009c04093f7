/*
 * Adds removal to the service: each call casts Repo to ICRUDRepository<T>, which throws
 * InvalidCastException if the repository lacks it, then saves through Operate.
 */
using Melrinix.Common.Abstractions.Repositories;
using System.Collections.Generic;

namespace Melrinix.Common.Abstractions.Services
{
    public abstract class CRUDService<T> : CRUService<T>, ICRUDService<T> where T : Models.IModel
    {
        public CRUDService(ICRRepository<T> repo) : base(repo) { }

        public void Remove(T model) => Operate(model, (_model) => ((ICRUDRepository<T>)Repo).Remove(_model));

        public void RemoveAll(IEnumerable<T> models) => Operate(models, (_models) => ((ICRUDRepository<T>)Repo).RemoveRange(_models));

    }
}
