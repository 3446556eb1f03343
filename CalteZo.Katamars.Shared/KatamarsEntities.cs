/*
 * Entity classes for the tables of the lectionary database: passages and psalm selections, the day
 * tables of each season that point to them, holy week and Pentecost services, day notes, rites
 * with their hymns, and the synaxarium. The day tables differ mainly in how a day is keyed (Month
 * and Day, Month and SundayNo, Week and Day, or Day alone). They also differ in which services
 * they carry, with nullable columns where a day may lack one. A few tables keep a passage inline
 * instead of by Id, and several classes map only Id.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace CalteZo.Katamars.Shared;

// The tables of Katamars.db (KatamarsDbContext). A reading column holds the Id of a Readings row,
// a psalm column the Id of a PsalmReadings row.

/// <summary>
/// A passage of one book; the Book columns are filled from bible.db when it is read.
/// </summary>
public class Reading
{
    /// <summary>
    /// This Id is what the reading columns of the day tables hold.
    /// </summary>
    public int Id { get; set; }
    public int BookId { get; set; }
    /// <summary>
    /// The range runs from FromChapterNo:FromVerseNo to ToChapterNo:ToVerseNo and may cross
    /// chapters, e.g. 3:16 to 4:2.
    /// </summary>
    public int FromChapterNo { get; set; }
    public int FromVerseNo { get; set; }
    public int ToChapterNo { get; set; }
    public int ToVerseNo { get; set; }
    /// <summary>
    /// RefText is the reference as shown; StudyService copies it from a sermon reference along with
    /// the range.
    /// </summary>
    public string RefText { get; set; }
    /// <summary>
    /// The four book properties are not stored and stay null until set. BookSymbole is a separate
    /// property from BookSymbolEN.
    /// </summary>
    [NotMapped] public string BookSymbolEN { get; set; }
    [NotMapped] public string BookNameEN { get; set; }
    [NotMapped] public string BookName { get; set; }
    [NotMapped] public string BookSymbole { get; set; }
}

/// <summary>
/// Up to three psalm chapters, each with its verse numbers separated by commas.
/// </summary>
public class PsalmReading
{
    public int Id { get; set; }
    /// <summary>
    /// Each Verses string is a comma list such as "1,2,3" that code must split before use; an unset
    /// ChapterNo is 0 on a new object.
    /// </summary>
    public int ChapterNo1 { get; set; }
    public string Verses1 { get; set; }
    public int ChapterNo2 { get; set; }
    public string Verses2 { get; set; }
    public int ChapterNo3 { get; set; }
    public string Verses3 { get; set; }
}

public class YearReading
{
    public int Id { get; set; }
    /// <summary>
    /// Month and Day key the row. Every service column is a non-nullable int, so each row names a
    /// passage for all of them.
    /// </summary>
    public int Month { get; set; }
    public int Day { get; set; }
    public int LitergyApraksees { get; set; }
    public int LitergyKathilycon { get; set; }
    public int LitergyPolis { get; set; }
    public int MorningPsalm { get; set; }
    public int MorningGospel { get; set; }
    public int VesporPsalm { get; set; }
    public int VesporGospel { get; set; }
    public int LitergyPsalm { get; set; }
    public int LitergyGospel { get; set; }
    public int DaySign { get; set; }
}

public class SundayReading
{
    public int Id { get; set; }
    public int Month { get; set; }
    /// <summary>
    /// Month and SundayNo key the row. The service columns are nullable, so a Sunday can lack any
    /// of them.
    /// </summary>
    public int SundayNo { get; set; }
    public int? LitergyApraksees { get; set; }
    public int? LitergyKathilycon { get; set; }
    public int? LitergyPolis { get; set; }
    public int? MorningPsalm { get; set; }
    public int? MorningGospel { get; set; }
    public int? VesporPsalm { get; set; }
    public int? VesporGospel { get; set; }
    public int? LitergyPsalm { get; set; }
    public int? LitergyGospel { get; set; }
}

public class HolyFastReading
{
    public int Id { get; set; }
    /// <summary>
    /// Week and Day key the row.
    /// </summary>
    public int Week { get; set; }
    public int Day { get; set; }
    public int LitergyApraksees { get; set; }
    public int LitergyKathilycon { get; set; }
    public int LitergyPolis { get; set; }
    public int MorningPsalm { get; set; }
    public int MorningGospel { get; set; }
    /// <summary>
    /// Only the night psalm and gospel are nullable; this table has night columns where the other
    /// day tables have vesper ones.
    /// </summary>
    public int? NightPsalm { get; set; }
    public int? NightGospel { get; set; }
    public int LitergyPsalm { get; set; }
    public int LitergyGospel { get; set; }
    /// <summary>
    /// The audio path is kept per fast day as a plain string.
    /// </summary>
    public string AudioFilePath { get; set; }
}

public class HolyFastProphecy
{
    public int Id { get; set; }
    /// <summary>
    /// HolyFastReadingId names a HolyFastReading row, and several prophecy rows can share it. Each
    /// row holds its passage inline in the Reading layout rather than by Id.
    /// </summary>
    public int HolyFastReadingId { get; set; }
    public int BookId { get; set; }
    public int FromChapterNo { get; set; }
    public int FromVerseNo { get; set; }
    public int ToChapterNo { get; set; }
    public int ToVerseNo { get; set; }
    public string RefText { get; set; }
}

public class HolyFiftyReading
{
    public int Id { get; set; }
    public int Week { get; set; }
    public int Day { get; set; }
    public int LitergyApraksees { get; set; }
    public int LitergyKathilycon { get; set; }
    public int LitergyPolis { get; set; }
    public int MorningPsalm { get; set; }
    public int MorningGospel { get; set; }
    /// <summary>
    /// Only the vesper columns are nullable here.
    /// </summary>
    public int? VesporPsalm { get; set; }
    public int? VesporGospel { get; set; }
    public int LitergyPsalm { get; set; }
    public int LitergyGospel { get; set; }
}

public class JonahReading
{
    public int Id { get; set; }
    /// <summary>
    /// Keyed by Day alone; there are no vesper columns and the morning ones are nullable.
    /// </summary>
    public int Day { get; set; }
    public int LitergyApraksees { get; set; }
    public int LitergyKathilycon { get; set; }
    public int LitergyPolis { get; set; }
    public int? MorningPsalm { get; set; }
    public int? MorningGospel { get; set; }
    public int LitergyPsalm { get; set; }
    public int LitergyGospel { get; set; }
}

/// <summary>
/// One event of a holy week day (Day 0 is Palm Sunday, 6 the Saturday).
/// </summary>
public class HolyWeekReading
{
    public int Id { get; set; }
    public int Day { get; set; }
    /// <summary>
    /// The psalm is stored inline in the PsalmReading layout with nullable chapter numbers, so a
    /// slot can be empty. The Arabic and Coptic psalm texts sit beside it.
    /// </summary>
    public int? PsalmChapterNo1 { get; set; }
    public string PsalmVerses1 { get; set; }
    public int? PsalmChapterNo2 { get; set; }
    public string PsalmVerses2 { get; set; }
    public int? PsalmChapterNo3 { get; set; }
    public string PsalmVerses3 { get; set; }
    public string PsalmRefText { get; set; }
    public string ArabicPsalm { get; set; }
    public string CopticPsalm { get; set; }
    /// <summary>
    /// Readings holds the Id of one passage, or null when the event has none.
    /// </summary>
    public int? Readings { get; set; }
}

public class HolyWeekReadingDetail
{
    public int Id { get; set; }
    /// <summary>
    /// Holds the texts of a HolyWeekReading per language; the language column is spelled Langauge.
    /// </summary>
    public int HolyWeekReadingId { get; set; }
    public string Langauge { get; set; }
    public string Title { get; set; }
    public string SubTitle { get; set; }
    public string Description { get; set; }
}

/// <summary>
/// The three worship services of the Pentecost kneeling prayer.
/// </summary>
public class Pentecost
{
    public int Id { get; set; }
    /// <summary>
    /// Info and Rite are plain text. The twelve Wroship columns, spelled as they stand, give each
    /// of the three services a gospel, psalm, prophecy and Polis, all non-nullable.
    /// </summary>
    public string Info { get; set; }
    public string Rite { get; set; }
    public int Wroship1Gospel { get; set; }
    public int Wroship1Psalm { get; set; }
    public int Wroship1Prophecy { get; set; }
    public int Wroship1Polis { get; set; }
    public int Wroship2Gospel { get; set; }
    public int Wroship2Psalm { get; set; }
    public int Wroship2Prophecy { get; set; }
    public int Wroship2Polis { get; set; }
    public int Wroship3Gospel { get; set; }
    public int Wroship3Psalm { get; set; }
    public int Wroship3Prophecy { get; set; }
    public int Wroship3Polis { get; set; }
}

/// <summary>
/// Notes of a day row: ReadingId is the Id of the row in the table that Type names (Year,
/// Sunday, Fast, HolyWeek, Fifty or Jonah).
/// </summary>
public class ReadingInfo
{
    public int Id { get; set; }
    /// <summary>
    /// Type is a free string, so a ReadingId means nothing without it, and the same ReadingId can
    /// appear under several Types.
    /// </summary>
    public int ReadingId { get; set; }
    public string Type { get; set; }
    /// <summary>
    /// Language is a string here, not the Languages enum.
    /// </summary>
    public string Language { get; set; }
    public string Title { get; set; }
    public string Info { get; set; }
    public string MoreInfo { get; set; }
    public string MeetingWithJesus { get; set; }
}

/// <summary>
/// A rite; Month and Day (Coptic) date it, 0 when it has no day.
/// </summary>
public class Rite
{
    public int Id { get; set; }
    public int Month { get; set; }
    public int Day { get; set; }
}

public class RiteDetail
{
    public int Id { get; set; }
    /// <summary>
    /// RiteId names a Rite row; Language is a string, as in the other detail tables.
    /// </summary>
    public int RiteId { get; set; }
    public string Language { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
}

public class RiteHymn
{
    public int Id { get; set; }
    public int RiteId { get; set; }
    public string Title { get; set; }
    /// <summary>
    /// Title, FileName and Description are single values; RiteHymnDetail adds titles per language
    /// by RiteHymnId.
    /// </summary>
    public string FileName { get; set; }
    public string Description { get; set; }
}

public class RiteHymnDetail
{
    public int Id { get; set; }
    public int RiteHymnId { get; set; }
    public string Language { get; set; }
    public string Title { get; set; }
}

/// <summary>
/// An entry of the synaxarium for a Coptic day.
/// </summary>
public class Synaxarium
{
    public int Id { get; set; }
    /// <summary>
    /// Month and Day key the entries, and more than one row can share a day.
    /// </summary>
    public int Month { get; set; }
    public int Day { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
}

/// <summary>
/// These classes map only Id, so any other column of their tables is not read.
/// </summary>
public class MariMinaDayReading { public int Id { get; set; } }

public class MariMinaSundayReading { public int Id { get; set; } }

public class MariMinaSynaxarium { public int Id { get; set; } }

public class MariMinaSynaxariumWord { public int Id { get; set; } }

public class PsalmReadingReference { public int Id { get; set; } }

public class ReadingReference { public int Id { get; set; } }

public class ReadingSource { public int Id { get; set; } }

public class SyerianMonstrySynaxarium { public int Id { get; set; } }

public class SyerianMonstrySynaxariumWord { public int Id { get; set; } }

public class SynaxariumWord { public int Id { get; set; } }

public class Word { public int Id { get; set; } }
