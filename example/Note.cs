/*
 * Notes are stored models that add a Title to what Model carries.
 */
using Melrinix.Common.Abstractions.Models;

namespace Melrinix.Common.Abstractions.Example
{
    public class Note : Model
    {
        public string Title { get; set; }
    }
}
