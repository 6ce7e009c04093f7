/*
 * Service layer over a create-read repository: reads pass straight through, while writes go
 * through Operate, which checks the input for null, runs the repository action and then saves
 * unless ExplicitSaveChanges is set. Subclasses reuse Operate for updates and removals, and
 * RunInSingleTransaction groups several writes behind one SaveChanges.
 */
using Melrinix.Common.Abstractions.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Melrinix.Common.Abstractions.Services
{
    public abstract class CRService<T> : ICRService<T> where T : Models.IModel
    {
        /// <summary>
        /// When true, writes only stage changes and the caller must call SaveChanges; when false,
        /// every Operate saves right away.
        /// </summary>
        public bool ExplicitSaveChanges { get; set; } = false;

        protected ICRRepository<T> Repo;

        public CRService(ICRRepository<T> repo)
        {
            Repo = repo;
        }
        public virtual void Add(T model) => Operate(model, (_model) => Repo.Add(_model));

        public virtual void Add(IEnumerable<T> models) => Operate(models, (_models) => Repo.Add(_models));

        public virtual T Get(string id) => Repo.Get(id);

        public virtual T GetEvenIfDeleted(string id) => Repo.GetEvenIfDeleted(id);

        public virtual IEnumerable<T> GetAll(int offset) => Repo.GetAll(offset);

        public virtual IEnumerable<T> GetWithDeleted(int offset) => Repo.GetWithDeleted(offset);

        public virtual IEnumerable<T> GetFiltered(Expression<Func<T, bool>> predicate, int offset) => Repo.GetFiltered(predicate, offset);

        public virtual IEnumerable<T> GetOrdered(Expression<Func<T, object>> orderByDescending, int offset) => Repo.GetOrdered(orderByDescending, offset);

        public virtual IEnumerable<T> GetFilteredAndOrdered(Expression<Func<T, bool>> predicate, Expression<Func<T, object>> orderByDescending, int offset) => Repo.GetFilteredAndOrdered(predicate, orderByDescending, offset);


        public virtual int SaveChanges() => Repo.SaveChanges();

        /// <summary>
        /// Returns 0 without saving while ExplicitSaveChanges is true, otherwise the count from
        /// SaveChanges.
        /// </summary>
        public virtual int SaveChangesIfImplicit() => ExplicitSaveChanges ? 0 : SaveChanges();

        /// <summary>
        /// Sets explicit mode so the writes inside action skip their own saves, then commits them
        /// together with one SaveChanges and restores implicit mode.
        /// </summary>
        protected virtual void RunInSingleTransaction(Action action)
        {
            ExplicitSaveChanges = true;
            action();
            SaveChanges();
            ExplicitSaveChanges = false;
        }

        protected virtual void Operate(IEnumerable<T> models, Action<IEnumerable<T>> action)
        {
            EnsureNotNull(models);

            action(models);

            SaveChangesIfImplicit();
        }

        /// <summary>
        /// Single-model form: a null model throws before the repository is touched.
        /// </summary>
        protected virtual void Operate(T model, Action<T> action)
        {
            EnsureNotNull(model);

            action(model);

            SaveChangesIfImplicit();
        }

        protected static void EnsureNotNull(T model)
        {
            if (model is null)
            {
                throw new ArgumentNullException(nameof(model));
            }
        }

        /// <summary>
        /// An empty sequence also throws ArgumentNullException, as does any null element, all
        /// checked before the action runs.
        /// </summary>
        protected static void EnsureNotNull(IEnumerable<T> models)
        {
            if (models is null || !models.Any())
            {
                throw new ArgumentNullException(nameof(models));
            }

            foreach (var model in models)
            {
                EnsureNotNull(model);
            }
        }

    }
}
