/*
 * Tests DictionaryService against the test databases. Each list method takes a search text and a
 * maximum count. Each description method takes an entry id, and most also take the options from
 * TestDatabase.NewOptions, returning HTML text. One test adds a BibleWord row to cover a word that
 * has no reference rows.
 */
using CalteZo.Katamars.Service;
using CalteZo.Katamars.Shared;
using Xunit;

namespace CalteZo.Katamars.Tests;

public class DictionaryServiceTests
{
    private readonly DictionaryService service = new();

    [Fact]
    public async Task ListsFindEntriesAndDescribeThem()
    {
        var options = TestDatabase.NewOptions();

        // "ايمان" is spelt without the hamza of the stored "الإيمان".
        var encyclopedia = Assert.Single(await service.GetEncyclopediaAsync("ايمان", 10));
        Assert.Equal("الإيمان", encyclopedia.Words);
        Assert.Contains("بأمور لا ترى. <br/>", await service.GetEncyclopediaDescriptionAsync(encyclopedia.Id, options));

        // Empty search text matches every entry, and the count of 2 keeps two of them.
        var dictionary = await service.GetDictionaryAsync("", 2);
        Assert.Equal(new[] { "آدم", "إبراهيم" }, dictionary.Select(d => d.Words));
        Assert.Contains("خليل الله", await service.GetDictionaryDescriptionAsync(dictionary[1].Id, options));

        var word = Assert.Single(await service.GetBibleWordsAsync("البدء", 10));
        var wordDescription = await service.GetBibleWordDescriptionAsync(word.Id, options);
        // A Bible word's description holds its Greek form, the text of its reference, and the
        // verse that reference points to.
        Assert.Contains("ἀρχή", wordDescription);
        Assert.Contains("تك 1: 1", wordDescription);
        Assert.Contains("في البدء خلق الله السماوات والأرض.", wordDescription);
        // A word with no reference rows, and an unknown word, are described without a passage.
        var lone = new BibleWord { BookId = 1, ChapterNo = 9, VerseNo = 1, LanguageId = (int)Languages.Arabic, Word = "ⲭ", Greek = "χ" };
        using (var context = new BibleDbContext())
        {
            context.BibleWords.Add(lone);
            // SaveChanges assigns lone.Id, which the description call below uses.
            context.SaveChanges();
        }
        Assert.Contains(">χ</p>", await service.GetBibleWordDescriptionAsync(lone.Id, options));
        // Id 0 matches no word, so the description must not carry the other word's Greek.
        Assert.DoesNotContain("ἀρχή", await service.GetBibleWordDescriptionAsync(0, options));

        var header = Assert.Single(await service.GetBibleHeadersAsync("الخليقة", 10));
        var headerDescription = await service.GetBibleHeaderDescriptionAsync(header.Id, options);
        Assert.Contains("اليوم الأول", headerDescription);
        Assert.Contains("ودعا الله النور نهارا", headerDescription);

        // "ألتجسد" is spelt with a hamza the stored "التجسد" does not have.
        var theology = Assert.Single(await service.GetTheologyAsync("ألتجسد", 10));
        // The theology description takes no options and wraps the stored text in a single
        // paragraph.
        Assert.Equal("<p>اتحاد اللاهوت بالناسوت في شخص المسيح.</p>", await service.GetTheologyDescriptionAsync(theology.Id));
    }

    [Fact]
    public async Task GetsEveryQuestion()
    {
        // The call takes no filter and returns every row, and the test data holds two.
        var questions = await service.GetQAsAsync();

        Assert.Equal(2, questions.Count);
        Assert.Contains(questions, q => q.Question == "ما هو الإيمان؟");
    }
}
