/*
 * Builds the HTML content for the events of one Holy Week day. For each reading stored for that
 * day, it loads the reading's "AR" detail record for the title and subtitle. It then builds the
 * description from up to three blocks: the detail's own text, a psalm section, and Bible readings
 * fetched through GetBibleReadingsAsync. Every block is styled inline from the supplied language
 * font settings.
 */
using CalteZo.Katamars.Shared;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace CalteZo.Katamars.Service
{
    public partial class KatamarsService
    {
        public async Task<List<HolyWeekDayEvent>> GetHolyWeekDayEvents(int day, List<LanguageFont> languageSettings)
        {
            // First throws when nothing matches, so languageSettings must hold Arabic, English,
            // holy-week titles and holy-week psalms entries.
            var arabicFont = languageSettings.First(i => i.Language == Languages.Arabic);
            var englishFont = languageSettings.First(i => i.Language == Languages.English);
            var titlesFont = languageSettings.First(i => i.FontSection == FontSections.HolyWeekTitles);
            var psalmsFont = languageSettings.First(i => i.FontSection == FontSections.HolyWeekPsalms);
            using (var ctx = new KatamarsDbContext())
            {
                var holyWeekReadings = await ctx.HolyWeekReadings.Where(r => r.Day == day).ToListAsync();
                var holyWeekDayEvents = new List<HolyWeekDayEvent>();
                foreach (var r in holyWeekReadings)
                {
                    // Runs one query per reading and picks the detail whose language code is "AR".
                    var readingDetail = await ctx.HolyWeekReadingDetails.Where(d => d.HolyWeekReadingId == r.Id && d.Langauge == "AR").FirstOrDefaultAsync();
                    HolyWeekDayEvent dayEvent = new HolyWeekDayEvent { Id = r.Id, Title = readingDetail.Title, SubTitle = readingDetail.SubTitle };
                    // Checked against the raw subtitle before the parentheses below are added,
                    // which would stop the match.
                    if(readingDetail.SubTitle == "الطرح")
                    {
                        dayEvent.ShowDelimiter = true;
                    }
                    // Parentheses are added only when a title is present too, e.g. subtitle "Y"
                    // with a title becomes "(Y)".
                    if (!String.IsNullOrEmpty(dayEvent.Title) && !string.IsNullOrEmpty(dayEvent.SubTitle))
                    {
                        dayEvent.SubTitle = $"({dayEvent.SubTitle})";
                    }
                    var description = readingDetail.Description;
                    if (!string.IsNullOrEmpty(description))
                    {
                        // Line feeds become " <br/>" so breaks survive in HTML, e.g. "a\nb"
                        // becomes "a <br/>b".
                        description = description.Replace(Convert.ToChar(10).ToString(), " <br/>");
                        description = $"<div dir=\"rtl\" ><span dir=\"rtl\" style=\"color:{arabicFont.Color}; font-family:'{arabicFont.FontName}';font-size:{arabicFont.FontSize}pt;\">{description}</span></div>";
                        dayEvent.Description = description;
                    }

                    // Appending onto a null Description yields just the new text. The Coptic psalm
                    // is styled with the English font.
                    if (!string.IsNullOrEmpty(r.ArabicPsalm))
                    {
                        dayEvent.Description += $"<p dir=\"rtl\" style=\"text-align:center;font-family:'{psalmsFont.FontName}';color:{psalmsFont.Color};font-size:{psalmsFont.FontSize}pt;\">{r.PsalmRefText}</p>" +
                            $"<p dir=\"rtl\" style=\"color:{arabicFont.Color}; font-family:'{arabicFont.FontName}';font-size:{arabicFont.FontSize}pt;\">{r.ArabicPsalm}</p>&nbsp;" +
                            $"<p dir=\"rtl\" style=\"color:{englishFont.Color}; font-family:'{englishFont.FontName}';font-size:{englishFont.FontSize}pt;\">{r.CopticPsalm}</p>&nbsp;";
                    }
                    // The Bible text sits between a centred reference line and a closing line in
                    // the titles font.
                    if (r.Readings is not null)
                    {
                        var bibleReadings = await GetBibleReadingsAsync(r.Readings.Value, languageSettings, true);
                        dayEvent.Description += $"<p dir=\"rtl\" style=\"text-align:center;font-family:'{psalmsFont.FontName}';color:{psalmsFont.Color};font-size:{psalmsFont.FontSize}pt;\">{bibleReadings.RefText}</p>" +
                        bibleReadings.Text +
                        $"<p dir=\"rtl\" style=\"text-align:center;font-family:'{titlesFont.FontName}';color:{titlesFont.Color};font-size:{titlesFont.FontSize}pt;\">{Resources.GloryBeToGodForever}</p>";
                    }
                    // Events are added even when no description was built.
                    holyWeekDayEvents.Add(dayEvent);
                }
                return holyWeekDayEvents;
            }
        }
    }
}
