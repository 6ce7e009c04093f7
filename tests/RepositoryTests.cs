/*
 * Exercises NoteRepository over an in-memory accessor. Writes are staged until SaveChanges, which
 * returns how many changes it applied. Removal is a soft delete that Get hides but
 * GetEvenIfDeleted and the WithDeleted reads still return. The paged reads are checked on thirty
 * notes whose creation times and titles run in opposite orders, for a page size of 25,
 * newest-first default order and where deleted records are dropped.
 */
using Melrinix.Common.Abstractions.Example;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Melrinix.Common.Abstractions.Tests
{
    public class RepositoryTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test starts with an empty
        /// store.
        /// </summary>
        private readonly NoteRepository _repository = new NoteRepository(new InMemoryDataAccessor());

        /// <summary>
        /// Note i is created i minutes after the first, and its title sorts the other way round.
        /// </summary>
        internal static List<Note> NewNotes(int count) => Enumerable.Range(0, count)
            .Select(i => new Note { Id = Guid.NewGuid().ToString(), Title = $"{99 - i}", CreatedAt = DateTimeOffset.UnixEpoch.AddMinutes(i) })
            .ToList();

        /// <summary>
        /// Repository writes only stage changes, so SaveChanges must follow before reads can see
        /// the notes.
        /// </summary>
        private List<Note> Save(int count)
        {
            var notes = NewNotes(count);
            _repository.Add(notes);
            _repository.SaveChanges();
            return notes;
        }

        [Fact]
        public void AddOneOrManyAndSaveChangesReturnsTheStoresCount()
        {
            var notes = NewNotes(3);
            _repository.Add(notes[0]);
            _repository.Add(notes.Skip(1));

            // One staged change comes from the single add and two come from the range, one per
            // record, giving 3.
            Assert.Equal(3, _repository.SaveChanges());
            Assert.Equal(3, _repository.GetAll(0).Count());
        }

        [Fact]
        public void GetFindsLiveRecordsAndGetEvenIfDeletedFindsRemovedOnes()
        {
            var notes = Save(2);
            _repository.Remove(notes[0]);
            _repository.SaveChanges();

            Assert.Same(notes[1], _repository.Get(notes[1].Id));
            // The removed note is still stored, only flagged, so Get returns null while
            // GetEvenIfDeleted returns the same instance.
            Assert.Null(_repository.Get(notes[0].Id));
            Assert.Same(notes[0], _repository.GetEvenIfDeleted(notes[0].Id));
        }

        [Fact]
        public void PagedReadsTake25RecordsNewestFirstUnlessAKeyIsGiven()
        {
            // Titles run from 99 down to 70 and creation minutes from 0 up to 29, so sorting on
            // either key reverses the other.
            var notes = Save(30);
            var newestFirst = Enumerable.Reverse(notes).ToList();

            Assert.Equal(newestFirst.Take(25), _repository.GetAll(0));
            Assert.Equal(newestFirst.Skip(25), _repository.GetAll(25));
            Assert.Equal(notes.Take(25), _repository.GetOrdered(x => x.Title, 0));
            // Only titles 90, 80 and 70 end in 0, which are notes 9, 19 and 29; newest first gives
            // 29, 19, 9, and highest title first gives 9, 19, 29.
            Assert.Equal(new[] { notes[29], notes[19], notes[9] }, _repository.GetFiltered(x => x.Title.EndsWith("0"), 0));
            Assert.Equal(new[] { notes[9], notes[19], notes[29] }, _repository.GetFilteredAndOrdered(x => x.Title.EndsWith("0"), x => x.Title, 0));
        }

        [Fact]
        public void DeletedRecordsAreDroppedBeforeOrAfterPagingOrKept()
        {
            var notes = Save(30);
            var deleted = notes[29];
            _repository.Remove(deleted);
            _repository.SaveChanges();

            // The deleted note 29 is the newest, so 25 shows it costs GetOrdered no slot, while
            // the 24s show the other reads fill a page of 25 and then drop it.
            Assert.Equal(25, _repository.GetOrdered(x => x.CreatedAt, 0).Count());
            Assert.Equal(24, _repository.GetFiltered(x => true, 0).Count());
            Assert.Equal(24, _repository.GetFilteredAndOrdered(x => true, x => x.CreatedAt, 0).Count());
            Assert.Equal(24, _repository.GetSelectedFields(x => true, x => x.Id, 0).Count());

            Assert.Contains(deleted, _repository.GetWithDeleted(0));
            Assert.Contains(deleted, _repository.GetFilteredWithDeleted(x => true, 0));
            Assert.Contains(deleted, _repository.GetOrderedWithDeleted(x => x.CreatedAt, 0));
            Assert.Contains(deleted, _repository.GetFilteredAndOrderedWithDeleted(x => true, x => x.CreatedAt, 0));
            Assert.Contains(deleted.Id, _repository.GetSelectedFieldsWithDeleted(x => true, x => x.Id, 0));
        }

        [Fact]
        public void GetSelectedFieldsProjectsMatchingRecordsNewestFirst()
        {
            var notes = Save(3);

            // The filter leaves notes 0 and 2, and newest first puts note 2 ahead.
            Assert.Equal(new[] { notes[2].Title, notes[0].Title }, _repository.GetSelectedFields(x => x.Id != notes[1].Id, x => x.Title, 0));
        }

        [Fact]
        public void UpdateAndUpdateRangeReplaceStoredRecords()
        {
            var notes = Save(2);
            // The new Note objects replace the stored ones with the same ids, so Get then returns
            // the edited titles.
            _repository.Update(new Note { Id = notes[0].Id, Title = "edited" });
            _repository.UpdateRange(new[] { new Note { Id = notes[1].Id, Title = "edited" } });

            Assert.Equal(2, _repository.SaveChanges());
            Assert.All(notes, x => Assert.Equal("edited", _repository.Get(x.Id).Title));
        }

        [Fact]
        public void RemoveAndRemoveRangeLeaveOnlyTheOtherRecordsLive()
        {
            var notes = Save(4);
            _repository.Remove(notes[0]);
            _repository.RemoveRange(new[] { notes[1], notes[2] });

            // RemoveRange stages one change per record, so one remove plus two gives 3, and only
            // note 3 stays live.
            Assert.Equal(3, _repository.SaveChanges());
            Assert.Equal(new[] { notes[3] }, _repository.GetAll(0));
        }
    }
}
