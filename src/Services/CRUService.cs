/*
 * Adds updates through Operate, so null checks and implicit saving apply; Repo is cast to
 * ICRURepository<T> per call, throwing InvalidCastException without update support.
 */
using Melrinix.Common.Abstractions.Repositories;
using System.Collections.Generic;

namespace Melrinix.Common.Abstractions.Services
{
    public abstract class CRUService<T> : CRService<T>, ICRUService<T> where T : Models.IModel
    {
        protected CRUService(ICRRepository<T> repo) : base(repo) { }

        public virtual void Update(T model) => Operate(model, (_model) => ((ICRURepository<T>)Repo).Update(_model));

        public virtual void UpdateAll(IEnumerable<T> models) => Operate(models, (_models) => ((ICRURepository<T>)Repo).UpdateRange(_models));


    }
}
