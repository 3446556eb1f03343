/*
 * Works out which lectionary row a Gregorian date reads and builds that day's readings.
 * GetReadingDay counts days from the Easter that GetEaster computes and picks the Jonah, Fast,
 * HolyWeek or Fifty season; otherwise it picks a Sunday or ordinary Year day keyed by the Coptic
 * date. The HTML path (GetKatamarsReadingsAsync, GetDayReadingsAsync) and the one-language path
 * (GetKatamarsReadingsByLanguageAsync) both start from that key. Passages are found by reading id
 * in Katamars.db, their verses are read from bible.db, and BibleService renders them.
 * GetEventsAndReadingsAsync walks a day, week or month and joins each day's reading title with its
 * synaxarium entries and rites.
 */
using CalteZo.Katamars.Shared;
using Microsoft.EntityFrameworkCore;

namespace CalteZo.Katamars.Service;

public partial class KatamarsService
{
    // Days from Easter of the moveable seasons.
    private const int JonahFastDay = -69;
    private const int JonahFeastDay = -66;
    private const int GreatLentDay = -55;
    private const int PalmSundayDay = -7;
    /// <summary>
    /// Easter is day 0, so Pentecost at 49 is the last Fifty day, keyed week 8 day 1.
    /// </summary>
    private const int PentecostDay = 49;

    /// <summary>
    /// Easter of a Gregorian year: the Julian computus, moved to the Gregorian calendar.
    /// </summary>
    private static DateTime GetEaster(int year)
    {
        // For 2024: year % 19 = 10, so d = 205 % 30 = 25; year % 4 = 0 and year % 7 = 1, so e = 13
        // % 7 = 6.
        int d = (19 * (year % 19) + 15) % 30;
        int e = (2 * (year % 4) + 4 * (year % 7) - d + 34) % 7;
        // d + e + 114 = 145 gives month 145 / 31 = 4 and day 145 % 31 + 1 = 22, the Julian 22
        // April, written here with Gregorian numbers.
        var julianEaster = new DateTime(year, (d + e + 114) / 31, (d + e + 114) % 31 + 1);
        // Adds the gap between the calendars: 2024 / 100 − 2024 / 400 − 2 = 20 − 5 − 2 = 13 days,
        // so 22 April becomes 5 May 2024.
        return julianEaster.AddDays(year / 100 - year / 400 - 2);
    }

    /// <summary>
    /// Which row a date reads: the table by its ReadingInfo type, and the row's keys. Jonah
    /// gives (0, day 1…4); Fast (week, day) with Monday = 1, week 1 day 1 at Easter−55, so
    /// Palm Sunday is week 7 day 7; HolyWeek (0, day 1…6) for the days after Palm Sunday;
    /// Fifty (n/7+1, n%7+1) for n days after Easter; then Sunday (Coptic month, Sunday number)
    /// and Year (Coptic month, day).
    /// </summary>
    private (string Type, int Week, int Day) GetReadingDay(DateTime date)
    {
        // n is negative before Easter of the date's own year. The ranges below are tested in order
        // and each returns, so they must not overlap.
        int n = (date.Date - GetEaster(date.Year)).Days;
        if (n >= JonahFastDay && n <= JonahFeastDay)
        {
            // n = −69 gives day 1, and the feast at n = −66 gives day 4.
            return ("Jonah", 0, n - JonahFastDay + 1);
        }
        if (n >= GreatLentDay - 2 && n <= PalmSundayDay)
        {
            // Adding 7 keeps the dividend non-negative. n = −57 and −56, the Saturday and Sunday
            // before Easter−55, become week 0 days 6 and 7. n = −55 is week 1 day 1, and n = −7
            // (55 = 7·7 + 6) is week 7 day 7.
            return ("Fast", (n - GreatLentDay + 7) / 7, (n - GreatLentDay + 7) % 7 + 1);
        }
        if (n > PalmSundayDay && n < 0)
        {
            // n = −6 (Monday) gives 1, up to n = −1 (Saturday) giving 6; Easter itself, n = 0,
            // falls to Fifty.
            return ("HolyWeek", 0, n - PalmSundayDay);
        }
        if (n >= 0 && n <= PentecostDay)
        {
            // n = 0 is week 1 day 1; n = 49 is week 8 day 1, the only day of week 8.
            return ("Fifty", n / 7 + 1, n % 7 + 1);
        }
        // Outside the moveable seasons the key comes from the Coptic date: Sundays by month and
        // Sunday number, all other days by month and day.
        var copticDate = new CopticDate(date);
        if (date.DayOfWeek == DayOfWeek.Sunday)
        {
            CalcSundayNo(copticDate, out int month, out int sundayNo);
            return ("Sunday", month, sundayNo);
        }
        return ("Year", (int)copticDate.Month, copticDate.Day);
    }

