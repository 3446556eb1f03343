/*
 * bUnit tests of the dictionary, sermon and media pages. Each test renders a page, waits for its
 * data, then uses its tiles, search box, list items and settings form. The JavaScript calls
 * recorded by PageTestContext are checked for the editor append, print and audio playback paths.
 * The media test saves new audio settings and checks that audio lists shown later, and the Bible
 * page, use the new base path.
 */
using Bunit;
using CalteZo.Katamars.Blazor.Pages.Study;
using CalteZo.Katamars.Shared;
using Xunit;
using BibleIndex = CalteZo.Katamars.Blazor.Pages.Bible.Index;
using DictionaryIndex = CalteZo.Katamars.Blazor.Pages.Dictionary.Index;
using MediaIndex = CalteZo.Katamars.Blazor.Pages.Media.Index;

namespace CalteZo.Katamars.Tests;

public class OtherPageTests : PageTestContext
{
    [Fact]
    public void ShowsEachDictionaryWithItsFirstDescription()
    {
        var page = Render<DictionaryIndex>();
        page.WaitForAssertion(() => Assert.Contains("مدينة الملك العظيم", page.Markup));

        // The search runs on the Enter key, not on each input.
        page.Find("input[type=text]").Input("بيت");
        page.Find("input[type=text]").KeyDown("Enter");
        page.WaitForAssertion(() => Assert.Contains("قرية في اليهودية", page.Markup));

        // Each tile switches to another dictionary, and that dictionary's first description must
        // appear.
        foreach (var (tile, text) in new[] { (Resources.Dictionary, "الإنسان الأول"), (Resources.BibleWords, "ἀρχή"), (Resources.BibleSubjects, "اليوم الأول"), (Resources.Theology, "اتحاد اللاهوت بالناسوت") })
        {
            page.FindAll("div.small-box").First(d => d.TextContent.Contains(tile)).Click();
            page.WaitForAssertion(() => Assert.Contains(text, page.Markup));
        }
    }

    [Fact]
    public void ShowsASermonWithItsVersesAndAddsItToTheEditor()
    {
        var page = Render<SermonsDictionaries>();
        page.WaitForAssertion(() => Assert.Contains("ما يرى وما لا يرى.", page.Markup));
        Assert.Contains("وقال الله ليكن نور فكان نور.", page.Markup);

        // Choosing a sermon from the list shows it together with its verses.
        page.FindAll("span.list-item").First(s => s.TextContent == "الصلاة").Click();
        page.WaitForAssertion(() => Assert.Contains("طوبى للرجل", page.Markup));

        page.FindAll("button").First(b => b.TextContent == Resources.Add).Click();
        // Add passes the sermon's HTML as the first argument of htmlAppendText, and Print calls
        // print once.
        Assert.Contains("طوبى للرجل", (string)Assert.Single(JSCalls("katamars.htmlAppendText"))[0]);
        page.FindAll("span").First(s => s.TextContent == Resources.Print).Click();
        Assert.Single(JSCalls("print"));
    }

    [Fact]
    public void PlaysAudiosWithTheSavedSettingsAndShowsPicturesAndMaps()
    {
        // Called before rendering, so the settings carry no CustomAudioUrl, which the custom Azure
        // storage case below depends on.
        LeaveOutCustomAudioUrl();
        var page = Render<MediaIndex>();
        page.WaitForAssertion(() => Assert.Contains("لحن أومونوجينيس", page.Markup));

        page.FindAll("button").First(b => b.TextContent == Resources.AudiosSettings).Click();
        // The fourth radio is the in-memory option. The placeholder input takes the base path
        // /my-media, and submitting the form saves both.
        page.FindAll("input[type=radio]")[3].Change(MediaPathOptions.InMemory.ToString());
        page.Find("input.form-control[placeholder]").Change("/my-media");
        page.Find("form").Submit();
        page.FindAll("span").First(s => s.TextContent == "لحن أومونوجينيس").Click();
        // The list already on screen keeps its /audio paths, and the saved base path applies only
        // once the audios are shown again.
        Assert.Equal("/audio/Hymns/Omonogenis.mp3", JSCalls("katamars.playAudioFile").Last()[2]);

        // The saved settings are used the next time the audios are shown.
        page.FindAll("div.small-box")[1].Click();
        page.WaitForAssertion(() => Assert.Contains("الكنيسة المعلقة", page.Markup));
        page.FindAll("div.small-box")[0].Click();
        page.WaitForAssertion(() => Assert.Contains("ألحان الخماسين", page.Markup));
        // The second select picks another group with value 3. The first hymn leaves the list, and
        // the new hymn plays under /my-media.
        page.FindAll("select")[1].Change("3");
        page.WaitForAssertion(() => Assert.DoesNotContain("لحن أومونوجينيس", page.Markup));
        page.FindAll("span").First(s => s.TextContent == "لحن فاي إيتاف إنف").Click();
        Assert.Equal("/my-media/Hymns/FaiEtafenf.mp3", JSCalls("katamars.playAudioFile").Last()[2]);

        // The custom Azure storage option with no CustomAudioUrl set plays from the site's root.
        page.FindAll("button").First(b => b.TextContent == Resources.AudiosSettings).Click();
        page.FindAll("input[type=radio]")[2].Change(MediaPathOptions.CustomAzureStorage.ToString());
        page.Find("form").Submit();
        page.FindAll("div.small-box")[1].Click();
        page.WaitForAssertion(() => Assert.Contains("الكنيسة المعلقة", page.Markup));
        page.FindAll("div.small-box")[0].Click();
        page.WaitForAssertion(() => page.FindAll("span").First(s => s.TextContent == "لحن أومونوجينيس").Click());
        Assert.Equal("/Hymns/Omonogenis.mp3", JSCalls("katamars.playAudioFile").Last()[2]);
        // A Bible page rendered in the same context uses the same saved setting, so its path also
        // lacks the /audio prefix.
        var bible = Render<BibleIndex>(p => p.Add(c => c.BookId, 1).Add(c => c.ChapterNo, 1));
        bible.WaitForAssertion(() => Assert.Equal("/HollyBible/Genesis/1.mp3", JSCalls("katamars.playAudioFile").Last()[2]));

        // Tile 2 shows pictures, and tile 3 shows maps, where picking an entry shows a video
        // element with its mp4 file.
        page.FindAll("div.small-box")[2].Click();
        page.WaitForAssertion(() => Assert.Contains("src=\"/images/Maps.png\" alt=\"رحلة الخروج\"", page.Markup));
        page.FindAll("div.small-box")[3].Click();
        page.WaitForAssertion(() => page.FindAll("span").First(s => s.TextContent == "الخروج").Click());
        page.WaitForAssertion(() => Assert.Contains("src=\"/flashmaps/RedSea.mp4\"", page.Markup));
        Assert.Contains("<video", page.Markup);
    }
}
