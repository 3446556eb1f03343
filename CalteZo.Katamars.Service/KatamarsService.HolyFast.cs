/*
 * Builds the HTML for one day of the Holy Fast readings, picked by week number and day. It loads
 * the day's reading row and its prophecy rows through a KatamarsDbContext that stays open until
 * the method returns. It fetches each Bible or psalm passage through helper methods and wraps it
 * in right-to-left paragraphs styled from the caller's font settings. It fills a Readings object
 * section by section. The evening section depends on the week and the weekday. One fixed week and
 * day get extra passages and a reshuffle. Every call ends by setting a narration audio path built
 * from the week number and weekday.
 */
using Microsoft.EntityFrameworkCore;
using CalteZo.Katamars.Shared;


namespace CalteZo.Katamars.Service;

public partial class KatamarsService
{
    /// <summary>
    /// Returns a Readings object whose string properties hold ready-to-render HTML. If no row
    /// matches weekNo and day, the object is still returned. Most sections are then left unset, and
    /// only the week-7-day-7 additions and the audio path are filled in. copticDate is used only
    /// for its Gregorian weekday. languageSettings supplies fonts, colours and sizes, and is passed
    /// on unchanged to every passage lookup.
    /// </summary>
    private async Task<Readings> GetHolyFastReadingsAsync(int weekNo, int day,
        CopticDate copticDate, List<LanguageFont> languageSettings)
    {
        // First throws if no entry matches, so languageSettings must hold an Arabic entry, a
        // ReadingTitles entry and a ReadingRefrence entry. These three drive every style attribute
        // below.
        var arabicSettings = languageSettings.First(i => i.Language == Languages.Arabic);
        var readingTitlesSettings = languageSettings.First(i => i.FontSection == FontSections.ReadingTitles);
        var readingRefrenceSettings = languageSettings.First(i => i.FontSection == FontSections.ReadingRefrence);
        using KatamarsDbContext context = new KatamarsDbContext();
        // Takes the first row whose Week and Day both match. The result is null when there is
        // none, and that case skips the whole block below.
        var data = await context.HolyFastReadings.Where(r => r.Week == weekNo && r.Day == day).FirstOrDefaultAsync();
        // Created before the null check so that the week-7-day-7 block and the audio path can
        // still write to it when no row exists.
        Readings readings = new Readings();
        if (data is not null)
        {
            // Loads title, info text and the meeting-with-Jesus text for this row, keyed by its Id
            // together with the literal category and language codes shown.
            var info = await GetReadingInfoAsync(data.Id, "Fast", "AR");
            // The paragraph is only built when there is text. Otherwise JesusDailyMeeting keeps
            // its default.
            if (!string.IsNullOrEmpty(info.MeetingWithJesus))
            {
                // Character 10 is the line feed. Each one becomes " <br/>" so that line breaks in
                // the stored text survive in HTML, where a bare newline would collapse into a
                // space.
                readings.JesusDailyMeeting = $"""<p dir="rtl" style="font-family:'{arabicSettings.FontName}';color:{arabicSettings.Color};font-size:{arabicSettings.FontSize}pt;">{info.MeetingWithJesus.Replace(Convert.ToChar(10).ToString(), " <br/>")}</p>""";
            }
            // Each liturgy block has the same shape: a title whose resource string is formatted
            // with the passage's book name, then the reference line in the reference style, then
            // the passage text, then a closing line in the title style.
            var readingInfo = await GetBibleReadingsAsync(data.LitergyApraksees, languageSettings, true);
            readings.Apraksees = $"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{string.Format(Resources.AprakseesIntro, readingInfo.BookName)}</p>""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingRefrenceSettings.FontName}';color:{readingRefrenceSettings.Color};font-size:{readingRefrenceSettings.FontSize}pt;">{readingInfo.RefText}</p>""" +
$"""{readingInfo.Text}""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.ApraksessEndMessage}</p>""";

            // Same four-part layout as the block above, using the Kathilycon resources and the
            // row's LitergyKathilycon reading.
            readingInfo = await GetBibleReadingsAsync(data.LitergyKathilycon, languageSettings, true);
            readings.Kathilycon = $"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{string.Format(Resources.KathilyconIntro, readingInfo.BookName)}</p>""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingRefrenceSettings.FontName}';color:{readingRefrenceSettings.Color};font-size:{readingRefrenceSettings.FontSize}pt;">{readingInfo.RefText}</p>""" +
$"""{readingInfo.Text}""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.KathilyconEndMessage}</p>""";

            // Same four-part layout again, for the LitergyPolis reading and the Polis resources.
            readingInfo = await GetBibleReadingsAsync(data.LitergyPolis, languageSettings, true);
            readings.Polis = $"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{string.Format(Resources.PolisIntro, readingInfo.BookName)}</p>""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingRefrenceSettings.FontName}';color:{readingRefrenceSettings.Color};font-size:{readingRefrenceSettings.FontSize}pt;">{readingInfo.RefText}</p>""" +
$"""{readingInfo.Text}""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.PolisEndMessage}</p>""";


            // Morning section: the psalm comes through GetPsalmReadingsAsync and the gospel
            // through GetBibleReadingsAsync, joined by an <hr/>. Here the gospel title is the raw
            // GospelIntro resource, not formatted with a book name.
            readingInfo = await GetPsalmReadingsAsync(data.MorningPsalm, languageSettings);
            var gospelInfo = await GetBibleReadingsAsync(data.MorningGospel, languageSettings, true);
            readings.MorningPrayer = $"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.PsalmIntro}</p>""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingRefrenceSettings.FontName}';color:{readingRefrenceSettings.Color};font-size:{readingRefrenceSettings.FontSize}pt;">{readingInfo.RefText}</p>""" +
$"""{readingInfo.Text}""" +
$"""<hr/>""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.GospelIntro}</p>""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingRefrenceSettings.FontName}';color:{readingRefrenceSettings.Color};font-size:{readingRefrenceSettings.FontSize}pt;">{gospelInfo.RefText}</p>""" +
$"""{gospelInfo.Text}""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.GloryBeToGodForever}</p>""";



