/*
 * Searches and renders entries from dictionary, encyclopedia, theology, Bible-word and
 * Bible-header tables. Each list method orders rows by their word text, projects only Id and that
 * text, optionally keeps rows containing any spelling variant from
 * BibleService.GetSimilarArabicWords, and returns the first top matches. Description methods load
 * one row by id and wrap its text in right-to-left HTML paragraphs styled from the KatamarsOptions
 * language entries; the Bible ones also append verse text from BibleService.GetBibleReadingsAsync.
 * Every method creates and disposes its own database context, so no state is shared between calls.
 */
using CalteZo.Katamars.Service.Data;
using CalteZo.Katamars.Shared;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CalteZo.Katamars.Service
{
    public class DictionaryService
    {
        /// <summary>
        /// The projection leaves out Description, so listing stays light and the text is fetched
        /// later by id through GetEncyclopediaDescriptionAsync.
        /// </summary>
        public async Task<List<Encyclopedia>> GetEncyclopediaAsync(string filter, int top)
        {
            using (var context = new DictionariesDbContext())
            {
                var data = context.Encyclopedia.OrderBy(t => t.Words).Select(t => new Encyclopedia() { Id = t.Id, Words = t.Words });

                if (!string.IsNullOrEmpty(filter))
                {
                    // The filter is widened to spelling variants, and a row is kept when its Words
                    // contains at least one of them, since each variant is ORed onto the starting
                    // predicate.
                    var similarWords = BibleService.GetSimilarArabicWords(filter);
                    var predicate = PredicateBuilder.False<Encyclopedia>();
                    foreach (var w in similarWords)
                    {
                        // The lambda captures the foreach variable, which C# creates anew on each
                        // iteration, so every OR term keeps its own word.
                        predicate = predicate.Or(t => t.Words.Contains(w));
                    }
                    data = data.Where(predicate);
                }

                // Take runs after ordering and filtering, so with top 20 the result is the first
                // 20 matches in Words order, and the query executes inside the using block while
                // the context is still open.
                return await data.Take(top).ToListAsync();
            }
        }
  
        public async Task<string> GetEncyclopediaDescriptionAsync(int id, KatamarsOptions options)
        {
            // First throws if the options hold no Arabic entry, so at least one must be
            // configured.
            var arabicSettings = options.Languages.First(i => i.Language == Languages.Arabic);

            using (var context = new DictionariesDbContext())
            {
                // The id is expected to match a row; otherwise description is null and the Replace
                // below throws.
                var description = await context.Encyclopedia.Where(t => t.Id == id).Select(t => t.Description).FirstOrDefaultAsync();
                // Character 10 is a line feed, so "a\nb" becomes "a <br/>b" and line breaks
                // survive in HTML; carriage returns are left as they are.
                description = description.Replace($"{ Convert.ToChar(10)}", " <br/>");
                description = $"<p dir=\"rtl\" style=\"font-family:'{arabicSettings.FontName}';color:{arabicSettings.Color};font-size:{arabicSettings.FontSize}pt;\">{description}</p>";

                return description;
            }
        }

        /// <summary>
        /// Same search as GetEncyclopediaAsync, run against the Dictionaries table.
        /// </summary>
        public async Task<List<Dictionary>> GetDictionaryAsync(string filter, int top)
        {
            using (var context = new DictionariesDbContext())
            {
                var data = context.Dictionaries.OrderBy(t => t.Words).Select(t => new Dictionary() { Id = t.Id, Words = t.Words });

                if (!string.IsNullOrEmpty(filter))
                {
                    var similarWords = BibleService.GetSimilarArabicWords(filter);
                    var predicate = PredicateBuilder.False<Dictionary>();
                    foreach (var w in similarWords)
                    {
                        predicate = predicate.Or(t => t.Words.Contains(w));
                    }
                    data = data.Where(predicate);
                }

                return await data.Take(top).ToListAsync();
                
            }
        }
        
        /// <summary>
        /// Same rendering as GetEncyclopediaDescriptionAsync, with text read from the Dictionaries
        /// table.
        /// </summary>
        public async Task<string> GetDictionaryDescriptionAsync(int id, KatamarsOptions options)
        {
            var arabicSettings = options.Languages.First(i => i.Language == Languages.Arabic);

            using (var context = new DictionariesDbContext())
            {
                var description = await context.Dictionaries.Where(t => t.Id == id).Select(t => t.Description).FirstOrDefaultAsync();
                description = description.Replace($"{ Convert.ToChar(10)}", " <br/>");
                description = $"<p dir=\"rtl\" style=\"font-family:'{arabicSettings.FontName}';color:{arabicSettings.Color};font-size:{arabicSettings.FontSize}pt;\">{description}</p>";

                return description;
            }
        }                

        /// <summary>
        /// Same search pattern, but on BibleWords from the Bible database, matching on the Word
        /// column.
        /// </summary>
        public async Task<List<BibleWord>> GetBibleWordsAsync(string filter, int top)
        {
            using (var context = new BibleDbContext())
            {
                var data = context.BibleWords.OrderBy(t => t.Word).Select(t => new BibleWord() { Id = t.Id, Word = t.Word });

                if (!string.IsNullOrEmpty(filter))
                {
                    var similarWords = BibleService.GetSimilarArabicWords(filter);
                    var predicate = PredicateBuilder.False<BibleWord>();
                    foreach (var w in similarWords)
                    {
                        predicate = predicate.Or(t => t.Word.Contains(w));
                    }
                    data = data.Where(predicate);
                }

                return await data.Take(top).ToListAsync();
            }
        }

        public async Task<string> GetBibleWordDescriptionAsync(int id, KatamarsOptions options)
        {
            // All five lookups use First, so the options must hold Arabic, Greek, Hebrew,
            // DefaultHeader and ReadingReferences entries, or the call throws before any database
            // work.
            var arabicSettings = options.Languages.First(i => i.Language == Languages.Arabic);
            var headerSettings = options.Languages.First(i => i.FontSection == FontSections.DefaultHeader);
            var greekSettings = options.Languages.First(i => i.Language == Languages.Greek);
            var hebrewSettings = options.Languages.First(i => i.Language == Languages.Hebrew);
            var readingReferencesSettings = options.Languages.First(i => i.FontSection == FontSections.ReadingReferences);

            using (var context = new BibleDbContext())
            {
                // An unknown id falls back to an empty BibleWord, which yields paragraphs with no
                // text rather than an exception.
                var entity = await context.BibleWords.Where(t => t.Id == id).FirstOrDefaultAsync() ?? new BibleWord();
                // Only the first reference row is used, as a single verse: chapter 3 verse 16
                // gives a range from 3:16 to 3:16. With no reference an empty Reading is passed
                // on.
                var reading = await context.BibleWordRefereces.Where(r => r.BibleWordId == id).Select(r => new Reading() { BookId = r.BookId, FromChapterNo = r.ChapterNo, ToChapterNo = r.ChapterNo, RefText = r.RefText, ToVerseNo = r.VerseNo, FromVerseNo = r.VerseNo, Id = id }).FirstOrDefaultAsync() ?? new Reading();
                // The book name is looked up separately by BookId and stays null when no book
                // matches.
                reading.BookSymbolEN = await context.Books.Where(b => b.BookId == reading.BookId).Select(b => b.BookName).FirstOrDefaultAsync();


                // Four centered paragraphs follow in order: the word in header style, then its
                // Greek, Hebrew and Arabic description, each in its own language style.
                var description = $"<p dir=\"rtl\" style=\"text-align:center;font-family:'{headerSettings.FontName}';color:{headerSettings.Color};font-size:{headerSettings.FontSize}pt;\">{entity.Word}</p>" +
                    $"<p dir=\"rtl\" style=\"text-align:center;font-family:'{greekSettings.FontName}';color:{greekSettings.Color};font-size:{greekSettings.FontSize}pt;\">{entity.Greek}</p>" +
                    $"<p dir=\"rtl\" style=\"text-align:center;font-family:'{hebrewSettings.FontName}';color:{hebrewSettings.Color};font-size:{hebrewSettings.FontSize}pt;\">{entity.Hebrew}</p>" +
                    $"<p dir=\"rtl\" style=\"text-align:center;font-family:'{arabicSettings.FontName}';color:{arabicSettings.Color};font-size:{arabicSettings.FontSize}pt;\">{entity.Description}</p>";

                // The reading and the full language list are handed over, and the result supplies
                // RefText and Text for the closing part.
                var bibleReading = await BibleService.GetBibleReadingsAsync(reading, options.Languages, false, false, false);

                // The reference line gets the ReadingReferences style, and the returned Text is
                // appended as is after it.
                description += $"<p dir=\"rtl\" style=\"text-align:center;font-family:'{readingReferencesSettings.FontName}';color:{readingReferencesSettings.Color};font-size:{readingReferencesSettings.FontSize}pt;\">{bibleReading.RefText}</p>{bibleReading.Text}";

                return description;
            }
        }

        /// <summary>
        /// Same search pattern over BibleHeaders, matching and ordering on Header.
        /// </summary>
        public async Task<List<BibleHeader>> GetBibleHeadersAsync(string filter, int top)
        {
            using (var context = new BibleDbContext())
            {
                var data = context.BibleHeaders.OrderBy(t => t.Header).Select(t => new BibleHeader() { Id = t.Id, Header = t.Header });

                if (!string.IsNullOrEmpty(filter))
                {
                    var similarWords = BibleService.GetSimilarArabicWords(filter);
                    var predicate = PredicateBuilder.False<BibleHeader>();
                    foreach (var w in similarWords)
                    {
                        predicate = predicate.Or(t => t.Header.Contains(w));
                    }
                    data = data.Where(predicate);
                }

                return await data.Take(top).ToListAsync();
            }
        }

        public async Task<string> GetBibleHeaderDescriptionAsync(int id, KatamarsOptions options)
        {

            var headerSettings = options.Languages.First(i => i.FontSection == FontSections.DefaultHeader);
            // The main header is styled with the Arabic language entry; like the other two
            // lookups, it throws if missing.
            var mainHeaderSettings = options.Languages.First(i => i.Language == Languages.Arabic);
            var readingReferencesSettings = options.Languages.First(i => i.FontSection == FontSections.ReadingReferences);

            using (var context = new BibleDbContext())
            {
                // No fallback exists here, so the id must match a header; a missing row leaves
                // entity and reading null and the steps below throw.
                var entity = await context.BibleHeaders.Where(t => t.Id == id).FirstOrDefaultAsync();
                // The same header row is read again to build the range, spanning FromVerseNo to
                // ToVerseNo within one chapter, for example 5:1 to 5:12.
                var reading = await context.BibleHeaders.Where(r => r.Id == id).Select(r => new Reading() { BookId = r.BookId, FromChapterNo = r.ChapterNo, ToChapterNo = r.ChapterNo, RefText = r.RefText, ToVerseNo = r.ToVerseNo, FromVerseNo = r.FromVerseNo, Id = id }).FirstOrDefaultAsync();
                reading.BookSymbolEN = await context.Books.Where(b => b.BookId == reading.BookId).Select(b => b.BookName).FirstOrDefaultAsync();

                // Header is shown in default header style and MainHeader below it in Arabic style
                // before the verse block.
                var description = $"<p dir=\"rtl\" style=\"text-align:center;font-family:'{headerSettings.FontName}';color:{headerSettings.Color};font-size:{headerSettings.FontSize}pt;\">{entity.Header}</p>" +
                    $"<p dir=\"rtl\" style=\"text-align:center;font-family:'{mainHeaderSettings.FontName}';color:{mainHeaderSettings.Color};font-size:{mainHeaderSettings.FontSize}pt;\">{entity.MainHeader}</p>";

                var bibleReading = await BibleService.GetBibleReadingsAsync(reading, options.Languages, false, false, false);

                description += $"<p dir=\"rtl\" style=\"text-align:center;font-family:'{readingReferencesSettings.FontName}';color:{readingReferencesSettings.Color};font-size:{readingReferencesSettings.FontSize}pt;\">{bibleReading.RefText}</p>{bibleReading.Text}";

                return description;
            }
        }

        /// <summary>
        /// Same search pattern over the Theology table.
        /// </summary>
        public async Task<List<Theology>> GetTheologyAsync(string filter, int top)
        {
            using (var context = new DictionariesDbContext())
            {
                var data = context.Theology.OrderBy(b => b.Words).Select(b => new Theology() { Id = b.Id, Words = b.Words });

                if (!string.IsNullOrEmpty(filter))
                {
                    var similarWords = BibleService.GetSimilarArabicWords(filter);
                    var predicate = PredicateBuilder.False<Theology>();
                    foreach (var w in similarWords)
                    {
                        predicate = predicate.Or(t => t.Words.Contains(w));
                    }
                    data = data.Where(predicate);
                }

                return await data.Take(top).ToListAsync();
            }
        }

        /// <summary>
        /// Unlike the other description methods, the stored text is returned unformatted, with no
        /// HTML wrapping, and is null when no row has that id.
        /// </summary>
        public async Task<string> GetTheologyDescriptionAsync(int id)
        {
            using (var context = new DictionariesDbContext())
            {
                return await context.Theology.Where(t => t.Id == id).Select(t => t.Description).FirstOrDefaultAsync();
            }
        }

        /// <summary>
        /// Returns every QA row with no filter, ordering or limit; the Select is an identity
        /// projection.
        /// </summary>
        public async Task<List<QA>> GetQAsAsync()
        {
            using (var context = new DictionariesDbContext())
            {
                return await context.QAs.Select(i => i).ToListAsync();
            }
        }
    }
}
