/*
 * Checks that a Note's Id keeps a GUID string and rejects other strings and null with an
 * ArgumentException naming Id. It also checks that the query helpers on a plain list-backed
 * IQueryable drop deleted records, order newest first and page.
 */
using Melrinix.Common.Abstractions.Data;
using Melrinix.Common.Abstractions.Example;
using System;
using System.Linq;
using Xunit;

namespace Melrinix.Common.Abstractions.Tests
{
    public class ModelAndQueryTests
    {
        [Fact]
        public void IdKeepsAGuidAndRejectsAnythingElse()
        {
            var id = Guid.NewGuid().ToString();
            Assert.Equal(id, new Note { Id = id }.Id);
            Assert.Equal("Id", Assert.Throws<ArgumentException>(() => new Note { Id = "not a guid" }).ParamName);
            Assert.Equal("Id", Assert.Throws<ArgumentException>(() => new Note { Id = null }).ParamName);
        }

        [Fact]
        public void QueryHelpersDropDeletedOrderNewestFirstAndPage()
        {
            var notes = RepositoryTests.NewNotes(5);
            notes[0].Deleted = true;
            var query = notes.AsQueryable();

            Assert.Equal(notes.Skip(1), query.GetWithNoDeleted());
            // Newest first, the notes run 4, 3, 2, 1, 0, so skipping 1 and taking 2 leaves notes 3
            // and 2.
            Assert.Equal(new[] { notes[3], notes[2] }, query.GetWithDefaultOrder(1, 2));
            // Highest title first; the deleted note, first by title, is dropped before paging.
            Assert.Equal(new[] { notes[1], notes[2] }, query.GetOrderedWithNoDeleted(x => x.Title, 0, 2));
        }
    }
}
