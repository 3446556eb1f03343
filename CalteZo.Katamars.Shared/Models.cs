/*
 * Data passed between the services and the pages: the reader's options and font settings, and a
 * day's readings both as plain verse lists and as HTML sections. It also covers Bible passages and
 * chapters, rites, calendar events, and the search and chapter requests with their results.
 * StudyService reads fonts from KatamarsOptions.Languages by section or language and writes them
 * into inline CSS. Most list properties start as empty lists, but a few start as null.
 */
namespace CalteZo.Katamars.Shared;

/// <summary>
/// What a reader has chosen: the fonts of each language and page part, and the Bible page's
/// book, chapter and display choices.
/// </summary>
public class KatamarsOptions
{
    /// <summary>
    /// Starts empty. StudyService calls First on it for the default header, Arabic and reading
    /// references, so those entries must be present.
    /// </summary>
    public List<LanguageFont> Languages { get; set; } = new();
    /// <summary>
    /// The Bible page starts at book 1, chapter 1 of the Old Testament, and the verse bounds start
    /// at 0.
    /// </summary>
    public Testaments Testament { get; set; } = Testaments.OldTestament;
    public int BookId { get; set; } = 1;
    public int ChapterNo { get; set; } = 1;
    public int FromVerseNo { get; set; }
    public int ToVerseNo { get; set; }
    public bool IsTitleVisible { get; set; } = true;
    public bool IsContinues { get; set; }
    public bool IsExplainVisible { get; set; } = true;
    public ExplainSources ExplainSource { get; set; } = ExplainSources.FatherTadrous;
    /// <summary>
    /// An int holding one of the MediaPathOptions constants, 0 (Automatic) by default;
    /// CustomMediaPath starts empty.
    /// </summary>
    public int MediaPathOption { get; set; } = MediaPathOptions.Automatic;
    public string CustomMediaPath { get; set; } = string.Empty;
}

/// <summary>
/// The font of a language (FontSection None) or of a page part (Language None).
/// </summary>
public class LanguageFont
{
    public Languages Language { get; set; }
    public FontSections FontSection { get; set; }
    public bool IsSelected { get; set; }
    public bool IsRtl { get; set; }
    /// <summary>
    /// StudyService writes FontName in single quotes inside font-family, Color as a CSS color and
    /// FontSize in points, e.g. 14 becomes font-size:14pt.
    /// </summary>
    public string FontName { get; set; }
    public string Color { get; set; }
    public int FontSize { get; set; }
}

/// <summary>
/// A day's readings as plain data in one language.
/// </summary>
public class KatamarsReadings
{
    public string Title { get; set; }
    public string Info { get; set; }
    public string JesusDailyMeeting { get; set; } = string.Empty;
    public string EventsTitle { get; set; }
    public string NoSynaxarium { get; set; }
    public string AudioFilePath { get; set; }
    public KatamarsReading DayVerse { get; set; }
    public KatamarsReading MorningPsalm { get; set; }
    public KatamarsReading Morning { get; set; }
    public KatamarsReading VesperPsalm { get; set; }
    public KatamarsReading Vesper { get; set; }
    public KatamarsReading NightPsalm { get; set; }
    public KatamarsReading Night { get; set; }
    public KatamarsReading Pauline { get; set; }
    public KatamarsReading CatholicEpisle { get; set; }
    public KatamarsReading Praxis { get; set; }
    public KatamarsReading GospelPsalm { get; set; }
    /// <summary>
    /// Gospel starts as an empty list, while Prophecies, HolyWeekDayEvents and PentecostReadings
    /// stay null until set.
    /// </summary>
    public List<KatamarsReading> Gospel { get; set; } = new();
    public List<KatamarsReading> Prophecies { get; set; }
    public List<HolyWeekDayEvent> HolyWeekDayEvents { get; set; }
    public bool IsPentecostWorship { get; set; }
    public string PentecostWorshipPrayerInfo { get; set; }
    public string PentecostWorshipPrayerRite { get; set; }
    public List<PentecostReading> PentecostReadings { get; set; }
}

public class KatamarsReading
{
    public string Header { get; set; }
    public string Footer { get; set; }
    public string BookName { get; set; }
    public string Reference { get; set; }
    /// <summary>
    /// Starts empty; each Verse pairs its number with its text.
    /// </summary>
    public List<Verse> Verses { get; set; } = new();
}

public class Verse
{
    public int No { get; set; }
    public string Text { get; set; }
}

