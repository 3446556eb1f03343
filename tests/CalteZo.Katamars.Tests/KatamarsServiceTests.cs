/*
 * Tests KatamarsService against the test databases. The tests cover book lists, rites with their
 * hymns, holy week events, the readings chosen for a day by its season, calendar events for a day,
 * week or month, a year's moveable dates, and readings in one language. Most calls take the
 * language list from TestDatabase.NewOptions, while GetKatamarsReadingsByLanguageAsync takes a
 * language name instead. One test adds a YearReading row before it reads.
 */
using CalteZo.Katamars.Service;
using CalteZo.Katamars.Shared;
using Xunit;

namespace CalteZo.Katamars.Tests;

public class KatamarsServiceTests
{
    private readonly KatamarsService service = new();
    /// <summary>
    /// Built once per test instance from the test options and passed to most service calls.
    /// </summary>
    private readonly List<LanguageFont> languages = TestDatabase.NewOptions().Languages;

    [Fact]
    public async Task ListsBooksWithTheirVerseCounts()
    {
        // An empty filter returns every book, and the ids must come back in this order. The first
        // book's Chapters is { 5, 3 }.
        var books = await service.GetBibleBookListByFilterAsync("");
        Assert.Equal(new[] { 1, 27, 47, 50, 51, 52, 66 }, books.Select(b => b.Id));
        Assert.Equal(new[] { 5, 3 }, books[0].Chapters);

        // "انجيل" is spelt without the hamza of "إنجيل".
        var gospels = await service.GetBibleBookListByFilterAsync("انجيل");
        // The filter matches only part of the title, and a match does not depend on the hamza.
        Assert.Equal(new[] { "إنجيل متى", "إنجيل يوحنا" }, gospels.Select(b => b.Title));
    }

    [Fact]
    public async Task GetsRitesWithTheirHymns()
    {
        // The rites must come back in this order. The hymn titles are compared after Order(), so
        // the test does not depend on their order.
        var rites = await service.GetRitesAsync("Arabic", languages);
        Assert.Equal(new[] { "طقس عيد الميلاد", "صلاة باكر" }, rites.Select(r => r.Title));
        Assert.Equal(new[] { "لحن أبؤرو", "لحن تين أوإه إنسوك" }, rites[0].RiteHymns.Select(h => h.Title).Order());

        // GetRiteAsync takes the Rites enum, so the id 2 is cast to it.
        var rite = await service.GetRiteAsync("Arabic", (Rites)2);
        Assert.Equal("صلاة باكر", rite.Title);
        Assert.Equal("مقدمة صلاة باكر", Assert.Single(rite.RiteHymns).Title);

        // The English detail rows' ids are not their rites' ids.
        var nativity = (await service.GetRitesAsync("English", languages))[0];
        Assert.Equal(1, nativity.Id);
        Assert.Equal(new[] { "Epouro", "Tenoweh Ensok" }, nativity.RiteHymns.Select(h => h.Title).Order());
        // The Id returned in English is the rite's id, 1, and passing it back to GetRiteAsync
        // finds both hymns.
        Assert.Equal(2, (await service.GetRiteAsync("English", (Rites)nativity.Id)).RiteHymns.Count);

        var agpya = await service.GetAgpyaRite("Arabic", languages);
        // The Arabic Agpya description is wrapped in a right-to-left div. The hymn FileName is a
        // relative path with no leading slash.
        Assert.StartsWith("<div dir=\"rtl\"", agpya[0].Description);
        Assert.Contains("الفرايحي. <br/>", agpya[0].Description);
        Assert.Equal("Rites/Agpya/Prime.mp3", Assert.Single(agpya[1].RiteHymns).FileName);
    }

    [Fact]
    public async Task BuildsTheEventsOfAHolyWeekDay()
    {
        var events = await service.GetHolyWeekDayEvents(1, languages);

        Assert.Equal(2, events.Count);
        Assert.Equal("الساعة الثالثة من يوم الاثنين", events[0].Title);
        Assert.Contains("طوبى للرجل", events[0].Description);
        Assert.Contains("يو 1: 1-3", events[0].Description);
        // The first event has a title, so it shows no delimiter.
        Assert.False(events[0].ShowDelimiter);
        // A homily has no title, so its subtitle stays unbracketed and marks a delimiter.
        Assert.Equal("الطرح", events[1].SubTitle);
        Assert.True(events[1].ShowDelimiter);
    }

