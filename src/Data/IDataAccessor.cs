/*
 * Gives repositories a per-model query that stages changes, plus SaveChanges, whose count they
 * return unchanged.
 */
using Melrinix.Common.Abstractions.Models;

namespace Melrinix.Common.Abstractions.Data
{
    public interface IDataAccessor
    {
        public IDataQuery<T> GetDataQuery<T>() where T : IModel;

        public int SaveChanges();
    }
}
