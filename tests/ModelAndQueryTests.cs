using Melrinix.Common.Abstractions.Models;
using System;
using Xunit;

namespace Melrinix.Common.Abstractions.Tests
{
    public class ModelAndQueryTests
    {
        private class Record : Model { }

        [Fact]
        public void IdKeepsAGuidAndRejectsAnythingElse()
        {
            var id = Guid.NewGuid().ToString();
            Assert.Equal(id, new Record { Id = id }.Id);
            Assert.Equal("Id", Assert.Throws<ArgumentException>(() => new Record { Id = "not a guid" }).ParamName);
            Assert.Equal("Id", Assert.Throws<ArgumentException>(() => new Record { Id = null }).ParamName);
        }
    }
}