    /// <summary>
    /// The day of the holy week a reading day belongs to: 0 for Palm Sunday, null outside it.
    /// </summary>
    private static int? GetHolyWeekDay((string Type, int Week, int Day) readingDay) => readingDay switch
    {
        ("HolyWeek", _, var day) => day,
        ("Fast", 7, 7) => 0,
        _ => null
    };

    /// <summary>
    /// Numbers a Sunday by the seven-day block of the Coptic month its day falls in: days 1–7 give
    /// 1, day 15 gives 14 / 7 + 1 = 3, and days 29–30 give 5.
    /// </summary>
    private void CalcSundayNo(CopticDate copticDate, out int month, out int sundayNo)
    {
        month = (int)copticDate.Month;
        sundayNo = (copticDate.Day - 1) / 7 + 1;
    }

    /// <summary>
    /// The dates of the year that the moveable seasons start from, titled by their resource.
    /// </summary>
    public async Task<List<CalendarEvent>> GetYearlyEventsAsync(int year)
    {
        var easter = GetEaster(year);
        var events = new List<CalendarEvent>();
        // Each event is Easter plus its offset, so for 2024 (Easter 5 May) Palm Sunday is 28 April
        // and Pentecost 23 June. Titles are the Arabic resource values, or the key when none
        // exists.
        foreach (var (key, day) in new[] { ("JonahFast", JonahFastDay), ("JonahFeast", JonahFeastDay), ("GreatLent", GreatLentDay), ("PalmSunday", PalmSundayDay), ("Resurrection", 0), ("Pentecost", PentecostDay) })
        {
            events.Add(new CalendarEvent { Type = CalendarEventTypes.Reading, Start = easter.AddDays(day), Title = await GetResourceAsync(key, "AR"), Color = "#0000ff" });
        }
        return events;
    }

