using Melrinix.Common.Abstractions.Repositories;
using Melrinix.Common.Abstractions.Services;

namespace Melrinix.Common.Abstractions.Example
{
    public class NoteService : CRUDService<Note>
    {
        public NoteService(ICRRepository<Note> repo) : base(repo) { }

        /// <summary>
        /// Removes one note and adds another with a single save.
        /// </summary>
        public void Replace(Note old, Note replacement) => RunInSingleTransaction(() =>
        {
            Remove(old);
            Add(replacement);
        });
    }
}
