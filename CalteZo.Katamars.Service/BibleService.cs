using System.Linq.Expressions;
using System.Text;
using CalteZo.Katamars.Shared;
using Microsoft.EntityFrameworkCore;

namespace CalteZo.Katamars.Service;

/// <summary>
/// The Bible text and the media of bible.db.
/// </summary>
public class BibleService
{
    /// <summary>
    /// The word with its common Arabic spelling variants: each alef form (أ إ آ ا), ta marbuta or
    /// ha, alef maqsura or ya of the word swapped, one letter at a time, for the others of its
    /// group. For example "ايمان" also gives "أيمان", "إيمان" and "آيمان".
    /// </summary>
    public static List<string> GetSimilarArabicWords(string word)
    {
        var words = new List<string> { word };
        var groups = new[] { "أإآا", "ةه", "ىي" };
        for (int i = 0; i < word.Length; i++)
        {
            var forms = groups.FirstOrDefault(g => g.Contains(word[i])) ?? string.Empty;
            words.AddRange(forms.Select(form => word.Remove(i, 1).Insert(i, form.ToString())));
        }
        return words.Distinct().ToList();
    }

    /// <summary>
    /// Renders the passage's verses. showVerseNumbers puts each verse's number before it;
    /// allSelectedLanguages gives every selected language, otherwise Arabic only; continuous
    /// gives one paragraph a language, otherwise one a verse and language.
    /// </summary>
    public static async Task<BibleReading> GetBibleReadingsAsync(Reading reading, List<LanguageFont> languageSettings, bool showVerseNumbers, bool allSelectedLanguages, bool continuous)
    {
        using var context = new BibleDbContext();
        var verses = await context.Bible
            .Where(b => b.BookId == reading.BookId &&
                (b.ChapterNo > reading.FromChapterNo || (b.ChapterNo == reading.FromChapterNo && b.VerseNo >= reading.FromVerseNo)) &&
                (b.ChapterNo < reading.ToChapterNo || (b.ChapterNo == reading.ToChapterNo && b.VerseNo <= reading.ToVerseNo)))
            .OrderBy(b => b.ChapterNo).ThenBy(b => b.VerseNo)
            .ToListAsync();
        return new BibleReading
        {
            BookName = reading.BookName,
            RefText = reading.RefText,
            Text = RenderVerses(verses, languageSettings, showVerseNumbers, allSelectedLanguages, continuous)
        };
    }

    internal static string RenderVerses(List<Bible> verses, List<LanguageFont> languageSettings, bool showVerseNumbers, bool allSelectedLanguages, bool continuous)
    {
        var fonts = allSelectedLanguages
            ? languageSettings.Where(l => l.IsSelected && l.Language != Languages.None).ToList()
            : languageSettings.Where(l => l.Language == Languages.Arabic).Take(1).ToList();
        string Text(Bible verse, Languages language) => (showVerseNumbers ? $"({verse.VerseNo}) " : "") + GetVerseText(verse, language);
        string Paragraph(LanguageFont font, string text) => $"""<p dir="{(font.IsRtl ? "rtl" : "ltr")}" style="font-family:'{font.FontName}';color:{font.Color};font-size:{font.FontSize}pt;">{text}</p>""";
        var sb = new StringBuilder();
        if (continuous)
        {
            fonts.ForEach(font => sb.Append(Paragraph(font, string.Join(" ", verses.Select(v => Text(v, font.Language))))));
        }
        else
        {
            verses.ForEach(verse => fonts.ForEach(font => sb.Append(Paragraph(font, Text(verse, font.Language)))));
        }
        return sb.ToString();
    }

    private static string GetVerseText(Bible verse, Languages language) => language switch
    {
        Languages.Arabic => verse.Arabic,
        Languages.ArabicDecorated => verse.ArabicDecorated,
        Languages.ArabicVaditSmith => verse.ArabicVaditSmith,
        Languages.Coptic => verse.Coptic,
        Languages.French => verse.French,
        Languages.German => verse.German,
        Languages.Greek => verse.Greek,
        Languages.Hebrew => verse.Hebrew,
        Languages.Italian => verse.Italian,
        Languages.KJV => verse.KJV,
        Languages.NewKJV => verse.NewKJV,
        _ => string.Empty
    };

