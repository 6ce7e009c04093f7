/*
 * Exercises NoteService over a NoteRepository on an in-memory accessor. By default every service
 * write saves at once. Null, empty or null-holding collections and null models are rejected with
 * ArgumentNullException before anything is stored. Setting ExplicitSaveChanges leaves writes
 * staged until SaveChanges, Replace removes and adds within one save, and reads pass through to
 * the repository.
 */
using Melrinix.Common.Abstractions.Example;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Melrinix.Common.Abstractions.Tests
{
    public class ServiceTests
    {
        private readonly NoteRepository _repository = new NoteRepository(new InMemoryDataAccessor());
        private readonly NoteService _service;

        /// <summary>
        /// The service wraps the test's own repository, so the repository's SaveChanges can show
        /// whether a service write left anything staged.
        /// </summary>
        public ServiceTests() => _service = new NoteService(_repository);

        [Fact]
        public void EachWriteSavesAtOnce()
        {
            var notes = RepositoryTests.NewNotes(3);
            var writes = new Action[]
            {
                () => _service.Add(notes[0]),
                () => _service.Add(notes.Skip(1)),
                () => _service.Update(new Note { Id = notes[0].Id, Title = "edited" }),
                () => _service.UpdateAll(notes.Skip(1).Select(x => new Note { Id = x.Id, Title = "edited" })),
                () => _service.Remove(notes[0]),
                () => _service.RemoveAll(notes.Skip(1)),
            };
            foreach (var write in writes)
            {
                write();
                // Zero means the write had already saved every change it staged.
                Assert.Equal(0, _repository.SaveChanges());
            }

            // Updates replace the stored records before the removals flag them, so all three notes
            // are soft-deleted and still carry the edited titles.
            Assert.Empty(_service.GetAll(0));
            Assert.All(_service.GetWithDeleted(0), x => Assert.Equal("edited", x.Title));
            Assert.Equal(3, _service.GetWithDeleted(0).Count());
        }

        [Fact]
        public void WritesRejectNullEmptyOrNullItemsAndSaveNothing()
        {
            var note = RepositoryTests.NewNotes(1)[0];
            foreach (var write in new Action<IEnumerable<Note>>[] { _service.Add, _service.UpdateAll, _service.RemoveAll })
            {
                Assert.Throws<ArgumentNullException>(() => write(null));
                Assert.Throws<ArgumentNullException>(() => write(new Note[0]));
                // A collection holding one valid note and a null is rejected as a whole, like null
                // and empty collections.
                Assert.Throws<ArgumentNullException>(() => write(new[] { note, null }));
            }
            foreach (var write in new Action<Note>[] { _service.Add, _service.Update, _service.Remove })
            {
                Assert.Throws<ArgumentNullException>(() => write(null));
            }

            // No rejected write reached the store, not even the valid note in the mixed
            // collection.
            Assert.Empty(_service.GetWithDeleted(0));
        }

        [Fact]
        public void ExplicitSaveChangesStagesWritesAndASingleTransactionSavesOnce()
        {
            var notes = RepositoryTests.NewNotes(2);
            // With the flag set, Add only stages the note: SaveChangesIfImplicit applies nothing
            // and returns 0, and Get finds the note only after SaveChanges applies the one change.
            _service.ExplicitSaveChanges = true;
            _service.Add(notes[0]);

            Assert.Equal(0, _service.SaveChangesIfImplicit());
            Assert.Null(_service.Get(notes[0].Id));
            Assert.Equal(1, _service.SaveChanges());
            Assert.Same(notes[0], _service.Get(notes[0].Id));

            // After Replace the flag reads false and nothing is left staged, so the removal and
            // the addition were both saved and only the replacement is listed.
            _service.Replace(notes[0], notes[1]);

            Assert.False(_service.ExplicitSaveChanges);
            Assert.Equal(0, _repository.SaveChanges());
            Assert.Equal(new[] { notes[1] }, _service.GetAll(0));
        }

        [Fact]
        public void ReadsHandOnToTheRepository()
        {
            var notes = RepositoryTests.NewNotes(3);
            _service.Add(notes);
            _service.Remove(notes[2]);

            Assert.Null(_service.Get(notes[2].Id));
            Assert.Same(notes[2], _service.GetEvenIfDeleted(notes[2].Id));
            // Each service read returns the same records as the matching repository read,
            // including Get hiding the removed note.
            Assert.Equal(_repository.GetAll(0), _service.GetAll(0));
            Assert.Equal(_repository.GetWithDeleted(0), _service.GetWithDeleted(0));
            Assert.Equal(_repository.GetFiltered(x => true, 0), _service.GetFiltered(x => true, 0));
            Assert.Equal(_repository.GetOrdered(x => x.Title, 0), _service.GetOrdered(x => x.Title, 0));
            Assert.Equal(_repository.GetFilteredAndOrdered(x => true, x => x.Title, 0), _service.GetFilteredAndOrdered(x => true, x => x.Title, 0));
        }
    }
}
