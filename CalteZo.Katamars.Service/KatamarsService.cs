/*
 * Builds localized reading sets for a day from three database sources: Sunday readings keyed by
 * month and Sunday number, year readings keyed by month and day, and the Pentecost row. Each
 * method opens its own short-lived KatamarsDbContext and fetches one row. It then resolves each
 * stored reading id through GetReadingsByLanguageAsync or GetPsalmReadingsByLanguageAsync and adds
 * header and footer text from GetResourceAsync, using Format to put the book name into epistle
 * headers. When no row matches, the Sunday and year methods return an empty KatamarsReadings and
 * the day-verse method returns null. The Pentecost method fills a readings object passed in by the
 * caller instead of returning a new one.
 */
using CalteZo.Katamars.Shared;
using Microsoft.EntityFrameworkCore;

namespace CalteZo.Katamars.Service;

public partial class KatamarsService
{
    /// <summary>
    /// Every reading column on the Sunday row is nullable, so each section is filled only when its
    /// id is present. Psalm and gospel pairs are filled together only when both ids exist, which
    /// means a psalm whose gospel is missing is dropped as well.
    /// </summary>
    private async Task<KatamarsReadings> GetSundayReadingsByLanguageAsync(CopticDate copticDate, string language)
    {
        // CalcSundayNo turns the Coptic date into the month and Sunday number that form the lookup
        // key for the SundayReadings table.
        CalcSundayNo(copticDate, out int month, out int sundayNo);

        using var context = new KatamarsDbContext();
        // FirstOrDefault takes the first row if several share the key, and yields null if none
        // match; in that case the new readings object is returned with nothing set.
        SundayReading data = context.SundayReadings.Where(r => r.Month == month && r.SundayNo == sundayNo).FirstOrDefault();
        KatamarsReadings readings = new();
        if (data != null)
        {
            if (data.LitergyApraksees != null)
            {
                // Header and Footer are set on the object the lookup returns, so they can only be
                // assigned after the await; the Praxis header takes no book name.
                readings.Praxis = await GetReadingsByLanguageAsync(data.LitergyApraksees.Value, language);
                readings.Praxis.Header = await GetResourceAsync("PrxisHeader", language);
                readings.Praxis.Footer = await GetResourceAsync("PrxisFooter", language);
            }
            if (data.LitergyKathilycon != null)
            {
                readings.CatholicEpisle = await GetReadingsByLanguageAsync(data.LitergyKathilycon.Value, language);
                // Format gets the resource text together with the BookName of the reading just
                // fetched, so the fetch must come before the header is built.
                readings.CatholicEpisle.Header = Format(await GetResourceAsync("CatholicEpisleHeader", language), readings.CatholicEpisle.BookName);
                readings.CatholicEpisle.Footer = await GetResourceAsync("CatholicEpisleFooter", language);

            }

            if (data.LitergyPolis != null)
            {
                readings.Pauline = await GetReadingsByLanguageAsync(data.LitergyPolis.Value, language);
                readings.Pauline.Header = Format(await GetResourceAsync("PaulineHeader", language), readings.Pauline.BookName);
                readings.Pauline.Footer = await GetResourceAsync("PaulineFooter", language);

            }

            if (data.MorningPsalm != null)
            {
                // The nested check requires both the morning psalm and the morning gospel; if
                // either is null, neither is filled.
                if (data.MorningGospel != null)
                {
                    readings.MorningPsalm = await GetPsalmReadingsByLanguageAsync(data.MorningPsalm.Value, language);
                    readings.MorningPsalm.Header = await GetResourceAsync("PsalmHeader", language);
                    readings.MorningPsalm.Footer = await GetResourceAsync("PsalmFooter", language);
                    readings.Morning = await GetReadingsByLanguageAsync(data.MorningGospel.Value, language);
                    readings.Morning.Header = await GetResourceAsync("GospelHeader", language);
                    readings.Morning.Footer = await GetResourceAsync("GospelFooter", language);
                }    
            }
            if (data.VesporPsalm != null)
            {
                if (data.VesporGospel != null)
                {
                    readings.VesperPsalm = await GetPsalmReadingsByLanguageAsync(data.VesporPsalm.Value, language);
                    readings.VesperPsalm.Header = await GetResourceAsync("PsalmHeader", language);
                    readings.VesperPsalm.Footer = await GetResourceAsync("PsalmFooter", language);
                    readings.Vesper = await GetReadingsByLanguageAsync(data.VesporGospel.Value, language);
                    readings.Vesper.Header = await GetResourceAsync("GospelHeader", language);
                    readings.Vesper.Footer = await GetResourceAsync("GospelFooter", language);
                }
            }
            if (data.LitergyPsalm != null)
            {
                if (data.LitergyGospel != null)
                {
                    readings.GospelPsalm = await GetPsalmReadingsByLanguageAsync(data.LitergyPsalm.Value, language);
                    readings.GospelPsalm.Header = await GetResourceAsync("PsalmHeader", language);
                    readings.GospelPsalm.Footer = await GetResourceAsync("PsalmFooter", language);
                    var gospel = await GetReadingsByLanguageAsync(data.LitergyGospel.Value, language);
                    gospel.Header = await GetResourceAsync("GospelHeader", language);
                    gospel.Footer = await GetResourceAsync("GospelFooter", language);
                    // Gospel is a list, and this path always puts exactly one gospel in it.
                    readings.Gospel = new() { gospel };
                }
            }
            // Info starts as an empty string, so it is never left null even when the ReadingInfo
            // row has no text.
            readings.Info = "";
            // The row Id together with the kind "Sunday" selects the ReadingInfo entry, which
            // supplies both the info text and the title used below.
            var info = await GetReadingInfoAsync(data.Id, "Sunday", language);
            if (!string.IsNullOrEmpty(info.Info))
            {
                readings.Info = info.Info;
            }
            // Mansi Sundays take their title from the "MansiSunday" resource; any other Sunday
            // takes the title of its ReadingInfo row.
            if (copticDate.Month == CopticMonth.Mansi)
            {
                readings.Title = await GetResourceAsync("MansiSunday", language);
            }
            else
            {
                readings.Title = info.Title;
            }


        }
        return readings;
    }
    /// <summary>
    /// Unlike the Sunday path, this passes each stored id straight to the lookups with no null
    /// checks. A matching row therefore always fills all eight sections: Praxis, Catholic epistle,
    /// Pauline, morning psalm and gospel, vesper psalm and gospel, and the liturgy psalm and
    /// gospel.
    /// </summary>
    private async Task<KatamarsReadings> GetYearReadingsByLanguageAsync(int month, int day, string language)
    {
        using var context = new KatamarsDbContext();
        // The month and day are used as given, with no conversion; a missing row leaves the
        // returned readings object empty.
        YearReading data = context.YearReadings.Where(r => r.Month == month && r.Day == day).FirstOrDefault();

        KatamarsReadings readings = new();
        if (data != null)
        {
            readings.Praxis = await GetReadingsByLanguageAsync(data.LitergyApraksees, language);
            readings.Praxis.Header = await GetResourceAsync("PrxisHeader", language);
            readings.Praxis.Footer = await GetResourceAsync("PrxisFooter", language);

            readings.CatholicEpisle = await GetReadingsByLanguageAsync(data.LitergyKathilycon, language);
            // As in the Sunday path, the Catholic epistle header is formatted with the BookName of
            // the reading fetched on the line above.
            readings.CatholicEpisle.Header = Format(await GetResourceAsync("CatholicEpisleHeader", language), readings.CatholicEpisle.BookName);
            readings.CatholicEpisle.Footer = await GetResourceAsync("CatholicEpisleFooter", language);

            readings.Pauline = await GetReadingsByLanguageAsync(data.LitergyPolis, language);
            readings.Pauline.Header = Format(await GetResourceAsync("PaulineHeader", language), readings.Pauline.BookName);
            readings.Pauline.Footer = await GetResourceAsync("PaulineFooter", language);

            readings.MorningPsalm = await GetPsalmReadingsByLanguageAsync(data.MorningPsalm, language);
            readings.MorningPsalm.Header = await GetResourceAsync("PsalmHeader", language);
            readings.MorningPsalm.Footer = await GetResourceAsync("PsalmFooter", language);
            readings.Morning = await GetReadingsByLanguageAsync(data.MorningGospel, language);
            readings.Morning.Header = await GetResourceAsync("GospelHeader", language);
            readings.Morning.Footer = await GetResourceAsync("GospelFooter", language);

            readings.VesperPsalm = await GetPsalmReadingsByLanguageAsync(data.VesporPsalm, language);
            readings.VesperPsalm.Header = await GetResourceAsync("PsalmHeader", language);
            readings.VesperPsalm.Footer = await GetResourceAsync("PsalmFooter", language);
            readings.Vesper = await GetReadingsByLanguageAsync(data.VesporGospel, language);
            readings.Vesper.Header = await GetResourceAsync("GospelHeader", language);
            readings.Vesper.Footer = await GetResourceAsync("GospelFooter", language);

            readings.GospelPsalm = await GetPsalmReadingsByLanguageAsync(data.LitergyPsalm, language);
            readings.GospelPsalm.Header = await GetResourceAsync("PsalmHeader", language);
            readings.GospelPsalm.Footer = await GetResourceAsync("PsalmFooter", language);
            var gospel = await GetReadingsByLanguageAsync(data.LitergyGospel, language);
            gospel.Header = await GetResourceAsync("GospelHeader", language);
            gospel.Footer = await GetResourceAsync("GospelFooter", language);
            // The liturgy gospel is wrapped in a one-element list to match the Gospel list shape.
            readings.Gospel = new() { gospel };
            readings.Info = "";
            var info = await GetReadingInfoAsync(data.Id, "Year", language);
            if (!string.IsNullOrEmpty(info.Info))
            {
                readings.Info = info.Info;
            }
            // MoreInfo is appended right after Info with no separator. For example, Info "A" and
            // MoreInfo "B" give "AB", and an empty Info gives just "B".
            if (!string.IsNullOrEmpty(info.MoreInfo))
            {
                readings.Info += info.MoreInfo;
            }
            // The title always comes from the ReadingInfo row here; the Mansi special case exists
            // only in the Sunday path.
            readings.Title = info.Title;
        }
        return readings;
    }
    /// <summary>
    /// Uses the same month and day row as the year readings but returns only its DaySign reading,
    /// without header or footer; it returns null when no row matches.
    /// </summary>
    private async Task<KatamarsReading?> GetDayVerseByLanguageAsync(int month, int day, string language)
    {
        using var context = new KatamarsDbContext();
        var data = context.YearReadings.Where(r => r.Month == month && r.Day == day).FirstOrDefault();

        if (data != null)
        {
            return await GetReadingsByLanguageAsync(data.DaySign, language);
        }
        return null;
    }
    /// <summary>
    /// Marks the readings as a Pentecost worship, copies the info and rite text, and appends three
    /// worship entries in order. Each entry holds a gospel, psalm, prophecy and Pauline reading,
    /// all drawn from the numbered columns of the first Pentecost row.
    /// </summary>
    private async Task GetPentecostWorshipByLanguageAsync(KatamarsReadings readings, string language)
    {
        readings.IsPentecostWorship = true;
        using var context = new KatamarsDbContext();
        // There is no filter, so whichever row FirstOrDefault returns first supplies all three
        // worships.
        var pentecost = context.Pentecost.Select(p=>p).FirstOrDefault();
        readings.PentecostWorshipPrayerInfo=pentecost.Info;
        readings.PentecostWorshipPrayerRite=pentecost.Rite;
        // A new list replaces any earlier one, so calling this again on the same readings object
        // does not pile up entries.
        readings.PentecostReadings = new List<PentecostReading>();
        var reading1 = new PentecostReading
        {
            Gospel = await GetReadingsByLanguageAsync(pentecost.Wroship1Gospel, language)
        };
        reading1.Gospel.Header = await GetResourceAsync("GospelHeader", language);
        reading1.Gospel.Footer = await GetResourceAsync("GospelFooter", language);
        reading1.Psalm = await GetPsalmReadingsByLanguageAsync(pentecost.Wroship1Psalm, language);
        reading1.Psalm.Header = await GetResourceAsync("PsalmHeader", language);
        reading1.Psalm.Footer = await GetResourceAsync("PsalmFooter", language);
        reading1.Prophecy = await GetReadingsByLanguageAsync(pentecost.Wroship1Prophecy, language);
        // The prophecy gets an empty header but reuses the GospelFooter resource as its footer;
        // the same pattern repeats for all three worships.
        reading1.Prophecy.Header = "";
        reading1.Prophecy.Footer = await GetResourceAsync("GospelFooter", language);
        reading1.Pauline = await GetReadingsByLanguageAsync(pentecost.Wroship1Polis, language);
        reading1.Pauline.Header = Format(await GetResourceAsync("PaulineHeader", language), reading1.Pauline.BookName);
        reading1.Pauline.Footer = await GetResourceAsync("PaulineFooter", language);
        // Entries are added in worship order, so index 0 holds worship 1, index 1 holds worship 2
        // and index 2 holds worship 3.
        readings.PentecostReadings.Add(reading1);
        var reading2 = new PentecostReading
        {
            Gospel = await GetReadingsByLanguageAsync(pentecost.Wroship2Gospel, language)
        };
        reading2.Gospel.Header = await GetResourceAsync("GospelHeader", language);
        reading2.Gospel.Footer = await GetResourceAsync("GospelFooter", language);
        reading2.Psalm = await GetPsalmReadingsByLanguageAsync(pentecost.Wroship2Psalm, language);
        reading2.Psalm.Header = await GetResourceAsync("PsalmHeader", language);
        reading2.Psalm.Footer = await GetResourceAsync("PsalmFooter", language);
        reading2.Prophecy = await GetReadingsByLanguageAsync(pentecost.Wroship2Prophecy, language);
        reading2.Prophecy.Header = "";
        reading2.Prophecy.Footer = await GetResourceAsync("GospelFooter", language);
        reading2.Pauline = await GetReadingsByLanguageAsync(pentecost.Wroship2Polis, language);
        reading2.Pauline.Header = Format(await GetResourceAsync("PaulineHeader", language), reading2.Pauline.BookName);
        reading2.Pauline.Footer = await GetResourceAsync("PaulineFooter", language);
        // The second worship is built exactly like the first, only from the Wroship2 columns.
        readings.PentecostReadings.Add(reading2);
        var reading3 = new PentecostReading
        {
            Gospel = await GetReadingsByLanguageAsync(pentecost.Wroship3Gospel, language)
        };
        reading3.Gospel.Header = await GetResourceAsync("GospelHeader", language);
        reading3.Gospel.Footer = await GetResourceAsync("GospelFooter", language);
        reading3.Psalm = await GetPsalmReadingsByLanguageAsync(pentecost.Wroship3Psalm, language);
        reading3.Psalm.Header = await GetResourceAsync("PsalmHeader", language);
        reading3.Psalm.Footer = await GetResourceAsync("PsalmFooter", language);
        reading3.Prophecy = await GetReadingsByLanguageAsync(pentecost.Wroship3Prophecy, language);
        reading3.Prophecy.Header = "";
        reading3.Prophecy.Footer = await GetResourceAsync("GospelFooter", language);
        reading3.Pauline = await GetReadingsByLanguageAsync(pentecost.Wroship3Polis, language);
        reading3.Pauline.Header = Format(await GetResourceAsync("PaulineHeader", language), reading3.Pauline.BookName);
        reading3.Pauline.Footer = await GetResourceAsync("PaulineFooter", language);
        // After the third entry the list always holds exactly three worships; nothing is returned
        // because the caller's object has been filled in place.
        readings.PentecostReadings.Add(reading3);
    }
}