    /// <summary>
    /// All books in order, each with its number of chapters.
    /// </summary>
    public async Task<List<Book>> GetBookListAsync()
    {
        using var context = new BibleDbContext();
        var chapters = await context.BookStats.GroupBy(s => s.BookId).Select(g => new { BookId = g.Key, Count = g.Count() }).ToDictionaryAsync(g => g.BookId, g => g.Count);
        var books = await context.Books.OrderBy(b => b.BookId).ToListAsync();
        books.ForEach(b => b.ChaptersCount = chapters.GetValueOrDefault(b.BookId));
        return books;
    }

    /// <summary>
    /// All books (0), the Old Testament (101), the New Testament (102), then the sections.
    /// </summary>
    public async Task<List<Section>> GetSectionListAsync()
    {
        using var context = new BibleDbContext();
        var sections = new List<Section>
        {
            new Section { SectionId = 0, Title = Resources.All },
            new Section { SectionId = 101, Title = Resources.Old },
            new Section { SectionId = 102, Title = Resources.New }
        };
        sections.AddRange(await context.Sections.OrderBy(s => s.SectionId).ToListAsync());
        return sections;
    }

    /// <summary>
    /// A chapter's verses with its headers and word notes; chapter 0 is the book's introduction
    /// alone, and a ToVerseNo of 0 means up to the chapter's end.
    /// </summary>
    public async Task<Chapter> GetChapterAsync(ChapterRequest request)
    {
        using var context = new BibleDbContext();
        var chapter = new Chapter
        {
            Intro = await context.Books.Where(b => b.BookId == request.BookId).Select(b => b.Intro).FirstOrDefaultAsync()
        };
        if (request.ChapterNo == 0)
        {
            return chapter;
        }
        int toVerseNo = request.ToVerseNo == 0 ? int.MaxValue : request.ToVerseNo;
        chapter.Verses = await context.Bible
            .Where(b => b.BookId == request.BookId && b.ChapterNo == request.ChapterNo && b.VerseNo >= request.FromVerseNo && b.VerseNo <= toVerseNo)
            .OrderBy(b => b.VerseNo).ToListAsync();
        chapter.Headers = await context.BibleHeaders.Where(h => h.BookId == request.BookId && h.ChapterNo == request.ChapterNo).ToListAsync();
        chapter.Words = await context.BibleWords.Where(w => w.BookId == request.BookId && w.ChapterNo == request.ChapterNo).ToListAsync();
        return chapter;
    }

    /// <summary>
    /// The verses a verse refers to, each with its Arabic text.
    /// </summary>
    public async Task<List<VerseReference>> GetVerseReferencesAsync(int bookId, int chapterNo, int verseNo)
    {
        using var context = new BibleDbContext();
        return await context.BibleVerseReferences
            .Where(r => r.BookID == bookId && r.ChapterNo == chapterNo && r.VerseNo == verseNo)
            .Select(r => new VerseReference
            {
                Ref = r.RefText,
                Text = context.Bible.Where(b => b.BookId == r.RefBookId && b.ChapterNo == r.RefChapterNo && b.VerseNo == r.RefVerseNo).Select(b => b.Arabic).FirstOrDefault()
            }).ToListAsync();
    }

