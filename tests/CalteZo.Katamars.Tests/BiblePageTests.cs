/*
 * bUnit tests of the Bible chapter page and the Bible search page, built on PageTestContext, whose
 * Render and JSCalls helpers host the components and record JavaScript interop calls. Each test
 * renders a page and waits with WaitForAssertion for the markup that loads asynchronously. It then
 * drives the page through its selects, radio buttons, checkboxes, buttons and book directory, and
 * checks the new markup or the recorded JS calls. Data comes from the test databases. One test
 * first adds rows of its own to the Bible database.
 */
using Bunit;
using CalteZo.Katamars.Service;
using CalteZo.Katamars.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using BibleIndex = CalteZo.Katamars.Blazor.Pages.Bible.Index;
using BibleSearch = CalteZo.Katamars.Blazor.Pages.Bible.BibleSearch;

namespace CalteZo.Katamars.Tests;

public class BiblePageTests : PageTestContext
{
    /// <summary>
    /// Passes only BookId and ChapterNo as component parameters and leaves the verse range unset,
    /// so the whole chapter is shown.
    /// </summary>
    private IRenderedComponent<BibleIndex> RenderChapter(int bookId, int chapterNo) =>
        Render<BibleIndex>(p => p.Add(c => c.BookId, bookId).Add(c => c.ChapterNo, chapterNo));

    [Fact]
    public void ShowsAChapterWithItsNotesReferencesAndCommentary()
    {
        var page = RenderChapter(1, 1);

        // The chapter loads asynchronously, so this check retries until the verse appears. The
        // plain asserts after it rely on that render having finished.
        page.WaitForAssertion(() => Assert.Contains("</a> خلق الله السماوات والأرض.", page.Markup));
        Assert.Contains("الخليقة", page.Markup);
        Assert.Contains("data-bs-content=\"بدء الزمان حين خلق الله العالم\">البدء</a>", page.Markup);
        Assert.Contains("+يو 1: 1&nbsp;في البدء كان الكلمة", page.Markup);
        Assert.Contains("قبل كل زمان كان الله", page.Markup);
        // The third argument of playAudioFile is the audio path, built here from the book's folder
        // and the chapter number 1.
        Assert.Contains(JSCalls("katamars.playAudioFile"), a => (string)a[2] == "/audio/HollyBible/Genesis/1.mp3");

        // The last select chooses the commentary source. Switching to another source replaces the
        // commentary, and the new markup carries that source's own inline font style.
        page.FindAll("select").Last().Change(ExplainSources.FatherAnthoniousFakry.ToString());
        page.WaitForAssertion(() => Assert.Contains("font-family:\"arial\";font-size:12pt;", page.Markup));

        // From chapter 1, ">" moves to chapter 2. The two "<" clicks then step back to chapter 0,
        // whose text is checked next.
        page.FindAll("button").First(b => b.TextContent == ">").Click();
        page.WaitForAssertion(() => Assert.Contains("وبارك الله اليوم السابع وقدسه.", page.Markup));
        page.FindAll("button").First(b => b.TextContent == "<").Click();
        page.FindAll("button").First(b => b.TextContent == "<").Click();
        page.WaitForAssertion(() => Assert.Contains("أول أسفار موسى الخمسة. <br/>", page.Markup));

        page.FindAll("button").First(b => b.TextContent == Resources.CopyLink).Click();
        // The copied link has the form /Bible/{book}/{chapter}/{from}/{to}. Chapter 0 with no
        // verse range gives 1/0/0/0.
        Assert.Contains(JSCalls("katamars.copyStringToClipboard"), a => (string)a[0] == "http://localhost/Bible/1/0/0/0");
    }

    [Fact]
    public void ShowsAVerseRangeInEverySelectedLanguage()
    {
        // Book 50, chapter 1, limited to verses 2 through 3.
        var page = Render<BibleIndex>(p => p.Add(c => c.BookId, 50).Add(c => c.ChapterNo, 1).Add(c => c.FromVerseNo, 2).Add(c => c.ToVerseNo, 3));
        page.WaitForAssertion(() => Assert.Contains("هذا كان في البدء عند الله.", page.Markup));

        // Ticks the KJV language checkbox. The label that also contains "NKJV" is skipped, because
        // "NKJV" contains "KJV" too.
        page.FindAll("label").First(l => l.TextContent.Contains("KJV") && !l.TextContent.Contains("NKJV")).QuerySelector("input").Change(true);

        page.WaitForAssertion(() => Assert.Contains("The same was in the beginning with God.", page.Markup));
        // Text from verses outside 2 to 3 must not appear in either language.
        Assert.DoesNotContain("In the beginning was the Word", page.Markup);
        Assert.DoesNotContain("فيه كانت الحياة", page.Markup);
    }

    [Theory]
    [InlineData("true", false)]
    [InlineData("false", true)]
    public void HidesTheCommentaryOnlyWhenTheMenuIsHidden(string hideMenu, bool commentaryShown)
    {
        // The hideMenu query is read from NavigationManager when the page renders, so the
        // navigation must come before RenderChapter.
        Services.GetRequiredService<NavigationManager>().NavigateTo("/bible?hideMenu=" + hideMenu);

        var page = RenderChapter(1, 1);

        page.WaitForAssertion(() => Assert.Contains("خلق الله السماوات", page.Markup));
        // The commentary controls carry the control-label class, so its presence stands for the
        // commentary being shown. hideMenu=true hides it and false keeps it.
        Assert.Equal(commentaryShown, page.Markup.Contains("control-label"));
    }

