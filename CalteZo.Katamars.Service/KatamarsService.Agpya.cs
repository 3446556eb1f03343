/*
 * Loads the rites that have a detail row in the requested language, each with its hymns, from a
 * fresh database context. It then wraps every non-empty description in right-to-left HTML styled
 * with the Arabic font settings.
 */
using CalteZo.Katamars.Shared;
using Microsoft.EntityFrameworkCore;

namespace CalteZo.Katamars.Service
{
    public partial class KatamarsService
    {
        public async Task<List<RiteInfo>> GetAgpyaRite(string language, List<LanguageFont> languageSettings)
        {
            // First throws if languageSettings has no Arabic entry. The Arabic style is used
            // whatever language is requested.
            var languageFont = languageSettings.First(i => i.Language == Languages.Arabic);
            using (var context = new KatamarsDbContext())
            {
                // The join gives one row per matching rite detail. Each row's hymns are gathered
                // by RiteId inside the projection.
                var result = await context.Rites.Join(context.RiteDetails, i => i.Id, j => j.RiteId, (i, j) => new { i, j })
                    .Where(j => j.j.Language == language)
                    .Select(i => new RiteInfo { Id = i.i.Id, Title = i.j.Title, Description = i.j.Description, RiteHymns = context.RiteHymns.Where(k => k.RiteId == i.i.Id).Select(k => new RiteHymn { Id = k.Id, Title = k.Title, FileName = k.FileName, Description = k.Description }).ToList() })
                    .ToListAsync();
                foreach (var item in result)
                {
                    // Null or empty descriptions are left unwrapped.
                    if (!string.IsNullOrEmpty(item.Description))
                    {
                        var description = item.Description;
                        // Character 10 is a line feed, so "a\nb" becomes "a <br/>b".
                        description = description.Replace($"{Convert.ToChar(10)}", " <br/>");
                        item.Description = $"<div dir=\"rtl\" style=\"color:{languageFont.Color}; font-family:'{languageFont.FontName}';font-size:{languageFont.FontSize}pt;\">{description}</div>";
                    }
                }
                return result;
            }
        }
    }
}