    [Theory]
    [InlineData("2025-02-13", "فصح يونان")]
    [InlineData("2025-02-24", "الاثنين من الأسبوع الأول من الصوم الكبير")]
    [InlineData("2025-04-20", "عيد القيامة المجيد")]
    [InlineData("2025-06-08", "عيد العنصرة")]
    [InlineData("2025-09-14", "الأحد الأول من شهر توت")]
    [InlineData("2025-09-07", "أحد أيام النسيء")]
    [InlineData("2025-01-07", "عيد الميلاد المجيد")]
    [InlineData("2025-02-22", null)]
    public async Task ReadsTheRowOfTheDaysSeason(string date, string title)
    {
        var readings = await service.GetKatamarsReadingsAsync(DateTime.Parse(date), languages);

        Assert.Equal(title, readings.TitleText);
    }

    [Fact]
    public async Task ReadsTheFastOnItsWeekdayWithItsProphecies()
    {
        // 2025-02-24 is a Monday. The audio path names the Lent week and weekday, here
        // BigLent-1-Mon.
        var readings = await service.GetKatamarsReadingsAsync(new DateTime(2025, 2, 24), languages);

        Assert.Equal(2, readings.Prophecies.Count);
        Assert.Contains("تك 1: 4-2: 1", readings.Prophecies[1].Description);
        Assert.NotNull(readings.NightlyPrayer);
        Assert.Contains("(سفر أعمال الرسل)", readings.Apraksees);
        Assert.Equal("Katamars/Narrator/BigLent/BigLent-1-Mon.mp3", readings.KatamarsReadingsAudioFilePath);
    }

    [Fact]
    public async Task AddsTheExtraGospelsAndEventsOnPalmSunday()
    {
        // 2025-04-13 is a Sunday. Its gospel carries two extra passages, it has no prophecies, and
        // it has one holy week event.
        var readings = await service.GetKatamarsReadingsAsync(new DateTime(2025, 4, 13), languages);

        Assert.Equal("أحد الشعانين", readings.TitleText);
        Assert.Contains("يو 1: 4-5", readings.Gospel);
        Assert.Contains("مت 2: 1-2", readings.Gospel);
        Assert.Empty(readings.Prophecies);
        Assert.Equal("الساعة الأولى من ليلة الاثنين", Assert.Single(readings.HolyWeekDayEvents).Title);
    }

    [Fact]
    public async Task GivesAHolyWeekDayItsEventsOnly()
    {
        // On the Monday after, 2025-04-14, only the two events are built and Gospel is null.
        var readings = await service.GetKatamarsReadingsAsync(new DateTime(2025, 4, 14), languages);

        Assert.Equal(2, readings.HolyWeekDayEvents.Count);
        Assert.Null(readings.Gospel);
    }

    [Fact]
    public async Task ListsTheEventsOfADay()
    {
        // The 15:30 time is dropped, and every event starts at midnight. TypeReferenceId holds the
        // ids of the two synaxarium entries and the rite.
        var events = await service.GetEventsAndReadingsAsync(new DateTime(2025, 1, 7, 15, 30, 0), ScheduleViews.Day, languages);

        Assert.Equal(new[] { CalendarEventTypes.Reading, CalendarEventTypes.Synaxarium, CalendarEventTypes.Synaxarium, CalendarEventTypes.Rite }, events.Select(e => e.Type));
        Assert.Equal("عيد الميلاد المجيد", events[0].Title);
        Assert.Equal(new[] { 1, 2, 1 }, events.Skip(1).Select(e => e.TypeReferenceId));
        Assert.All(events, e => Assert.Equal(new DateTime(2025, 1, 7), e.Start));
    }

    [Theory]
    [InlineData(ScheduleViews.Week, "2025-01-05", 7)]
    [InlineData(ScheduleViews.Month, "2025-01-01", 31)]
    public async Task ListsEveryDayOfTheWeekOrMonth(ScheduleViews view, string first, int days)
    {
        // 2025-01-05 is the Sunday that opens the week of 2025-01-07, and the month view starts on
        // the 1st. Each day has one Reading event.
        var events = await service.GetEventsAndReadingsAsync(new DateTime(2025, 1, 7), view, languages);

        var readingDays = events.Where(e => e.Type == CalendarEventTypes.Reading).Select(e => e.Start).ToList();
        Assert.Equal(days, readingDays.Count);
        Assert.Equal(DateTime.Parse(first), readingDays[0]);
    }

    [Fact]
    public async Task GivesTheYearsMoveableDates()
    {
        var events = await service.GetYearlyEventsAsync(2026);

        // The six moveable dates of 2026 come back in ascending order, and the first is the Jonah
        // fast.
        Assert.Equal(new[] { "2026-02-02", "2026-02-05", "2026-02-16", "2026-04-05", "2026-04-12", "2026-05-31" }, events.Select(e => e.Start.ToString("yyyy-MM-dd")));
        Assert.Equal("صوم يونان", events[0].Title);
    }

