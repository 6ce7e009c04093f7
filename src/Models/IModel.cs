/*
 * Fields every stored model has: a string Id for lookups, a Deleted flag that reads filter on, and
 * CreatedAt for default ordering.
 */
using System;

namespace Melrinix.Common.Abstractions.Models
{
    public interface IModel
    {
        public string Id { get; set; }

        public bool Deleted { get; set; }

        public DateTimeOffset CreatedAt { get; set; }

    }
}