public class PentecostReading
{
    public KatamarsReading Gospel { get; set; }
    public KatamarsReading Psalm { get; set; }
    public KatamarsReading Prophecy { get; set; }
    public KatamarsReading Pauline { get; set; }
}

public class HolyWeekDayEvent
{
    public int Id { get; set; }
    public string Title { get; set; }
    public string SubTitle { get; set; }
    public string Description { get; set; }
    public string ArabicPsalm { get; set; }
    public string CopticPsalm { get; set; }
    public bool ShowDelimiter { get; set; }
    public KatamarsReading Psalm { get; set; }
    public KatamarsReading Reading { get; set; }
}

/// <summary>
/// A day's readings as HTML sections, in the fonts of the reader's options.
/// </summary>
public class Readings
{
    public string Title { get; set; }
    public string TitleText { get; set; }
    public string Info { get; set; }
    public string JesusDailyMeeting { get; set; }
    public string MorningPrayer { get; set; }
    public string VesperPrayer { get; set; }
    public string NightlyPrayer { get; set; }
    public string Polis { get; set; }
    public string Kathilycon { get; set; }
    public string Apraksees { get; set; }
    public string Gospel { get; set; }
    /// <summary>
    /// Unlike in KatamarsReadings, both lists here start empty.
    /// </summary>
    public List<Prophecy> Prophecies { get; set; } = new();
    public string EventsTitle { get; set; }
    public List<HolyWeekDayEvent> HolyWeekDayEvents { get; set; } = new();
    public string KatamarsReadingsAudioFilePath { get; set; }
}

public class Prophecy
{
    public int Id { get; set; }
    public string RefText { get; set; }
    public string Description { get; set; }
}

/// <summary>
/// A passage rendered as HTML: its book's name, its reference and its verses.
/// </summary>
public class BibleReading
{
    public string BookName { get; set; }
    public string RefText { get; set; }
    /// <summary>
    /// Text is already HTML: StudyService appends it unchanged after a centred RefText paragraph.
    /// </summary>
    public string Text { get; set; }
}

public class RiteInfo
{
    public int Id { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public List<RiteHymn> RiteHymns { get; set; } = new();
}

/// <summary>
/// A book with the verse count of each of its chapters.
/// </summary>
public class BibleBook
{
    public int Id { get; set; }
    public string Title { get; set; }
    public List<int> Chapters { get; set; } = new();
}

public class CalendarEvent
{
    public CalendarEventTypes Type { get; set; }
    /// <summary>
    /// Type says which kind of row TypeReferenceId is the Id of.
    /// </summary>
    public int TypeReferenceId { get; set; }
    public DateTime Start { get; set; }
    public string Title { get; set; }
    public string Color { get; set; }
    /// <summary>
    /// Defaults to the CSS keyword transparent, while Color has no default.
    /// </summary>
    public string BackgroundColor { get; set; } = "transparent";
}

public class SearchRequest
{
    /// <summary>
    /// Defaults are new options, an empty filter, Arabic, SectionId 0 and no books.
    /// </summary>
    public KatamarsOptions Options { get; set; } = new();
    public string Filter { get; set; } = string.Empty;
    public Languages Language { get; set; } = Languages.Arabic;
    public int SectionId { get; set; }
    public List<int> Books { get; set; } = new();
}

public class BibleSearchResult
{
    public int Count { get; set; }
    /// <summary>
    /// Result is a string, empty by default, alongside the match Count.
    /// </summary>
    public string Result { get; set; } = string.Empty;
}

public class ChapterRequest
{
    public int BookId { get; set; }
    public int ChapterNo { get; set; }
    /// <summary>
    /// The verse bounds are 0 when not set.
    /// </summary>
    public int FromVerseNo { get; set; }
    public int ToVerseNo { get; set; }
}

public class Chapter
{
    public string Intro { get; set; }
    /// <summary>
    /// Verses, Headers and Words hold the database entities directly, and each starts empty.
    /// </summary>
    public List<Bible> Verses { get; set; } = new();
    public List<BibleHeader> Headers { get; set; } = new();
    public List<BibleWord> Words { get; set; } = new();
}

/// <summary>
/// A cross-reference of a verse: where it points and that verse's text.
/// </summary>
public class VerseReference
{
    /// <summary>
    /// Ref is the target as text and Text is that verse's text.
    /// </summary>
    public string Ref { get; set; }
    public string Text { get; set; }
}