    [Fact]
    public async Task ReadsEachSeasonByLanguage()
    {
        // The language is passed as a lowercase name.
        var nativity = await service.GetKatamarsReadingsByLanguageAsync(new DateTime(2025, 1, 7), "english");
        Assert.Equal("The Nativity feast", nativity.Title);
        Assert.Equal("Commemoration of the birth of our Lord. The morning incense is raised.", nativity.Info);
        Assert.Equal("The Pauline Epistle from Romans", nativity.Pauline.Header);
        var gospel = Assert.Single(nativity.Gospel);
        Assert.Equal("Mt 2: 1-3", gospel.Reference);
        Assert.Equal(new[] { 1, 2, 3 }, gospel.Verses.Select(v => v.No));
        // The references join verse numbers with commas. The prophecy "Gen 1: 4-2:1" below spans
        // two chapters.
        Assert.Equal("Ps 1: 1,2", nativity.MorningPsalm.Reference);
        Assert.Equal("Gen 1: 1-5", nativity.DayVerse.Reference);

        var jonah = await service.GetKatamarsReadingsByLanguageAsync(new DateTime(2025, 2, 10), "english");
        Assert.Equal("The fast of Jonah, day 1", jonah.Title);
        // This path starts with a slash, unlike the relative Arabic audio path.
        Assert.Equal("/Jonah/1.mp3", jonah.AudioFilePath);

        var lent = await service.GetKatamarsReadingsByLanguageAsync(new DateTime(2025, 2, 24), "english");
        Assert.Equal(new[] { "Gen 1: 1-3", "Gen 1: 4-2:1" }, lent.Prophecies.Select(p => p.Reference));
        Assert.StartsWith("Jesus calls us to fast in secret.", lent.JesusDailyMeeting);

        var palmSunday = await service.GetKatamarsReadingsByLanguageAsync(new DateTime(2025, 4, 13), "english");
        Assert.Equal(4, palmSunday.Gospel.Count);
        Assert.Equal("First hour of Monday eve", Assert.Single(palmSunday.HolyWeekDayEvents).Title);
        Assert.Equal("Jesus enters Jerusalem.", palmSunday.JesusDailyMeeting);

        var holyMonday = await service.GetKatamarsReadingsByLanguageAsync(new DateTime(2025, 4, 14), "english");
        Assert.Equal(2, holyMonday.HolyWeekDayEvents.Count);
        Assert.Equal("Ps 1: 1,2, 2: 3", holyMonday.HolyWeekDayEvents[0].Psalm.Reference);
        Assert.Equal("Jesus cleanses the temple and curses the fig tree.", holyMonday.JesusDailyMeeting);

        var easter = await service.GetKatamarsReadingsByLanguageAsync(new DateTime(2025, 4, 20), "english");
        Assert.Equal("The Synaxarium is not read during the holy fifty days", easter.NoSynaxarium);
        // Easter gives the no-synaxarium notice and is not Pentecost worship, while 2025-06-08 is,
        // with three readings.
        Assert.False(easter.IsPentecostWorship);

        var pentecost = await service.GetKatamarsReadingsByLanguageAsync(new DateTime(2025, 6, 8), "english");
        Assert.True(pentecost.IsPentecostWorship);
        Assert.Equal(3, pentecost.PentecostReadings.Count);

        var sunday = await service.GetKatamarsReadingsByLanguageAsync(new DateTime(2025, 9, 14), "english");
        Assert.Equal("The first Sunday of Tout", sunday.Title);

        var mansiSunday = await service.GetKatamarsReadingsByLanguageAsync(new DateTime(2025, 9, 7), "english");
        Assert.Equal("The Sunday of the little month", mansiSunday.Title);
        // The Sunday in the little month has no Morning reading.
        Assert.Null(mansiSunday.Morning);

        // 10 Kiahk names a morning psalm that has no row.
        using (var context = new KatamarsDbContext())
        {
            // Adds a row for Month 4, Day 10 whose MorningPsalm of 99 matches no psalm row.
            // 2024-12-19 is the Gregorian date read back for it.
            context.YearReadings.Add(new YearReading { Month = 4, Day = 10, LitergyApraksees = 1, LitergyKathilycon = 2, LitergyPolis = 3, MorningPsalm = 99, MorningGospel = 6, VesporPsalm = 2, VesporGospel = 5, LitergyPsalm = 3, LitergyGospel = 4 });
            context.SaveChanges();
        }
        var day = await service.GetKatamarsReadingsByLanguageAsync(new DateTime(2024, 12, 19), "english");
        // A missing psalm gives an empty verse list, not null. Vesper psalm 2 gives a reference
        // that spans chapters 2 and 1.
        Assert.Empty(day.MorningPsalm.Verses);
        Assert.Equal("Ps 2: 1,2, 1: 3", day.VesperPsalm.Reference);
    }
}
