/*
 * Builds the localized reading sets for the fast, holy week and fifty-day seasons. Each method
 * opens its own KatamarsDbContext, finds the season rows by week and day or by day alone, and
 * turns the stored reading ids into KatamarsReading objects through GetReadingsByLanguageAsync or
 * GetPsalmReadingsByLanguageAsync. After each fetch it sets the headers and footers from
 * GetResourceAsync in the requested language. Title, info and meeting text come from
 * GetReadingInfoAsync, keyed by the row id and a season tag ("Fast", "HolyWeek" or "Fifty"). When
 * no row matches, the fast and fifty methods skip every reading lookup, apart from the fast
 * method's week 7, day 7 block.
 */
using CalteZo.Katamars.Shared;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;

namespace CalteZo.Katamars.Service
{
    public partial class KatamarsService
    {
        /// <summary>
        /// Returns the fast-season readings for one week and day, plus the prophecies tied to that
        /// row, with special handling for week 7, day 7.
        /// </summary>
        private async Task<KatamarsReadings?> GetHolyFastReadingsByLanguageAsync(int weekNo, int day, CopticDate copticDate, string language)
        {
            using (KatamarsDbContext context = new KatamarsDbContext())
            {
                // FirstOrDefault takes the first row the database returns for this week and day;
                // null means the season has no entry and leaves readings mostly at its defaults.
                HolyFastReading? data = context.HolyFastReadings.Where(r => (r.Week == weekNo && r.Day == day))
                                                                .FirstOrDefault();

                KatamarsReadings readings = new KatamarsReadings();
                // The null-conditional keeps AudioFilePath null when no row was found, instead of
                // throwing.
                readings.AudioFilePath = data?.AudioFilePath;

                if (data != null)
                {
                    // The "Fast" tag picks this season's info records; the meeting text is copied
                    // only when non-empty, so an empty one leaves JesusDailyMeeting at its
                    // default.
                    ReadingInfo info = await GetReadingInfoAsync(data.Id, "Fast", language);
                    if (!string.IsNullOrEmpty(info.MeetingWithJesus)) { readings.JesusDailyMeeting = info.MeetingWithJesus; }

                    // Header and footer are assigned after the fetch, so they replace whatever the
                    // fetched reading carried.
                    readings.Praxis = await GetReadingsByLanguageAsync(data.LitergyApraksees, language);
                    readings.Praxis.Header = await GetResourceAsync("PrxisHeader", language);
                    readings.Praxis.Footer = await GetResourceAsync("PrxisFooter", language);

                    readings.CatholicEpisle = await GetReadingsByLanguageAsync(data.LitergyKathilycon, language);
                    // Format receives the header resource together with the BookName of the
                    // reading just fetched, so the reading must be loaded before its header is
                    // built.
                    readings.CatholicEpisle.Header = this.Format(await GetResourceAsync("CatholicEpisleHeader", language), readings.CatholicEpisle.BookName);
                    readings.CatholicEpisle.Footer = await GetResourceAsync("CatholicEpisleFooter", language);

                    readings.Pauline = await GetReadingsByLanguageAsync(data.LitergyPolis, language);
                    readings.Pauline.Header = this.Format(await GetResourceAsync("PaulineHeader", language), readings.Pauline.BookName);
                    readings.Pauline.Footer = await GetResourceAsync("PaulineFooter", language);

                    readings.MorningPsalm = await GetPsalmReadingsByLanguageAsync(data.MorningPsalm, language);
                    readings.MorningPsalm.Header = await GetResourceAsync("PsalmHeader", language);
                    readings.MorningPsalm.Footer = await GetResourceAsync("PsalmFooter", language);

                    readings.Morning = await GetReadingsByLanguageAsync(data.MorningGospel, language);
                    readings.Morning.Header = await GetResourceAsync("GospelHeader", language);
                    readings.Morning.Footer = await GetResourceAsync("GospelFooter", language);

                    // The night psalm and gospel are filled only when both ids are present; if
                    // either is missing, both stay unset.
                    if (data.NightPsalm != null && data.NightGospel != null)
                    {
                        readings.NightPsalm = await GetPsalmReadingsByLanguageAsync(data.NightPsalm.Value, language);
                        readings.NightPsalm.Header = await GetResourceAsync("PsalmHeader", language);
                        readings.NightPsalm.Footer = await GetResourceAsync("PsalmFooter", language);

                        readings.Night = await GetReadingsByLanguageAsync(data.NightGospel.Value, language);
                        readings.Night.Header = await GetResourceAsync("GospelHeader", language);
                        readings.Night.Footer = await GetResourceAsync("GospelFooter", language);
                    }

                    readings.GospelPsalm = await GetPsalmReadingsByLanguageAsync(data.LitergyPsalm, language);
                    readings.GospelPsalm.Header = await GetResourceAsync("PsalmHeader", language);
                    readings.GospelPsalm.Footer = await GetResourceAsync("PsalmFooter", language);

                    // The liturgy gospel goes into a list so that the week 7, day 7 block below
                    // can append further gospels after it.
                    KatamarsReading gospel = await GetReadingsByLanguageAsync(data.LitergyGospel, language);
                    gospel.Header = await GetResourceAsync("GospelHeader", language);
                    gospel.Footer = await GetResourceAsync("GospelFooter", language);
                    readings.Gospel = new List<KatamarsReading> { gospel };

                    // Both this week-zero path and the Saturday and non-Saturday paths below load
                    // the night psalm and gospel again from the same ids with the same resources,
                    // replacing the objects assigned above.
                    if (weekNo == 0)
                    {
                        if (data.NightPsalm != null && data.NightGospel != null)
                        {
                            readings.NightPsalm = await GetPsalmReadingsByLanguageAsync(data.NightPsalm.Value, language);
                            readings.NightPsalm.Header = await GetResourceAsync("PsalmHeader", language);
                            readings.NightPsalm.Footer = await GetResourceAsync("PsalmFooter", language);

                            readings.Night = await GetReadingsByLanguageAsync(data.NightGospel.Value, language);
                            readings.Night.Header = await GetResourceAsync("GospelHeader", language);
                            readings.Night.Footer = await GetResourceAsync("GospelFooter", language);
                        }
                    }
                    else
                    {
                        if (data.NightPsalm != null && data.NightGospel != null)
                        {
                            // The Coptic date is converted to a Gregorian date only to read its
                            // day of the week.
                            if (copticDate.ToGregorianDate().DayOfWeek == DayOfWeek.Saturday)
                            {
                                readings.NightPsalm = await GetPsalmReadingsByLanguageAsync(data.NightPsalm.Value, language);
                                readings.NightPsalm.Header = await GetResourceAsync("PsalmHeader", language);
                                readings.NightPsalm.Footer = await GetResourceAsync("PsalmFooter", language);

                                readings.Night = await GetReadingsByLanguageAsync(data.NightGospel.Value, language);
                                readings.Night.Header = await GetResourceAsync("GospelHeader", language);
                                readings.Night.Footer = await GetResourceAsync("GospelFooter", language);
                            }
                            else
                            {
                                readings.NightPsalm = await GetPsalmReadingsByLanguageAsync(data.NightPsalm.Value, language);
                                readings.NightPsalm.Header = await GetResourceAsync("PsalmHeader", language);
                                readings.NightPsalm.Footer = await GetResourceAsync("PsalmFooter", language);

                                readings.Night = await GetReadingsByLanguageAsync(data.NightGospel.Value, language);
                                readings.Night.Header = await GetResourceAsync("GospelHeader", language);
                                readings.Night.Footer = await GetResourceAsync("GospelFooter", language);
                            }

                        }
                    }

                    // Prophecies are matched by the fast row's id and loaded in full before the
                    // loop, which then issues further queries for each one.
                    var prophecies = await context.HolyFastProphecies.Where(p => p.HolyFastReadingId == data.Id).ToListAsync();
                    readings.Prophecies = new List<KatamarsReading>();
                    foreach (var p in prophecies)
                    {
                        // The prophecy's range fields are copied into a Reading so that the
                        // Reading-based overload of GetReadingsByLanguageAsync can load its
                        // verses.
                        var reading = new Reading()
                        {
                            BookId = p.BookId,
                            FromChapterNo = p.FromChapterNo,
                            FromVerseNo = p.FromVerseNo,
                            ToChapterNo = p.ToChapterNo,
                            ToVerseNo = p.ToVerseNo,
                            RefText = p.RefText
                        };
                        // A separate BibleDbContext is opened for each prophecy to look up the
                        // English book symbol; an unknown BookId leaves BookSymbolEN null.
                        using (var bibleDbContext = new BibleDbContext())
                        {
                            reading.BookSymbolEN = bibleDbContext.Books
                                                                 .Where(b => b.BookId == reading.BookId)
                                                                 .Select(b => b.BookSymbolEN)
                                                                 .FirstOrDefault();
                        }
                        // Prophecies get an empty header and only the gospel footer, unlike the
                        // sections above.
                        var prophecyReading = await GetReadingsByLanguageAsync(reading, language);
                        prophecyReading.Header = "";
                        prophecyReading.Footer = await GetResourceAsync("GospelFooter", language);
                        // The English book symbol serves as the resource key for the book's name
                        // in the requested language.
                        string book = await GetResourceAsync(reading.BookSymbolEN, language);
                        // With FromChapterNo 40, verses 1 to 8, this gives "Book 40: 1-8"; from
                        // chapter 40 verse 1 to chapter 41 verse 5 it gives "Book 40: 1-41:5".
                        if (reading.FromChapterNo == reading.ToChapterNo)
                        {
                            prophecyReading.Reference = $"{book} {reading.FromChapterNo}: {reading.FromVerseNo}-{reading.ToVerseNo}";
                        }
                        else
                        {
                            prophecyReading.Reference = $"{book} {reading.FromChapterNo}: {reading.FromVerseNo}-{reading.ToChapterNo}:{reading.ToVerseNo}";
                        }
                        readings.Prophecies.Add(prophecyReading);
                    }
                    // Info starts as an empty string and is replaced only by non-empty text, so a
                    // null info text still yields "".
                    readings.Info = "";
                    if (!string.IsNullOrEmpty(info.Info))
                    {
                        readings.Info = info.Info;
                    }
                    readings.Title = info.Title;
                }
                // This block runs whether or not a row was found, yet it appends to the Gospel
                // list built above, so it depends on the week 7, day 7 row existing. It adds three
                // fixed readings after the day's gospel, clears the prophecies and moves the night
                // readings into the vesper slots.
                if (weekNo == 7 && day == 7)
                {
                    KatamarsReading romanGospel = await GetReadingsByLanguageAsync(10731, language);
                    romanGospel.Header = "";
                    romanGospel.Footer = await GetResourceAsync("GospelFooter", language);
                    readings.Gospel.Add(romanGospel);

                    KatamarsReading farisGospel = await GetReadingsByLanguageAsync(10732, language);
                    farisGospel.Header = "";
                    farisGospel.Footer = await GetResourceAsync("GospelFooter", language);
                    readings.Gospel.Add(farisGospel);

                    KatamarsReading canaanGospel = await GetReadingsByLanguageAsync(10733, language);
                    canaanGospel.Header = "";
                    canaanGospel.Footer = await GetResourceAsync("GospelFooter", language);
                    readings.Gospel.Add(canaanGospel);
                    readings.Prophecies = new List<KatamarsReading>();
                    // The night readings are copied into the vesper slots before the night slots
                    // are cleared; reversing the order would leave the vesper slots null.
                    readings.Vesper = readings.Night;
                    readings.VesperPsalm = readings.NightPsalm;
                    readings.Night = null;
                    readings.NightPsalm = null;
                    // Sets the events title from a resource key for this day only.
                    readings.EventsTitle = await GetResourceAsync("PalmSundayGeneralFuneral", language);
                }
                return readings;
            }
        }

