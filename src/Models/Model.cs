/*
 * Base IModel class whose Id setter passes each assigned value, with the property name, through
 * GetGuidOrThrowException and stores the result.
 */
using Melrinix.Common.Extensions;
using System;

namespace Melrinix.Common.Abstractions.Models
{
    public abstract class Model : IModel
    {
        private string _id;
        public string Id { get => _id; set => _id = value.GetGuidOrThrowException(nameof(Id)); }

        public bool Deleted { get; set; }

        public DateTimeOffset CreatedAt { get; set; }
    }
}
