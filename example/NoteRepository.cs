/*
 * Gives notes the reads and writes of CRUDRepository by passing the data accessor straight to its
 * base.
 */
using Melrinix.Common.Abstractions.Data;
using Melrinix.Common.Abstractions.Repositories;

namespace Melrinix.Common.Abstractions.Example
{
    public class NoteRepository : CRUDRepository<Note>
    {
        public NoteRepository(IDataAccessor dataAccessor) : base(dataAccessor) { }
    }
}