        /// <summary>
        /// Builds one HolyWeekDayEvent for each HolyWeekReading row of the given day, with
        /// localized text, a psalm gathered from up to three chapter slots and an optional reading.
        /// </summary>
        private async Task<List<HolyWeekDayEvent>> GetHolyWeekDayEventsByLanguageAsync(int day, string language)
        {
            using (KatamarsDbContext context = new KatamarsDbContext())
            {
                var data = context.HolyWeekReadings.Where(r => (r.Day == day)).ToList();
                List<HolyWeekDayEvent> result = new List<HolyWeekDayEvent>();
                foreach (var item in data)
                {
                    // The detail row is matched on the Langauge column; when none exists for this
                    // language, Title, SubTitle and Description fall back to empty strings.
                    var itemDetail = context.HolyWeekReadingDetails.Where(d => (d.HolyWeekReadingId == item.Id && d.Langauge == language)).FirstOrDefault();
                    var holyWeekEvent = new HolyWeekDayEvent()
                    {
                        Id = item.Id,
                        Title = itemDetail != null ? itemDetail.Title : string.Empty,
                        SubTitle = itemDetail != null ? itemDetail.SubTitle : string.Empty,
                        ArabicPsalm = item.ArabicPsalm,
                        Description = itemDetail != null ? itemDetail.Description : string.Empty,
                        CopticPsalm = item.CopticPsalm,
                        Psalm = new KatamarsReading()
                    };
                    // The reference starts with the localized "Ps" resource, and each filled
                    // chapter slot appends its chapter and verse list. With chapter 22, verses
                    // "1,2" and chapter 23, verses "4", the result is "Ps 22: 1,2, 23: 4".
                    string PsalmRef = await GetResourceAsync("Ps", language);
                    // A slot counts only when its chapter number is non-null and above zero;
                    // otherwise its verses are neither referenced nor loaded.
                    if(item.PsalmChapterNo1 != null && item.PsalmChapterNo1 > 0)
                    {
                        PsalmRef = $"{PsalmRef} {item.PsalmChapterNo1}: {item.PsalmVerses1}";
                        // The verse list is split on commas and each piece is parsed separately. A
                        // piece that does not parse, such as the empty one after a trailing comma,
                        // yields 0, and 0 is still passed to GetPsalmVerseByLanguageAsync.
                        var verses = item.PsalmVerses1.Split(',');
                        foreach (var sVerseNo in verses)
                        {
                            int.TryParse(sVerseNo, out int verseNo);
                            var verse = await GetPsalmVerseByLanguageAsync(item.PsalmChapterNo1.Value, verseNo, language);
                            holyWeekEvent.Psalm.Verses.Add(verse);
                        }
                    }
                    // The second and third slots are joined with ", " so that all the chapters
                    // read as one reference, and their verses are appended to the same Psalm in
                    // slot order.
                    if (item.PsalmChapterNo2 != null && item.PsalmChapterNo2 > 0)
                    {
                        PsalmRef = $"{PsalmRef}, {item.PsalmChapterNo2}: {item.PsalmVerses2}";
                        var verses = item.PsalmVerses2.Split(',');
                        foreach (var sVerseNo in verses)
                        {
                            int.TryParse(sVerseNo, out int verseNo);
                            var verse = await GetPsalmVerseByLanguageAsync(item.PsalmChapterNo2.Value, verseNo, language);
                            holyWeekEvent.Psalm.Verses.Add(verse);
                        }
                    }
                    if (item.PsalmChapterNo3 != null && item.PsalmChapterNo3 > 0)
                    {
                        PsalmRef = $"{PsalmRef}, {item.PsalmChapterNo3}: {item.PsalmVerses3}";
                        var verses = item.PsalmVerses3.Split(',');
                        foreach (var sVerseNo in verses)
                        {
                            int.TryParse(sVerseNo, out int verseNo);
                            var verse = await GetPsalmVerseByLanguageAsync(item.PsalmChapterNo3.Value, verseNo, language);
                            holyWeekEvent.Psalm.Verses.Add(verse);
                        }
                    }
                    // If no slot was filled, the reference is just the "Ps" resource and the verse
                    // list stays empty.
                    holyWeekEvent.Psalm.Reference = PsalmRef;
                    holyWeekEvent.Psalm.Footer = await GetResourceAsync("PsalmFooter", language);
                    // The event's reading is loaded only when a reading id is stored; otherwise
                    // Reading keeps the value the object was created with.
                    if(item.Readings != null)
                    {
                        holyWeekEvent.Reading = await GetReadingsByLanguageAsync(item.Readings.Value, language);
                        holyWeekEvent.Reading.Header = "";
                        holyWeekEvent.Reading.Footer = await GetResourceAsync("GospelFooter", language);
                    }
                    result.Add(holyWeekEvent);
                }
                return result;
            }
        }
        /// <summary>
        /// Returns the first non-empty meeting text among the day's holy week rows, in the order
        /// the database returns them, or an empty string when none has one.
        /// </summary>
        private async Task<string> GetHolyWeekJesusDailyMeetingAsync(int day, string language)
        {
            using (KatamarsDbContext context = new KatamarsDbContext())
            {
                List<HolyWeekReading> data = await context.HolyWeekReadings.Where(d => (d.Day == day)).ToListAsync();
                foreach (var item in data)
                {
                    ReadingInfo info = await GetReadingInfoAsync(item.Id, "HolyWeek", language);
                    if (!string.IsNullOrEmpty(info.MeetingWithJesus)) { return info.MeetingWithJesus; }
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Returns the fifty-day readings for one week and day. It follows the fast method's
        /// layout, but fills vesper slots instead of night slots, has no audio path or prophecies,
        /// and adds a no-synaxarium message.
        /// </summary>
        private async Task<KatamarsReadings?> GetHolyFiftyReadingsByLanguageAsync(int weekNo, int day, CopticDate copticDate, string language)
        {
            using (KatamarsDbContext context = new KatamarsDbContext())
            {
                HolyFiftyReading? data = context.HolyFiftyReadings.Where(r => (r.Week == weekNo && r.Day == day))
                                                                .FirstOrDefault();

                KatamarsReadings readings = new KatamarsReadings();

                if (data != null)
                {
                    ReadingInfo info = await GetReadingInfoAsync(data.Id, "Fifty", language);
                    // Convert.ToChar(10) is the line feed character, and each one is replaced with
                    // " <br/>" for HTML display, so "a\nb" becomes "a <br/>b".
                    if (!string.IsNullOrEmpty(info.MeetingWithJesus)) { readings.JesusDailyMeeting = info.MeetingWithJesus.Replace($"{Convert.ToChar(10)}", " <br/>"); }

                    readings.Praxis = await GetReadingsByLanguageAsync(data.LitergyApraksees, language);
                    readings.Praxis.Header = await GetResourceAsync("PrxisHeader", language);
                    readings.Praxis.Footer = await GetResourceAsync("PrxisFooter", language);

                    readings.CatholicEpisle = await GetReadingsByLanguageAsync(data.LitergyKathilycon, language);
                    readings.CatholicEpisle.Header = this.Format(await GetResourceAsync("CatholicEpisleHeader", language), readings.CatholicEpisle.BookName);
                    readings.CatholicEpisle.Footer = await GetResourceAsync("CatholicEpisleFooter", language);

                    readings.Pauline = await GetReadingsByLanguageAsync(data.LitergyPolis, language);
                    readings.Pauline.Header = this.Format(await GetResourceAsync("PaulineHeader", language), readings.Pauline.BookName);
                    readings.Pauline.Footer = await GetResourceAsync("PaulineFooter", language);

                    readings.MorningPsalm = await GetPsalmReadingsByLanguageAsync(data.MorningPsalm, language);
                    readings.MorningPsalm.Header = await GetResourceAsync("PsalmHeader", language);
                    readings.MorningPsalm.Footer = await GetResourceAsync("PsalmFooter", language);

                    readings.Morning = await GetReadingsByLanguageAsync(data.MorningGospel, language);
                    readings.Morning.Header = await GetResourceAsync("GospelHeader", language);
                    readings.Morning.Footer = await GetResourceAsync("GospelFooter", language);

                    // The vesper psalm and gospel are filled only when both ids are present; if
                    // either is missing, both stay unset.
                    if (data.VesporPsalm != null && data.VesporGospel != null)
                    {
                        readings.VesperPsalm = await GetPsalmReadingsByLanguageAsync(data.VesporPsalm.Value, language);
                        readings.VesperPsalm.Header = await GetResourceAsync("PsalmHeader", language);
                        readings.VesperPsalm.Footer = await GetResourceAsync("PsalmFooter", language);

                        readings.Vesper = await GetReadingsByLanguageAsync(data.VesporGospel.Value, language);
                        readings.Vesper.Header = await GetResourceAsync("GospelHeader", language);
                        readings.Vesper.Footer = await GetResourceAsync("GospelFooter", language);
                    }

                    readings.GospelPsalm = await GetPsalmReadingsByLanguageAsync(data.LitergyPsalm, language);
                    readings.GospelPsalm.Header = await GetResourceAsync("PsalmHeader", language);
                    readings.GospelPsalm.Footer = await GetResourceAsync("PsalmFooter", language);

                    KatamarsReading gospel = await GetReadingsByLanguageAsync(data.LitergyGospel, language);
                    gospel.Header = await GetResourceAsync("GospelHeader", language);
                    gospel.Footer = await GetResourceAsync("GospelFooter", language);
                    // As in the fast method, the single liturgy gospel is wrapped in a list to
                    // match the Gospel property's type.
                    readings.Gospel = new List<KatamarsReading> { gospel };
                    readings.Info = "";
                    if (!string.IsNullOrEmpty(info.Info))
                    {
                        readings.Info = info.Info;
                    }
                    readings.Title = info.Title;
                    // NoSynaxarium is set from a resource whenever a fifty-day row was found; it
                    // stays unset when no row was found.
                    readings.NoSynaxarium = await GetResourceAsync("HolyFiftySynxariumMessage", language);
                }
                return readings;
            }
        }
    }
}