    /// <summary>
    /// A day's readings as HTML in the given fonts.
    /// </summary>
    public async Task<Readings> GetKatamarsReadingsAsync(DateTime date, List<LanguageFont> languageSettings)
    {
        // The tuple is kept whole for GetHolyWeekDay below and also split into its three keys.
        var readingDay = GetReadingDay(date);
        var (type, week, day) = readingDay;
        // This one context serves the row lookups of the switch; the helpers it calls open their
        // own contexts.
        using var context = new KatamarsDbContext();
        Readings readings;
        switch (type)
        {
            case "Fast":
                readings = await GetHolyFastReadingsAsync(week, day, new CopticDate(date), languageSettings);
                break;
            case "HolyWeek":
                // Holy week days get no section readings, only the events added below.
                readings = new Readings();
                break;
            case "Jonah":
                var jonah = await context.JonahReadings.FirstOrDefaultAsync(r => r.Day == day);
                // Jonah rows carry no vesper readings, so both vesper ids are null and
                // VesperPrayer stays unset; a missing row gives empty Readings.
                readings = jonah is null ? new Readings() : await GetDayReadingsAsync(jonah.Id, type, jonah.LitergyApraksees, jonah.LitergyKathilycon, jonah.LitergyPolis,
                    jonah.MorningPsalm, jonah.MorningGospel, null, null, jonah.LitergyPsalm, jonah.LitergyGospel, languageSettings);
                break;
            case "Fifty":
                var fifty = await context.HolyFiftyReadings.FirstOrDefaultAsync(r => r.Week == week && r.Day == day);
                readings = fifty is null ? new Readings() : await GetDayReadingsAsync(fifty.Id, type, fifty.LitergyApraksees, fifty.LitergyKathilycon, fifty.LitergyPolis,
                    fifty.MorningPsalm, fifty.MorningGospel, fifty.VesporPsalm, fifty.VesporGospel, fifty.LitergyPsalm, fifty.LitergyGospel, languageSettings);
                break;
            case "Sunday":
                // For Sunday and Year the tuple holds (Coptic month, number), so week is matched
                // against the Month column.
                var sunday = await context.SundayReadings.FirstOrDefaultAsync(r => r.Month == week && r.SundayNo == day);
                readings = sunday is null ? new Readings() : await GetDayReadingsAsync(sunday.Id, type, sunday.LitergyApraksees, sunday.LitergyKathilycon, sunday.LitergyPolis,
                    sunday.MorningPsalm, sunday.MorningGospel, sunday.VesporPsalm, sunday.VesporGospel, sunday.LitergyPsalm, sunday.LitergyGospel, languageSettings);
                break;
            default:
                var year = await context.YearReadings.FirstOrDefaultAsync(r => r.Month == week && r.Day == day);
                readings = year is null ? new Readings() : await GetDayReadingsAsync(year.Id, type, year.LitergyApraksees, year.LitergyKathilycon, year.LitergyPolis,
                    year.MorningPsalm, year.MorningGospel, year.VesporPsalm, year.VesporGospel, year.LitergyPsalm, year.LitergyGospel, languageSettings);
                break;
        }
        // Runs for holy week days 1–6 and for Palm Sunday as 0, whose fast readings are kept and
        // gain the events.
        if (GetHolyWeekDay(readingDay) is int holyWeekDay)
        {
            readings.HolyWeekDayEvents = await GetHolyWeekDayEvents(holyWeekDay, languageSettings);
        }
        return readings;
    }

    /// <summary>
    /// Builds the sections of a Year, Sunday, Fifty or Jonah row as GetHolyFastReadingsAsync
    /// builds the fast's; a section whose ids are missing stays unset.
    /// </summary>
    private async Task<Readings> GetDayReadingsAsync(int id, string type, int? apraksees, int? kathilycon, int? polis,
        int? morningPsalm, int? morningGospel, int? vesperPsalm, int? vesperGospel, int? litergyPsalm, int? litergyGospel,
        List<LanguageFont> languageSettings)
    {
        // First throws when no entry has the Arabic language, the ReadingTitles section or the
        // ReadingRefrence section, so languageSettings must hold all three.
        var arabicSettings = languageSettings.First(i => i.Language == Languages.Arabic);
        var readingTitlesSettings = languageSettings.First(i => i.FontSection == FontSections.ReadingTitles);
        var readingRefrenceSettings = languageSettings.First(i => i.FontSection == FontSections.ReadingRefrence);
        // Titles and references are right-to-left and centred, each in its own font; Passage puts
        // the reference above the verses that BibleService rendered.
        string Title(string text) => $"""<p dir="rtl" style="text-align:center;font-family:'{readingTitlesSettings.FontName}';color:{readingTitlesSettings.Color};font-size:{readingTitlesSettings.FontSize}pt;">{text}</p>""";
        string Passage(BibleReading reading) => $"""<p dir="rtl" style="text-align:center;font-family:'{readingRefrenceSettings.FontName}';color:{readingRefrenceSettings.Color};font-size:{readingRefrenceSettings.FontSize}pt;">{reading.RefText}</p>""" + reading.Text;
        async Task<string> Epistle(int? readingId, string intro, string endMessage)
        {
            // A null id leaves that epistle section null, not an empty string.
            if (readingId is null)
            {
                return null;
            }
            var reading = await GetBibleReadingsAsync(readingId.Value, languageSettings, true);
            // Any {0} in the intro template takes the book's name.
            return Title(string.Format(intro, reading.BookName)) + Passage(reading) + Title(endMessage);
        }
        async Task<string> PsalmAndGospel(int? psalmId, int? gospelId)
        {
            // The pair is rendered only when both ids are set; either one alone gives null.
            if (psalmId is null || gospelId is null)
            {
                return null;
            }
            var psalm = await GetPsalmReadingsAsync(psalmId.Value, languageSettings);
            var gospel = await GetBibleReadingsAsync(gospelId.Value, languageSettings, true);
            return Title(Resources.PsalmIntro) + Passage(psalm) + "<hr/>" + Title(string.Format(Resources.GospelIntro, gospel.BookName)) + Passage(gospel) + Title(Resources.GloryBeToGodForever);
        }

        // The notes are read in Arabic whatever the fonts. A missing row gives an empty
        // ReadingInfo, so Title may be null.
        var info = await GetReadingInfoAsync(id, type, "AR");
        // The awaits in the initializer run one after another in the order listed.
        var readings = new Readings
        {
            Apraksees = await Epistle(apraksees, Resources.AprakseesIntro, Resources.ApraksessEndMessage),
            Kathilycon = await Epistle(kathilycon, Resources.KathilyconIntro, Resources.KathilyconEndMessage),
            Polis = await Epistle(polis, Resources.PolisIntro, Resources.PolisEndMessage),
            MorningPrayer = await PsalmAndGospel(morningPsalm, morningGospel),
            VesperPrayer = await PsalmAndGospel(vesperPsalm, vesperGospel),
            Gospel = await PsalmAndGospel(litergyPsalm, litergyGospel),
            Info = "",
            TitleText = info.Title,
            Title = Title(info.Title)
        };
        if (!string.IsNullOrEmpty(info.MeetingWithJesus))
        {
            // Line feeds (character 10) become <br/> so the note keeps its line breaks in HTML.
            readings.JesusDailyMeeting = $"""<p dir="rtl" style="font-family:'{arabicSettings.FontName}';color:{arabicSettings.Color};font-size:{arabicSettings.FontSize}pt;">{info.MeetingWithJesus.Replace(Convert.ToChar(10).ToString(), " <br/>")}</p>""";
        }
        // Concatenating two nulls gives "", so this holds whenever either part has text.
        if (!string.IsNullOrEmpty(info.Info + info.MoreInfo))
        {
            readings.Info = $"""<div dir="rtl" style="color:{arabicSettings.Color}; font-family:'{arabicSettings.FontName}';font-size:{arabicSettings.FontSize}pt;">{info.Info}{info.MoreInfo}</div>""";
        }
        return readings;
    }