            // The evening section is only built when both NightPsalm and NightGospel have values.
            // If either is null, neither VesperPrayer nor NightlyPrayer is set. Week 0 always uses
            // VesperPrayer.
            if (weekNo == 0)
            {
                if (data.NightPsalm is not null)
                {
                    if (data.NightGospel is not null)
                    {
                        readingInfo = await GetPsalmReadingsAsync(data.NightPsalm.Value, languageSettings);
                        gospelInfo = await GetBibleReadingsAsync(data.NightGospel.Value, languageSettings, true);
                        readings.VesperPrayer = $"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.PsalmIntro}</p>""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingRefrenceSettings.FontName}';color:{readingRefrenceSettings.Color};font-size:{readingRefrenceSettings.FontSize}pt;">{readingInfo.RefText}</p>""" +
$"""{readingInfo.Text}""" +
$"""<hr/>""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.GospelIntro}</p>""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingRefrenceSettings.FontName}';color:{readingRefrenceSettings.Color};font-size:{readingRefrenceSettings.FontSize}pt;">{gospelInfo.RefText}</p>""" +
$"""{gospelInfo.Text}""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.GloryBeToGodForever}</p>""";
                    }
                }
            }
            else
            {
                // From week 1 onward, the evening readings go to VesperPrayer only when the
                // Gregorian date is a Saturday. On any other weekday they go to NightlyPrayer,
                // with identical HTML.
                if (data.NightPsalm is not null)
                {
                    if (data.NightGospel is not null)
                    {
                        // The weekday comes from converting the Coptic date to Gregorian. For
                        // example, a date that falls on a Saturday takes this branch and fills
                        // VesperPrayer, while the same week on a Friday takes the else branch.
                        if (copticDate.ToGregorianDate().DayOfWeek == DayOfWeek.Saturday)
                        {
                            readingInfo = await GetPsalmReadingsAsync(data.NightPsalm.Value, languageSettings);
                            gospelInfo = await GetBibleReadingsAsync(data.NightGospel.Value, languageSettings, true);
                            readings.VesperPrayer = $"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.PsalmIntro}</p>""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingRefrenceSettings.FontName}';color:{readingRefrenceSettings.Color};font-size:{readingRefrenceSettings.FontSize}pt;">{readingInfo.RefText}</p>""" +
$"""{readingInfo.Text}""" +
$"""<hr/>""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.GospelIntro}</p>""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingRefrenceSettings.FontName}';color:{readingRefrenceSettings.Color};font-size:{readingRefrenceSettings.FontSize}pt;">{gospelInfo.RefText}</p>""" +
$"""{gospelInfo.Text}""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.GloryBeToGodForever}</p>""";
                        }
                        else
                        {
                            readingInfo = await GetPsalmReadingsAsync(data.NightPsalm.Value, languageSettings);
                            gospelInfo = await GetBibleReadingsAsync(data.NightGospel.Value, languageSettings, true);
                            readings.NightlyPrayer = $"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.PsalmIntro}</p>""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingRefrenceSettings.FontName}';color:{readingRefrenceSettings.Color};font-size:{readingRefrenceSettings.FontSize}pt;">{readingInfo.RefText}</p>""" +
$"""{readingInfo.Text}""" +
$"""<hr/>""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.GospelIntro}</p>""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingRefrenceSettings.FontName}';color:{readingRefrenceSettings.Color};font-size:{readingRefrenceSettings.FontSize}pt;">{gospelInfo.RefText}</p>""" +
$"""{gospelInfo.Text}""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.GloryBeToGodForever}</p>""";
                        }
                    }
                }
            }




            // Liturgy gospel section. It mirrors the morning layout, but the gospel title here
            // passes GospelIntro through string.Format with the book name.
            readingInfo = await GetPsalmReadingsAsync(data.LitergyPsalm, languageSettings);
            gospelInfo = await GetBibleReadingsAsync(data.LitergyGospel, languageSettings, true);
            readings.Gospel = $"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.PsalmIntro}</p>""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingRefrenceSettings.FontName}';color:{readingRefrenceSettings.Color};font-size:{readingRefrenceSettings.FontSize}pt;">{readingInfo.RefText}</p>""" +
$"""{readingInfo.Text}""" +
$"""<hr/>""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{string.Format(Resources.GospelIntro, gospelInfo.BookName)}</p>""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingRefrenceSettings.FontName}';color:{readingRefrenceSettings.Color};font-size:{readingRefrenceSettings.FontSize}pt;">{gospelInfo.RefText}</p>""" +
$"""{gospelInfo.Text}""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.GloryBeToGodForever}</p>""";

            // Loads every prophecy row linked to this reading. The query still runs on the context
            // opened above, which is disposed only when the method exits.
            var prophesies = await context.HolyFastProphecies.Where(p => p.HolyFastReadingId == data.Id).ToListAsync();
            // Replaced with a fresh list, so no rows means an empty list, not null.
            readings.Prophecies = new List<Prophecy>();
            foreach (var p in prophesies)
            {
                // Prophecies carry their own book, chapter and verse range, so a Reading is built
                // from the row and sent straight to BibleService with its own three flags,
                // bypassing the id-based helper used elsewhere.
                readingInfo = await BibleService.GetBibleReadingsAsync(new Reading
                {
                    BookId = p.BookId,
                    FromChapterNo = p.FromChapterNo,
                    FromVerseNo = p.FromVerseNo,
                    ToChapterNo = p.ToChapterNo,
                    ToVerseNo = p.ToVerseNo,
                    RefText = p.RefText
                }, languageSettings, true, true, false);
                // Each prophecy keeps its row Id and stored RefText. Its Description holds the
                // fetched reference line, the passage text and the closing doxology, with no title
                // paragraph.
                readings.Prophecies.Add(new Prophecy()
                {
                    Id = p.Id,
                    RefText = p.RefText,
                    Description = $"""<p dir="rtl" style="text-align:center;font-family:'{readingRefrenceSettings.FontName}';color:{readingRefrenceSettings.Color};font-size:{readingRefrenceSettings.FontSize}pt;">{readingInfo.RefText}</p>""" +
                    $"""{readingInfo.Text}""" +
                    $"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.GloryBeToGodForever}</p>"""
                });
            }
            // Reset to an empty string so that the += below appends to a known value. When there
            // is no info text, Info ends as "".
            readings.Info = "";
            if (!string.IsNullOrEmpty(info.Info))
            {
                readings.Info += $"""<div dir="rtl" style="color:{arabicSettings.Color}; font-family:'{arabicSettings.FontName}';font-size:{arabicSettings.FontSize}pt;">{info.Info}</div>""";
            }
            // TitleText keeps the plain title, and Title wraps that same text in a centred
            // paragraph in the title style.
            readings.TitleText = info.Title;
            readings.Title = $"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{readings.TitleText}</p>""";

        }
        // Runs whether or not a row was found. If none was, Gospel starts as null, and C# string
        // += treats the null as empty, so Gospel ends holding only the three passages below.
        if (weekNo == 7 && day == 7)
        {
            // The three fixed ids are fetched in order. Each is appended after the liturgy gospel
            // with a reference line, the text and a doxology, but no title paragraph.
            var gospelInfo = await GetBibleReadingsAsync(10731, languageSettings, true);
            readings.Gospel += $"""<p dir="rtl" style="text-align:center;font-family:'{readingRefrenceSettings.FontName}';color:{readingRefrenceSettings.Color};font-size:{readingRefrenceSettings.FontSize}pt;">{gospelInfo.RefText}</p>""" +
$"""{gospelInfo.Text}""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.GloryBeToGodForever}</p>""";

            gospelInfo = await GetBibleReadingsAsync(10732, languageSettings, true);
            readings.Gospel += $"""<p dir="rtl" style="text-align:center;font-family:'{readingRefrenceSettings.FontName}';color:{readingRefrenceSettings.Color};font-size:{readingRefrenceSettings.FontSize}pt;">{gospelInfo.RefText}</p>""" +
$"""{gospelInfo.Text}""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.GloryBeToGodForever}</p>""";

            gospelInfo = await GetBibleReadingsAsync(10733, languageSettings, true);
            readings.Gospel += $"""<p dir="rtl" style="text-align:center;font-family:'{readingRefrenceSettings.FontName}';color:{readingRefrenceSettings.Color};font-size:{readingRefrenceSettings.FontSize}pt;">{gospelInfo.RefText}</p>""" +
$"""{gospelInfo.Text}""" +
$"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{Resources.GloryBeToGodForever}</p>""";
            // This day's prophecies are cleared, even if rows were loaded above.
            readings.Prophecies = new List<Prophecy>();
            // The nightly readings move into VesperPrayer and NightlyPrayer is emptied. If the
            // date was a Saturday, NightlyPrayer was never set, so this assignment writes null
            // over the VesperPrayer built earlier.
            readings.VesperPrayer = readings.NightlyPrayer;
            readings.NightlyPrayer = null;
            // Sets the events heading from the resource string named for this day.
            readings.EventsTitle = Resources.PalmSundayGeneralFuneral;
        }
        // Uses the first three letters of the English DayOfWeek enum name, which does not depend
        // on the current culture. For example, weekNo 3 on a Wednesday gives
        // "Katamars/Narrator/BigLent/BigLent-3-Wed.mp3".
        readings.KatamarsReadingsAudioFilePath = $"Katamars/Narrator/BigLent/BigLent-{weekNo}-{copticDate.ToGregorianDate().DayOfWeek.ToString().Substring(0, 3)}.mp3";
        // The object is returned whether or not a row was found. Unset sections stay at their
        // defaults.
        return readings;
    }
}