    /// <summary>
    /// The verses of the chosen books that hold every comma-separated word of the filter in the
    /// chosen language; Arabic text is matched on its normalized column in any common spelling.
    /// Each result links to {apiEndpoint}/{book}/{chapter}/{verse}/{verse}.
    /// </summary>
    public async Task<BibleSearchResult> SearchAsync(SearchRequest request, string apiEndpoint)
    {
        var words = (request.Filter ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        if (words.Length == 0)
        {
            return new BibleSearchResult();
        }
        Expression<Func<Bible, string>> column = request.Language switch
        {
            Languages.Arabic => b => b.ArabicNormalized,
            Languages.ArabicDecorated => b => b.ArabicDecoratedNormalized,
            Languages.ArabicVaditSmith => b => b.ArabicVaditSmithNormalized,
            Languages.Coptic => b => b.Coptic,
            Languages.French => b => b.French,
            Languages.German => b => b.German,
            Languages.Greek => b => b.Greek,
            Languages.Hebrew => b => b.Hebrew,
            Languages.Italian => b => b.Italian,
            Languages.KJV => b => b.KJV,
            Languages.NewKJV => b => b.NewKJV,
            _ => b => b.Arabic
        };
        bool isArabic = request.Language is Languages.Arabic or Languages.ArabicDecorated or Languages.ArabicVaditSmith;
        using var context = new BibleDbContext();
        var query = context.Bible.Where(b => request.Books.Contains(b.BookId));
        foreach (var word in words)
        {
            var predicate = PredicateBuilder.False<Bible>();
            foreach (var spelling in isArabic ? GetSimilarArabicWords(word) : new List<string> { word })
            {
                predicate = predicate.Or(b => column.Invoke(b).Contains(spelling));
            }
            query = query.Where(predicate.Expand());
        }
        var verses = await query.OrderBy(b => b.BookId).ThenBy(b => b.ChapterNo).ThenBy(b => b.VerseNo).ToListAsync();
        var books = await context.Books.ToDictionaryAsync(b => b.BookId, b => b.BookName);
        var sb = new StringBuilder();
        foreach (var verse in verses)
        {
            sb.Append($"""<div><a href="{apiEndpoint}/{verse.BookId}/{verse.ChapterNo}/{verse.VerseNo}/{verse.VerseNo}">{books.GetValueOrDefault(verse.BookId)} {verse.ChapterNo}:{verse.VerseNo}</a> {GetVerseText(verse, request.Language)}</div>""");
        }
        return new BibleSearchResult { Count = verses.Count, Result = sb.ToString() };
    }

    /// <summary>
    /// The base path of the audio files, from the KatamarsAudioPath setting.
    /// </summary>
    public async Task<string> GetKatamarsAudioPathAsync()
    {
        using var context = new BibleDbContext();
        return await context.Settings.Where(s => s.Name == "KatamarsAudioPath").Select(s => s.Value).FirstOrDefaultAsync() ?? string.Empty;
    }

    /// <summary>
    /// The top audio categories, each with its sub-categories.
    /// </summary>
    public async Task<List<AudioCategory>> GetAudioCategoriesAsync()
    {
        using var context = new BibleDbContext();
        var categories = await context.AudioCategories.OrderBy(c => c.Id).ToListAsync();
        var topCategories = categories.Where(c => c.ParentId == 0).ToList();
        topCategories.ForEach(top => top.SubCategories = categories.Where(c => c.ParentId == top.Id).ToList());
        return topCategories;
    }

    /// <summary>
    /// The audios of a category, of one of its sub-categories unless subCategoryId is 0.
    /// </summary>
    public async Task<List<Audio>> GetAudiosAsync(int categoryId, int subCategoryId, int typeId)
    {
        using var context = new BibleDbContext();
        return await context.Audios
            .Where(a => a.CategoryId == categoryId && a.TypeId == typeId && (subCategoryId == 0 || a.SubCategoryId == subCategoryId))
            .OrderBy(a => a.Id).ToListAsync();
    }

    public async Task<List<PictureCategory>> GetPictureCategoriesAsync()
    {
        using var context = new BibleDbContext();
        return await context.PictureCategories.OrderBy(c => c.Id).ToListAsync();
    }

    public async Task<List<Picture>> GetPicturesAsync(int categoryId)
    {
        using var context = new BibleDbContext();
        return await context.Pictures.Where(p => p.CategoryId == categoryId).OrderBy(p => p.Id).ToListAsync();
    }

    public async Task<List<MapCategory>> GetMapCategoriesAsync()
    {
        using var context = new BibleDbContext();
        return await context.MapCategories.OrderBy(c => c.Id).ToListAsync();
    }

    public async Task<List<Map>> GetMapsAsync(int categoryId)
    {
        using var context = new BibleDbContext();
        return await context.Maps.Where(m => m.CategoryId == categoryId).OrderBy(m => m.Id).ToListAsync();
    }

    public async Task<List<FlashMapCategory>> GetFlashMapCategoriesAsync()
    {
        using var context = new BibleDbContext();
        return await context.FlashMapCategories.OrderBy(c => c.Id).ToListAsync();
    }

    public async Task<List<FlashMap>> GetFlashMapsAsync(int categoryId)
    {
        using var context = new BibleDbContext();
        return await context.FlashMaps.Where(m => m.CategoryId == categoryId).OrderBy(m => m.Id).ToListAsync();
    }
}
