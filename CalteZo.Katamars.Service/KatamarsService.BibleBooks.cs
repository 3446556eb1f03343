/*
 * Lists Bible books in id order, each with its per-chapter verse counts, optionally narrowed to
 * titles containing any of the words BibleService.GetSimilarArabicWords returns for the filter.
 */
using CalteZo.Katamars.Shared;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace CalteZo.Katamars.Service;

public partial class KatamarsService
{
    public async Task<List<BibleBook>> GetBibleBookListByFilterAsync(string filter)
    {
        using (BibleDbContext context = new())
        {
            // Each book's Chapters list holds verse counts ordered by chapter number, built by a
            // correlated subquery inside one database query.
            var expression = context.Books
                .OrderBy(b => b.BookId)
                .Select(b => new BibleBook
                {
                    Id = b.BookId,
                    Title = b.BookName,
                    Chapters = context.BookStats
                        .Where(s => s.BookId == b.BookId)
                        .OrderBy(s => s.ChapterNo)
                        .Select(s => s.VersesCount)
                        .ToList()
                });

            if (!string.IsNullOrEmpty(filter))
            {
                var similarWords = BibleService.GetSimilarArabicWords(filter);
                // Starting from false means only OR-ed word matches let a book through, so an
                // empty word list returns no books.
                var predicate = PredicateBuilder.False<BibleBook>();
                foreach (var key in similarWords)
                {
                    // The foreach variable is fresh each iteration, so every lambda keeps its own
                    // word.
                    predicate = predicate.Or(t => t.Title.Contains(key));
                }
                expression = expression.Where(predicate);
            }

            return await expression.ToListAsync();
        }
    }
}