    /// <summary>
    /// A day's readings as plain data in one language, by the same season rule as
    /// GetKatamarsReadingsAsync; the language names the Bible column (see FontSections) and
    /// the resources' language.
    /// </summary>
    public async Task<KatamarsReadings> GetKatamarsReadingsByLanguageAsync(DateTime date, string language)
    {
        var copticDate = new CopticDate(date);
        var readingDay = GetReadingDay(date);
        var (type, week, day) = readingDay;
        // Sunday rows are found from the Coptic date itself, Year rows from (month, day), and the
        // seasons from their week and day.
        var readings = type switch
        {
            "Jonah" => await GetJonahReadingsByLanguageAsync(day, copticDate, language),
            "Fast" => await GetHolyFastReadingsByLanguageAsync(week, day, copticDate, language),
            "HolyWeek" => new KatamarsReadings(),
            "Fifty" => await GetHolyFiftyReadingsByLanguageAsync(week, day, copticDate, language),
            "Sunday" => await GetSundayReadingsByLanguageAsync(copticDate, language),
            _ => await GetYearReadingsByLanguageAsync(week, day, language)
        };
        if (GetHolyWeekDay(readingDay) is int holyWeekDay)
        {
            // Holy week days and Palm Sunday also get that day's meeting-with-Jesus text.
            readings.HolyWeekDayEvents = await GetHolyWeekDayEventsByLanguageAsync(holyWeekDay, language);
            readings.JesusDailyMeeting = await GetHolyWeekJesusDailyMeetingAsync(holyWeekDay, language);
        }
        // (week − 1)·7 + day − 1 turns the Fifty key back into n: week 8 day 1 gives 49,
        // Pentecost.
        if (type == "Fifty" && (week - 1) * 7 + day - 1 == PentecostDay)
        {
            await GetPentecostWorshipByLanguageAsync(readings, language);
        }
        // Every date gets a day verse keyed by its Coptic month and day, whatever the season.
        readings.DayVerse = await GetDayVerseByLanguageAsync((int)copticDate.Month, copticDate.Day, language);
        return readings;
    }

