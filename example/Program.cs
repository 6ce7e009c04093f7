/*
 * Runs the note service end to end over an in-memory store, with one note per command-line
 * argument: it shows a non-GUID id being rejected, adds the notes, prints paged reads, then edits,
 * soft-deletes and replaces notes.
 */
using Melrinix.Common.Abstractions.Example;
using System;
using System.Collections.Generic;
using System.Linq;

var repository = new NoteRepository(new InMemoryDataAccessor());
var service = new NoteService(repository);

try
{
    new Note { Id = "note-1" };
}
catch (ArgumentException e)
{
    Console.WriteLine($"Rejected id: {e.Message}");
}

var start = DateTimeOffset.Now;
Note NewNote(string title, int minutes) => new Note { Id = Guid.NewGuid().ToString(), Title = title, CreatedAt = start.AddMinutes(minutes) };
// Select passes each argument's index as the minutes, so with arguments a and b, b is created a
// minute later and is listed first.
var notes = args.Select(NewNote).ToList();
try
{
    // With no arguments the list is empty, which the service rejects, so the program stops here.
    service.Add(notes);
}
catch (ArgumentNullException e)
{
    Console.WriteLine($"Rejected notes: {e.Message}");
    return;
}

Print("All, newest first", service.GetAll(0));
Print("Ordered by title", service.GetOrdered(x => x.Title, 0));
Print("Titles with \"a\"", service.GetFiltered(x => x.Title.Contains("a"), 0));
Console.WriteLine($"Selected titles: {string.Join(", ", repository.GetSelectedFields(x => true, x => x.Title, 0))}");

notes[0].Title += " (edited)";
service.Update(notes[0]);
service.Remove(notes[^1]);
Print("After update and removal", service.GetAll(0));
Print("With deleted", service.GetWithDeleted(0));

service.Replace(notes[0], NewNote("follow up", notes.Count));
Print("After replacing the first note", service.GetAll(0));

static void Print(string heading, IEnumerable<Note> notes) =>
    Console.WriteLine($"{heading}: {string.Join(", ", notes.Select(x => x.Deleted ? $"{x.Title} (deleted)" : x.Title))}");
