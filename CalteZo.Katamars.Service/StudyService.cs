/*
 * Reads sermon data from the studies database, and each method opens its own StudiesDbContext,
 * which is disposed when the method returns. Categories and sermons come back as entity lists. A
 * sermon's description is built as one HTML string from its title, its text and each passage its
 * references point to. Each passage is fetched through BibleService and styled with fonts looked
 * up in the reader's options.
 */
using CalteZo.Katamars.Shared;
using Microsoft.EntityFrameworkCore;

namespace CalteZo.Katamars.Service;

public class StudyService
{
    /// <summary>
    /// The sermon categories whose name holds the filter; all of them for an empty filter.
    /// </summary>
    public async Task<List<SermonCategory>> GetSermonCategoriesAsync(string filter)
    {
        using var context = new StudiesDbContext();
        // The filter test sits inside the query. For a null or empty filter its first half is true
        // for every row. Otherwise a row passes only if its Category contains the text. Results
        // are sorted by Category.
        return await context.SermonCategories
            .Where(c => string.IsNullOrEmpty(filter) || c.Category.Contains(filter))
            .OrderBy(c => c.Category).ToListAsync();
    }

    public async Task<List<Sermon>> GetSermonsAsync(int categoryId)
    {
        using var context = new StudiesDbContext();
        // An unknown category gives an empty list, and sermons come back in Id order.
        return await context.Sermons.Where(s => s.CategoryId == categoryId).OrderBy(s => s.Id).ToListAsync();
    }

    /// <summary>
    /// The sermon's title and text, then each passage it quotes with its reference.
    /// </summary>
    public async Task<string> GetSermonDescriptionAsync(int id, KatamarsOptions options)
    {
        // First throws InvalidOperationException when the options have no entry for the default
        // header, Arabic or reading references. These lookups run before the sermon is read, so
        // incomplete options fail even for an unknown id.
        var headerSettings = options.Languages.First(i => i.FontSection == FontSections.DefaultHeader);
        var arabicSettings = options.Languages.First(i => i.Language == Languages.Arabic);
        var readingReferencesSettings = options.Languages.First(i => i.FontSection == FontSections.ReadingReferences);
        using var context = new StudiesDbContext();
        var sermon = await context.Sermons.FirstOrDefaultAsync(s => s.Id == id);
        // An unknown id gives an empty string, not null.
        if (sermon is null)
        {
            return string.Empty;
        }
        // Each line feed (char 10) in the text becomes " <br/>" so line breaks show in HTML. A
        // null Text leaves the second paragraph empty. Font sizes are written in points.
        var description = $"<p dir=\"rtl\" style=\"text-align:center;font-family:'{headerSettings.FontName}';color:{headerSettings.Color};font-size:{headerSettings.FontSize}pt;\">{sermon.Title}</p>" +
            $"<p dir=\"rtl\" style=\"font-family:'{arabicSettings.FontName}';color:{arabicSettings.Color};font-size:{arabicSettings.FontSize}pt;\">{sermon.Text?.Replace($"{Convert.ToChar(10)}", " <br/>")}</p>";
        // References are read in Id order and each passage is awaited in turn, so the passages
        // keep that order in the result.
        foreach (var r in await context.SermonReferences.Where(r => r.SermonId == id).OrderBy(r => r.Id).ToListAsync())
        {
            // The reference's range and RefText are copied into a new Reading with Id 0, which is
            // only passed to BibleService.
            var reading = await BibleService.GetBibleReadingsAsync(new Reading
            {
                BookId = r.BookId,
                FromChapterNo = r.FromChapterNo,
                FromVerseNo = r.FromVerseNo,
                ToChapterNo = r.ToChapterNo,
                ToVerseNo = r.ToVerseNo,
                RefText = r.RefText
            }, options.Languages, true, true, false);
            description += $"<p dir=\"rtl\" style=\"text-align:center;font-family:'{readingReferencesSettings.FontName}';color:{readingReferencesSettings.Color};font-size:{readingReferencesSettings.FontSize}pt;\">{reading.RefText}</p>{reading.Text}";
        }
        return description;
    }
}