    /// <summary>
    /// The calendar of the day, of the week from the Sunday on or before the date, or of the
    /// date's month: for each day its readings, its synaxarium entries and its rites.
    /// </summary>
    public async Task<List<CalendarEvent>> GetEventsAndReadingsAsync(DateTime date, ScheduleViews view, List<LanguageFont> languages)
    {
        // The time of day is dropped so the loop steps whole days and the exclusive end compares
        // exactly.
        date = date.Date;
        // Month starts on the 1st. Week subtracts DayOfWeek, with Sunday as 0, so Wednesday 8 May
        // 2024 starts on Sunday 5 May.
        var first = view switch
        {
            ScheduleViews.Month => date.AddDays(1 - date.Day),
            ScheduleViews.Week => date.AddDays(-(int)date.DayOfWeek),
            _ => date
        };
        // end is exclusive: the next month's 1st, seven days on, or the next day.
        var end = view switch
        {
            ScheduleViews.Month => first.AddMonths(1),
            ScheduleViews.Week => first.AddDays(7),
            _ => first.AddDays(1)
        };
        var events = new List<CalendarEvent>();
        using var context = new KatamarsDbContext();
        for (var day = first; day < end; day = day.AddDays(1))
        {
            // Each day's readings are fully rendered just to take their title, so languages needs
            // the fonts that GetDayReadingsAsync requires.
            var readings = await GetKatamarsReadingsAsync(day, languages);
            // A day whose readings have no title gets the Readings resource instead.
            events.Add(new CalendarEvent { Type = CalendarEventTypes.Reading, Start = day, Title = string.IsNullOrEmpty(readings.TitleText) ? Resources.Readings : readings.TitleText, Color = "#0000ff" });
            var copticDate = new CopticDate(day);
            // month is taken as an int once; both queries match the Coptic month and day.
            int month = (int)copticDate.Month;
            events.AddRange(await context.Synaxariums.Where(s => s.Month == month && s.Day == copticDate.Day).OrderBy(s => s.Id)
                .Select(s => new CalendarEvent { Type = CalendarEventTypes.Synaxarium, TypeReferenceId = s.Id, Start = day, Title = s.Title, Color = "#000000" }).ToListAsync());
            // Each rite is titled by its Arabic detail row, or null when it has none.
            events.AddRange(await context.Rites.Where(r => r.Month == month && r.Day == copticDate.Day).OrderBy(r => r.Id)
                .Select(r => new CalendarEvent { Type = CalendarEventTypes.Rite, TypeReferenceId = r.Id, Start = day, Color = "#f000ff",
                    Title = context.RiteDetails.Where(d => d.RiteId == r.Id && d.Language == "Arabic").Select(d => d.Title).FirstOrDefault() }).ToListAsync());
        }
        return events;
    }

    /// <summary>
    /// The synaxarium entries of a Coptic day.
    /// </summary>
    public async Task<List<Synaxarium>> GetSynaxariumsAsync(int month, int day)
    {
        using var context = new KatamarsDbContext();
        return await context.Synaxariums.Where(s => s.Month == month && s.Day == day).OrderBy(s => s.Id).ToListAsync();
    }

    public async Task<Synaxarium> GetSynaxariumAsync(int id)
    {
        using var context = new KatamarsDbContext();
        // Returns null when no row has the id.
        return await context.Synaxariums.FirstOrDefaultAsync(s => s.Id == id);
    }

