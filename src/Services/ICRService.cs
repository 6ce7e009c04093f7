/*
 * Service contract for creating and reading models, with save control: ExplicitSaveChanges defers
 * writes until SaveChanges, and SaveChangesIfImplicit saves only while that flag is off.
 */
using Melrinix.Common.Abstractions.Models;
using System.Collections.Generic;

namespace Melrinix.Common.Abstractions.Services
{
    public interface ICRService<T> where T : IModel
    {
        public bool ExplicitSaveChanges { get; set; }

        public void Add(T model);

        public void Add(IEnumerable<T> models);

        public T Get(string id);

        public T GetEvenIfDeleted(string id);

        public IEnumerable<T> GetAll(int offset);

        public IEnumerable<T> GetWithDeleted(int offset);

        public int SaveChanges();

        public int SaveChangesIfImplicit();
    }
}
