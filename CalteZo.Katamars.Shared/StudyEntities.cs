/*
 * Plain entity classes that map rows of the study, commentary and dictionary databases named
 * below. Each class has an integer Id key. Rows refer to each other only through integer id
 * columns such as CategoryId, SermonId and BookId, and no class has navigation properties.
 */
namespace CalteZo.Katamars.Shared;

// The tables of Studies.db (StudiesDbContext), Explain.db (ExplainDbContext) and
// Dictionaries.db (DictionariesDbContext).

public class SermonCategory
{
    public int Id { get; set; }
    public string Category { get; set; }
}

/// <summary>
/// A sermon points to its SermonCategory through CategoryId, and the SermonReference rows whose
/// SermonId equals this Id point back to it.
/// </summary>
public class Sermon
{
    public int Id { get; set; }
    public int CategoryId { get; set; }
    public string Title { get; set; }
    public string Text { get; set; }
}

/// <summary>
/// A passage that a sermon quotes.
/// </summary>
public class SermonReference
{
    public int Id { get; set; }
    public int SermonId { get; set; }
    public int BookId { get; set; }
    /// <summary>
    /// The passage runs from FromChapterNo:FromVerseNo to ToChapterNo:ToVerseNo within the book
    /// BookId, and RefText holds a text form of it beside these numeric bounds.
    /// </summary>
    public int FromChapterNo { get; set; }
    public int FromVerseNo { get; set; }
    public int ToChapterNo { get; set; }
    public int ToVerseNo { get; set; }
    public string RefText { get; set; }
}

public class GodLaw { public int Id { get; set; } }

public class GodLawReference { public int Id { get; set; } }

public class GospelEvent { public int Id { get; set; } }

public class GospelEventReference { public int Id { get; set; } }

public class GospelExplaination { public int Id { get; set; } }

public class GospelExplainationReference { public int Id { get; set; } }

public class JesusLife { public int Id { get; set; } }

public class JesusLifeReference { public int Id { get; set; } }

public class JesusTitle { public int Id { get; set; } }

public class JesusTitleReference { public int Id { get; set; } }

public class Miracle { public int Id { get; set; } }

public class MiracleReference { public int Id { get; set; } }

public class PersonEvent { public int Id { get; set; } }

public class PersonEventReference { public int Id { get; set; } }

public class Person { public int Id { get; set; } }

/// <summary>
/// The commentary of one chapter; Explain1, Explain2 and Explain3 are its three sources.
/// </summary>
public abstract class Explain
{
    public int Id { get; set; }
    public int BookId { get; set; }
    public int ChapterNo { get; set; }
    public string Text { get; set; }
}

public class Explain1 : Explain { }

public class Explain2 : Explain { }

public class Explain3 : Explain { }

/// <summary>
/// Encyclopedia, Dictionary and Theology share one shape: Words is the term that searches match and
/// Description is the text returned for an entry's Id.
/// </summary>
public class Encyclopedia
{
    public int Id { get; set; }
    public string Words { get; set; }
    public string Description { get; set; }
}

public class Dictionary
{
    public int Id { get; set; }
    public string Words { get; set; }
    public string Description { get; set; }
}

public class Theology
{
    public int Id { get; set; }
    public string Words { get; set; }
    public string Description { get; set; }
}

/// <summary>
/// One row pairs a single Question with its Answer.
/// </summary>
public class QA
{
    public int Id { get; set; }
    public string Question { get; set; }
    public string Answer { get; set; }
}
