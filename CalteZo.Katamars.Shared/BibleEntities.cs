/*
 * Entity classes for the tables of the Bible database: verses in each language, section headings,
 * cross-references, word notes, books with their sections and verse counts, and the map, picture
 * and audio catalogues. They are plain property bags with no behaviour. Rows tie to one another
 * through Id columns such as BookId, ChapterNo and VerseNo rather than through navigation
 * properties. Properties marked NotMapped are neither read from nor written to the database; they
 * start at their defaults and are filled in memory.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace CalteZo.Katamars.Shared;

// The tables of bible.db (BibleDbContext).

public class Setting
{
    public int Id { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// Value is a string, so a caller parses any number or flag it holds.
    /// </summary>
    public string Value { get; set; }
}

public class Resource
{
    public int Id { get; set; }
    /// <summary>
    /// Key and Language together pick a Value.
    /// </summary>
    public string Key { get; set; }
    public string Language { get; set; }
    public string Value { get; set; }
}

/// <summary>
/// One verse in every language; the Normalized columns are the Arabic text without its marks,
/// for searching and for placing word notes.
/// </summary>
public class Bible
{
    /// <summary>
    /// Id is the row key; a verse itself is found by BookId, ChapterNo and VerseNo.
    /// </summary>
    public int Id { get; set; }
    public int BookId { get; set; }
    public int ChapterNo { get; set; }
    public int VerseNo { get; set; }
    public string Arabic { get; set; }
    /// <summary>
    /// Each Arabic column has a Normalized partner used for search and word notes, so changing one
    /// text means changing its partner too.
    /// </summary>
    public string ArabicNormalized { get; set; }
    public string ArabicDecorated { get; set; }
    public string ArabicDecoratedNormalized { get; set; }
    public string ArabicVaditSmith { get; set; }
    public string ArabicVaditSmithNormalized { get; set; }
    public string Coptic { get; set; }
    public string French { get; set; }
    public string German { get; set; }
    public string Greek { get; set; }
    public string Hebrew { get; set; }
    public string Italian { get; set; }
    public string KJV { get; set; }
    public string NewKJV { get; set; }
}

/// <summary>
/// A section heading that stands before verse FromVerseNo of a chapter.
/// </summary>
public class BibleHeader
{
    public int Id { get; set; }
    public int BookId { get; set; }
    public int ChapterNo { get; set; }
    /// <summary>
    /// A heading covers verses FromVerseNo to ToVerseNo of ChapterNo, with MainHeader and Header as
    /// separate texts.
    /// </summary>
    public int FromVerseNo { get; set; }
    public int ToVerseNo { get; set; }
    public string Header { get; set; }
    public string MainHeader { get; set; }
    public string RefText { get; set; }
}

/// <summary>
/// A cross-reference from a verse to another verse (RefBookId, RefChapterNo, RefVerseNo).
/// </summary>
public class BibleVerseReference
{
    public int Id { get; set; }
    /// <summary>
    /// Spelled BookID, unlike BookId in the other classes; code that reads it must use this
    /// spelling.
    /// </summary>
    public int BookID { get; set; }
    public int ChapterNo { get; set; }
    public int VerseNo { get; set; }
    public int RefBookId { get; set; }
    public int RefChapterNo { get; set; }
    public int RefVerseNo { get; set; }
    public string RefText { get; set; }
}

/// <summary>
/// A word of a verse with its note; WordIndex, Start and Length place it in the shown text.
/// </summary>
public class BibleWord
{
    public int Id { get; set; }
    public int BookId { get; set; }
    public int ChapterNo { get; set; }
    public int VerseNo { get; set; }
    /// <summary>
    /// Holds a Languages value, e.g. 1 for Arabic.
    /// </summary>
    public int LanguageId { get; set; }
    public string Word { get; set; }
    public string Greek { get; set; }
    public string Hebrew { get; set; }
    public string Description { get; set; }
    /// <summary>
    /// These three are worked out after loading and start at 0, since the database does not store
    /// them.
    /// </summary>
    [NotMapped] public int WordIndex { get; set; }
    [NotMapped] public int Start { get; set; }
    [NotMapped] public int Length { get; set; }
}

public class BibleWordReferece
{
    public int Id { get; set; }
    /// <summary>
    /// BibleWordId names a BibleWord row by its Id; the other columns name the verse the reference
    /// points to.
    /// </summary>
    public int BibleWordId { get; set; }
    public int BookId { get; set; }
    public int ChapterNo { get; set; }
    public int VerseNo { get; set; }
    public string RefText { get; set; }
}

public class Book
{
    /// <summary>
    /// BookId is the key because there is no Id property; EF Core takes a property named after the
    /// class plus Id as the key.
    /// </summary>
    public int BookId { get; set; }
    public string BookName { get; set; }
    public string BookNameEN { get; set; }
    public string BookSymbolEN { get; set; }
    public int SectionId { get; set; }
    /// <summary>
    /// Holds a Testaments code: 1 for Old, 2 for New.
    /// </summary>
    public int Testament { get; set; }
    public string Intro { get; set; }
    /// <summary>
    /// Not stored, so these are 0 and false after loading until code sets them.
    /// </summary>
    [NotMapped] public int ChaptersCount { get; set; }
    [NotMapped] public bool IsSelected { get; set; }
}

public class BookStat
{
    public int Id { get; set; }
    public int BookId { get; set; }
    public int ChapterNo { get; set; }
    /// <summary>
    /// One row per chapter of a book, with that chapter's verse count.
    /// </summary>
    public int VersesCount { get; set; }
}

public class Section
{
    /// <summary>
    /// SectionId is the key by the same class-name rule as in Book; Book.SectionId names a row
    /// here.
    /// </summary>
    public int SectionId { get; set; }
    public string Title { get; set; }
}

public class DailyBread
{
    /// <summary>
    /// Only Id is mapped for this table and for DailyBreadReference.
    /// </summary>
    public int Id { get; set; }
}

public class DailyBreadReference
{
    public int Id { get; set; }
}

public class FlashMapCategory
{
    public int Id { get; set; }
    public string Title { get; set; }
}

public class FlashMap
{
    public int Id { get; set; }
    public int CategoryId { get; set; }
    public string Title { get; set; }
    /// <summary>
    /// Url starts as an empty string on a new object, whereas Map and Picture leave theirs null.
    /// </summary>
    public string Url { get; set; } = string.Empty;
}

public class MapCategory
{
    public int Id { get; set; }
    public string Title { get; set; }
}

public class Map
{
    public int Id { get; set; }
    public int CategoryId { get; set; }
    public string Title { get; set; }
    public string Url { get; set; }
}

public class PictureCategory
{
    public int Id { get; set; }
    public string Title { get; set; }
}

public class Picture
{
    public int Id { get; set; }
    public int CategoryId { get; set; }
    public string Title { get; set; }
    public string Url { get; set; }
}

/// <summary>
/// A top category has ParentId 0; its sub-categories name it as their ParentId.
/// </summary>
public class AudioCategory
{
    public int Id { get; set; }
    public int ParentId { get; set; }
    public int TypeId { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// Not stored and starts as an empty list, so it is never null on a new object and is never
    /// loaded from the database.
    /// </summary>
    [NotMapped] public List<AudioCategory> SubCategories { get; set; } = new();
}

public class Audio
{
    public int Id { get; set; }
    public int CategoryId { get; set; }
    /// <summary>
    /// An audio row names both a CategoryId and a SubCategoryId.
    /// </summary>
    public int SubCategoryId { get; set; }
    public int TypeId { get; set; }
    public string Description { get; set; }
    public string Path { get; set; }
}
