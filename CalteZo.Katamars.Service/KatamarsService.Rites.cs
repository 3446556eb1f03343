/*
 * Loads rites and their hymns from the database for one language. GetRiteAsync shapes a single
 * rite with hymn titles in the requested language in one query. GetRitesAsync loads every rite for
 * the language, then replaces each hymn title with the one GetRiteHymnAsync returns.
 */
using CalteZo.Katamars.Shared;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using System.Data.Common;
using System.Linq.Expressions;

namespace CalteZo.Katamars.Service;

public partial class KatamarsService
{
    /// <summary>
    /// Returns null when no detail row matches both the rite and the language. Hymns are matched on
    /// the detail row's rite.
    /// </summary>
    public async Task<RiteInfo> GetRiteAsync(string language, Shared.Rites rite)
    {
        using var context = new KatamarsDbContext();

        // A hymn's title is null when it has no detail row in the requested language.
        return await context.RiteDetails.Where(rd => rd.RiteId == (int)rite && rd.Language == language).Select(rd => new RiteInfo
        {
            Id = rd.RiteId,
            Title = rd.Title,
            Description = rd.Description,
            RiteHymns = context.RiteHymns.Where(rh => rh.RiteId == rd.RiteId).Select(rh => new RiteHymn
            {
                Id = rh.Id,
                Title = context.RiteHymnDetails.Where(i => i.RiteHymnId == rh.Id && i.Language == language).Select(i => i.Title).FirstOrDefault(),
                FileName = rh.FileName,
            }).ToList()
        }).FirstOrDefaultAsync();
    }

    public async Task<List<RiteInfo>> GetRitesAsync(string language, List<LanguageFont> languageSettings)
    {
        using var context = new KatamarsDbContext();

        // These hymn titles come from English rows and are placeholders until the step below
        // overwrites them.
        var rites = await context.RiteDetails.Where(rd => rd.Language == language).Select(rd => new RiteInfo
        {
            Id = rd.RiteId,
            Title = rd.Title,
            Description = rd.Description,
            RiteHymns = context.RiteHymns.Where(rh => rh.RiteId == rd.RiteId).Select(rh => new RiteHymn
            {
                Id = rh.Id,
                Title = context.RiteHymnDetails.Where(i => i.RiteHymnId == rh.Id && i.Language == "English").FirstOrDefault()!.Title,
                FileName = rh.FileName
            }).ToList()
        }).ToListAsync();

        // One call per hymn across all rites runs concurrently; for example, three rites with four
        // hymns each start twelve calls. With no hymns, the wait finishes at once.
        await Task.WhenAll(rites.SelectMany(ri => ri.RiteHymns.Select(async rh => {
            var riteHymn = await GetRiteHymnAsync(rh.Id, language, languageSettings);
            rh.Title = riteHymn.Title;
        })));

        // The titles were set in place on these objects.
        return rites;
    }
}