    [Fact]
    public void KeepsTheRestOfAVerseAfterItsLastNote()
    {
        using (var context = new BibleDbContext())
        {
            // The rows are added only when book 1 has no chapter 3, because the test database may
            // already hold them from an earlier run.
            if (!context.Bible.Any(b => b.BookId == 1 && b.ChapterNo == 3))
            {
                // Coptic letters sort after the Arabic words of the other tests.
                context.Bible.Add(new Bible { BookId = 1, ChapterNo = 3, VerseNo = 1, Arabic = "ⲁ ⲃⲃ ⲅ ⲇ", ArabicNormalized = "ⲁ ⲃⲃ ⲅ ⲇ" });
                var word = new BibleWord { BookId = 1, ChapterNo = 3, VerseNo = 1, LanguageId = (int)Languages.Arabic, Word = "ⲅ", Description = "note" };
                context.BibleWords.Add(word);
                context.SaveChanges();
                // The reference row needs word.Id, which exists only after the first SaveChanges.
                context.BibleWordRefereces.Add(new BibleWordReferece { BibleWordId = word.Id, BookId = 1, ChapterNo = 3, VerseNo = 1, RefText = "تك 3: 1" });
                // The note's word is also the end of the verse's first word.
                context.Bible.Add(new Bible { BookId = 1, ChapterNo = 3, VerseNo = 2, Arabic = "ⲁⲃ ⲃ ⲅ", ArabicNormalized = "ⲁⲅ ⲃ ⲅ" });
                context.BibleWords.Add(new BibleWord { BookId = 1, ChapterNo = 3, VerseNo = 2, LanguageId = (int)Languages.Arabic, Word = "ⲃ", Description = "note" });
                context.SaveChanges();
            }
        }

        var page = RenderChapter(1, 3);

        // In verse 1 the note link wraps only the standalone ⲅ and not the doubled ⲃⲃ, and the
        // trailing ⲇ stays inside the verse span after the link.
        page.WaitForAssertion(() => Assert.Contains("ⲁ ⲃⲃ <a", page.Markup));
        Assert.Contains(">ⲅ</a> ⲇ</span>", page.Markup);
        // In verse 2 the first word ⲁⲃ stays plain text even though it ends with the note's word.
        // The link goes on the separate ⲃ, and ⲅ follows it.
        Assert.Contains("ⲁⲃ <a", page.Markup);
        Assert.Contains(">ⲃ</a> ⲅ</span>", page.Markup);
    }

    [Fact]
    public void ListsTheChaptersOfTheBookAfterATestamentChangeOrADirectoryPick()
    {
        var page = RenderChapter(50, 1);
        page.WaitForAssertion(() => Assert.Contains("في البدء كان الكلمة", page.Markup));
        // Counts the options of the second select, which is the chapter list. Book 50 gives two
        // options here.
        int ChapterOptions() => page.FindAll("select")[1].QuerySelectorAll("option").Length;
        Assert.Equal(2, ChapterOptions());

        // Choosing the Old Testament radio moves to a book of that testament and rebuilds the
        // chapter list, which then has three options.
        page.FindAll("input[type=radio]")[0].Change(Testaments.OldTestament.ToString());
        page.WaitForAssertion(() => Assert.Contains("أول أسفار موسى الخمسة", page.Markup));
        Assert.Equal(3, ChapterOptions());

        // Picking a book from the directory also rebuilds the chapter list, which returns to two
        // options.
        page.FindAll("button").First(b => b.TextContent == Resources.BookDirectory).Click();
        page.WaitForAssertion(() => page.FindAll("span.list-item").First(s => s.TextContent == "رسالة يوحنا الرسول الأولى").Click());
        page.WaitForAssertion(() => Assert.Contains("رسالة المحبة.", page.Markup));
        Assert.Equal(2, ChapterOptions());
    }

    [Fact]
    public void ShowsTheCommentaryOfABookPickedFromTheDirectory()
    {
        var page = RenderChapter(1, 1);
        page.WaitForAssertion(() => Assert.Contains("قبل كل زمان كان الله", page.Markup));

        // Picking a book from the directory replaces the commentary as well, and the first book's
        // commentary must be gone.
        page.FindAll("button").First(b => b.TextContent == Resources.BookDirectory).Click();
        page.WaitForAssertion(() => page.FindAll("span.list-item").First(s => s.TextContent == "إنجيل يوحنا").Click());

        page.WaitForAssertion(() => Assert.Contains("إنجيل يوحنا هو إنجيل لاهوت المسيح.", page.Markup));
        Assert.DoesNotContain("قبل كل زمان كان الله", page.Markup);
    }

    [Fact]
    public void SearchesTheChosenBooksForEveryWord()
    {
        // The search page first waits for its book list to load.
        var page = Render<BibleSearch>();
        page.WaitForAssertion(() => Assert.Contains("إنجيل يوحنا", page.Markup));

        // Searching with empty input shows a count of zero at once, with no wait.
        page.Find("input[type=text]").Input("");
        page.Find("button.btn-primary").Click();
        Assert.Contains("<b>0</b>", page.Markup);

        // The search text holds comma-separated words, and the second select narrows which books
        // are searched.
        page.Find("input[type=text]").Input("الارض, الله");
        page.FindAll("select")[1].Change("101");
        page.Find("button.btn-primary").Click();

        // Two verses match. Each result links to /bible/{book}/{chapter}/{from}/{to}, with from
        // and to both set to that verse.
        page.WaitForAssertion(() => Assert.Contains("<b>2</b>", page.Markup));
        Assert.Contains("href=\"/bible/1/1/1/1\"", page.Markup);
        Assert.Contains("href=\"/bible/1/1/2/2\"", page.Markup);
    }
}
