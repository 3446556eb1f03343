using CalteZo.Katamars.Shared;
using Microsoft.EntityFrameworkCore;

namespace CalteZo.Katamars.Service;

public class ExplainService
{
    /// <summary>
    /// The commentary of a chapter from the chosen source, or "" when it has none.
    /// </summary>
    public async Task<string> GetExplainAsync(int bookId, int chapterNo, ExplainSources source)
    {
        using var context = new ExplainDbContext();
        IQueryable<Explain> explains = source switch
        {
            ExplainSources.FatherAnthoniousFakry => context.Explain2,
            ExplainSources.StMarkKiloptra => context.Explain3,
            _ => context.Explain1
        };
        return await explains.Where(e => e.BookId == bookId && e.ChapterNo == chapterNo).Select(e => e.Text).FirstOrDefaultAsync() ?? string.Empty;
    }
}
