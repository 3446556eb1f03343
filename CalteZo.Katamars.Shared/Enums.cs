namespace CalteZo.Katamars.Shared;

/// <summary>
/// The font entries of the options: the lower-case members name the Bible column a
/// by-language reading is read from, the others the part of a page they style.
/// </summary>
public enum FontSections
{
    None,
    BibleTitle,
    DefaultHeader,
    HolyWeekPsalms,
    HolyWeekTitles,
    ReadingReferences,
    ReadingRefrence,
    ReadingTitles,
    VerseNo,
    coptic,
    english,
    french,
    german,
    greek,
    hebrew,
    italian,
    kjv,
    newKjv
}

/// <summary>
/// The languages of the Bible text; the values are the LanguageId of BibleWords.
/// </summary>
public enum Languages
{
    None,
    Arabic,
    ArabicDecorated,
    ArabicVaditSmith,
    Coptic,
    English,
    French,
    German,
    Greek,
    Hebrew,
    Italian,
    KJV,
    NewKJV
}

/// <summary>
/// A rite by its RiteId in the Rites table.
/// </summary>
public enum Rites
{
}

public enum CopticMonth
{
    Tout = 1,
    Baba,
    Hatour,
    Kiahk,
    Touba,
    Amshir,
    Baramhat,
    Baramouda,
    Bashans,
    Paona,
    Epep,
    Mesra,
    Mansi
}

/// <summary>
/// The values are the Testament codes of the Books table.
/// </summary>
public enum Testaments
{
    OldTestament = 1,
    NewTestament = 2
}

/// <summary>
/// The commentaries of Explain.db: Explain1, Explain2 and Explain3.
/// </summary>
public enum ExplainSources
{
    FatherTadrous = 1,
    FatherAnthoniousFakry = 2,
    StMarkKiloptra = 3
}

/// <summary>
/// Where audio files are read from; KatamarsOptions.MediaPathOption holds one of these.
/// </summary>
public static class MediaPathOptions
{
    public const int Automatic = 0;
    public const int AzureStorage = 1;
    public const int CustomAzureStorage = 2;
    public const int InMemory = 3;
}

public enum ScheduleViews
{
    Day,
    Week,
    Month
}

public enum CalendarEventTypes
{
    Reading,
    Synaxarium,
    Rite
}

public enum KatamarsView
{
    Katamars,
    Synaxarium,
    Rites,
    Calendar,
    YearlyEvents,
    VerseInReading
}

public enum MediaView
{
    audio,
    pictures,
    maps,
    flashMaps
}

public enum DictionaryView
{
    Encyclopedia,
    Dictionary,
    BibleWords,
    BibleSubjects,
    Theology
}