    /// <summary>
    /// The readings whose range holds a verse, each with its reference and text.
    /// </summary>
    public async Task<List<BibleReading>> GetVerseReadingsAsync(int bookId, int chapterNo, int verseNo, List<LanguageFont> languageSettings)
    {
        List<int> ids;
        // This context is closed before the loop; each rendering below opens its own contexts.
        using (var context = new KatamarsDbContext())
        {
            // A reading holds the verse when (FromChapterNo, FromVerseNo) ≤ (chapterNo, verseNo) ≤
            // (ToChapterNo, ToVerseNo), compared chapter first and then verse; for example 3:16
            // lies within 3:1–4:2.
            ids = await context.Readings.Where(r => r.BookId == bookId &&
                    (r.FromChapterNo < chapterNo || (r.FromChapterNo == chapterNo && r.FromVerseNo <= verseNo)) &&
                    (r.ToChapterNo > chapterNo || (r.ToChapterNo == chapterNo && r.ToVerseNo >= verseNo)))
                .OrderBy(r => r.Id).Select(r => r.Id).ToListAsync();
        }
        var readings = new List<BibleReading>();
        foreach (var id in ids)
        {
            // Readings are rendered one at a time, in Id order.
            readings.Add(await GetBibleReadingsAsync(id, languageSettings, true));
        }
        return readings;
    }

    /// <summary>
    /// The value of a resource row in a language; the key itself when there is none.
    /// </summary>
    private async Task<string> GetResourceAsync(string key, string language)
    {
        // A null key returns null before any query.
        if (key is null)
        {
            return null;
        }
        using var context = new KatamarsDbContext();
        // With no row for the key and language the key itself comes back, so a missing translation
        // shows as its key.
        return await context.Resources.Where(r => r.Key == key && r.Language == language).Select(r => r.Value).FirstOrDefaultAsync() ?? key;
    }

    private string Format(string template, params object[] args)
    {
        // A null or empty template is returned as is, so string.Format never receives it.
        return string.IsNullOrEmpty(template) ? template : string.Format(template, args);
    }

    /// <summary>
    /// The notes of a row of the table that type names; empty notes when there are none.
    /// </summary>
    private async Task<ReadingInfo> GetReadingInfoAsync(int id, string type, string language)
    {
        using var context = new KatamarsDbContext();
        // Rows match on the reading id, the table name in type and the language. With no match a
        // new ReadingInfo comes back, so callers can read its fields without a null check.
        return await context.ReadingInfo.FirstOrDefaultAsync(i => i.ReadingId == id && i.Type == type && i.Language == language) ?? new ReadingInfo();
    }

    /// <summary>
    /// A verse of the Psalms in the column that the language names.
    /// </summary>
    private async Task<Verse> GetPsalmVerseByLanguageAsync(int chapterNo, int verseNo, string language)
    {
        // The parse result is ignored. A name that matches no member, compared case-sensitively,
        // leaves fontSections at the enum's default value.
        _ = Enum.TryParse(language, out FontSections fontSections);
        using var context = new BibleDbContext();
        // The Psalms book id is a subquery, found by its English symbol "Ps".
        var psalms = context.Books.Where(b => b.BookSymbolEN == "Ps").Select(b => b.BookId);
        var verse = await context.Bible.FirstOrDefaultAsync(b => psalms.Contains(b.BookId) && b.ChapterNo == chapterNo && b.VerseNo == verseNo);
        // No is always the requested number; Text is null when the verse is missing or the section
        // maps to no column.
        return new Verse
        {
            No = verseNo,
            Text = verse is null ? null : fontSections switch
            {
                FontSections.french => verse.French,
                FontSections.english => verse.ArabicVaditSmith,
                FontSections.coptic => verse.Coptic,
                FontSections.german => verse.German,
                FontSections.italian => verse.Italian,
                FontSections.kjv => verse.KJV,
                FontSections.newKjv => verse.NewKJV,
                FontSections.greek => verse.Greek,
                FontSections.hebrew => verse.Hebrew,
                _ => null
            }
        };
    }

    /// <summary>
    /// A reading of Katamars.db rendered in the selected languages, one paragraph a language.
    /// </summary>
    private async Task<BibleReading> GetBibleReadingsAsync(int readingId, List<LanguageFont> languageSettings, bool showVerseNumbers)
    {
        Reading reading;
        using (var katamarsContext = new KatamarsDbContext())
        {
            // A missing id gives an empty Reading, not null.
            reading = await katamarsContext.Readings.FirstOrDefaultAsync(r => r.Id == readingId) ?? new Reading();
        }
        // Book names live in bible.db, so a second context on that database is opened.
        using (var context = new BibleDbContext())
        {
            reading.BookName = await context.Books.Where(b => b.BookId == reading.BookId).Select(b => b.BookName).FirstOrDefaultAsync();
        }
        // Renders all selected languages, one continuous paragraph each, with verse numbers as the
        // caller asks.
        return await BibleService.GetBibleReadingsAsync(reading, languageSettings, showVerseNumbers, true, true);
    }

    /// <summary>
    /// A psalm reading rendered as GetBibleReadingsAsync renders a reading, its reference in the
    /// form "Ps 22: 1,2, 23: 4".
    /// </summary>
    private async Task<BibleReading> GetPsalmReadingsAsync(int readingId, List<LanguageFont> languageSettings)
    {
        PsalmReading psalm;
        using (var katamarsContext = new KatamarsDbContext())
        {
            psalm = await katamarsContext.PsalmReadings.FirstOrDefaultAsync(r => r.Id == readingId) ?? new PsalmReading();
        }
        using var context = new BibleDbContext();
        var book = await context.Books.FirstOrDefaultAsync(b => b.BookSymbolEN == "Ps") ?? new Book();
        var verses = new List<Bible>();
        var refText = new List<string>();
        // Up to three chapter and verse-list pairs are read; a pair whose chapter is ≤ 0 or whose
        // list is empty is skipped.
        foreach (var (chapterNo, verseList) in new[] { (psalm.ChapterNo1, psalm.Verses1), (psalm.ChapterNo2, psalm.Verses2), (psalm.ChapterNo3, psalm.Verses3) })
        {
            if (chapterNo > 0 && !string.IsNullOrEmpty(verseList))
            {
                // Entries that are not integers become 0; int.TryParse accepts surrounding spaces,
                // so "1, 2" gives 1 and 2.
                var verseNos = verseList.Split(',').Select(v => int.TryParse(v, out int verseNo) ? verseNo : 0).ToList();
                var chapterVerses = await context.Bible.Where(b => b.BookId == book.BookId && b.ChapterNo == chapterNo && verseNos.Contains(b.VerseNo)).ToListAsync();
                // Verses follow the list's order, not the database's. A number listed twice
                // appears twice, and one not found adds nothing.
                verses.AddRange(verseNos.SelectMany(no => chapterVerses.Where(b => b.VerseNo == no)));
                // ChapterNo1 22 with "1,2" and ChapterNo2 23 with "4" join as "22: 1,2, 23: 4"
                // after the Arabic "Ps" resource.
                refText.Add($"{chapterNo}: {verseList}");
            }
        }
        return new BibleReading
        {
            BookName = book.BookName,
            RefText = $"{await GetResourceAsync("Ps", "AR")} {string.Join(", ", refText)}",
            Text = BibleService.RenderVerses(verses, languageSettings, true, true, true)
        };
    }

    /// <summary>
    /// A hymn with its title in the language and its text in the Arabic font; an empty hymn
    /// when there is none.
    /// </summary>
    public async Task<RiteHymn> GetRiteHymnAsync(int id, string language, List<LanguageFont> languageSettings)
    {
        // First throws when there is no Arabic entry, even if the hymn does not exist.
        var languageFont = languageSettings.First(i => i.Language == Languages.Arabic);
        using var context = new KatamarsDbContext();
        var hymn = await context.RiteHymns.FirstOrDefaultAsync(h => h.Id == id);
        if (hymn is null)
        {
            // A missing hymn gives an empty RiteHymn, not null.
            return new RiteHymn();
        }
        // The title is overwritten by the detail row in the language, or null when there is none.
        hymn.Title = await context.RiteHymnDetails.Where(d => d.RiteHymnId == id && d.Language == language).Select(d => d.Title).FirstOrDefaultAsync();
        if (!string.IsNullOrEmpty(hymn.Description))
        {
            // Line feeds become <br/>, and the text is set right-to-left in the Arabic font.
            hymn.Description = $"<div dir=\"rtl\" style=\"color:{languageFont.Color}; font-family:'{languageFont.FontName}';font-size:{languageFont.FontSize}pt;\">{hymn.Description.Replace($"{Convert.ToChar(10)}", " <br/>")}</div>";
        }
        return hymn;
    }
}
