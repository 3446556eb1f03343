/*
 * bUnit tests of the Katamars page, which shows a row of tiles followed by one panel per view.
 * Clicking a tile opens its view. Tests reach a panel by position through Panel, set its date or
 * year input, and wait for its HTML. Clicking an entry on one panel can open another, which then
 * becomes visible. One test renders the Routes component so that a URL opens the page.
 */
using Bunit;
using CalteZo.Katamars.Blazor;
using CalteZo.Katamars.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using KatamarsIndex = CalteZo.Katamars.Blazor.Pages.Katamars.Index;

namespace CalteZo.Katamars.Tests;

public class KatamarsPageTests : PageTestContext
{
    /// <summary>
    /// Each test sets this at its start, and Open and Panel read it, so they can only be used after
    /// Render.
    /// </summary>
    private IRenderedComponent<KatamarsIndex> page;

    /// <summary>
    /// Clicks the first tile whose text contains the given title.
    /// </summary>
    private void Open(string tile) => page.FindAll("div.small-box").First(d => d.TextContent.Contains(tile)).Click();

    /// <summary>
    /// The panel of a view, in the order of the tiles; the tiles' row comes first.
    /// </summary>
    private AngleSharp.Dom.IElement Panel(int index) => page.Nodes.OfType<AngleSharp.Dom.IElement>().ElementAt(index + 1);

    [Fact]
    public void ShowsTheReadingsOfTheChosenDay()
    {
        page = Render<KatamarsIndex>();

        // The readings panel is used without clicking a tile.
        Panel(0).QuerySelector("input[type=date]").Change("2025-04-13");

        page.WaitForAssertion(() => Assert.Contains("أحد الشعانين", Panel(0).InnerHtml));
        Assert.Contains("يو 1: 4-5", Panel(0).InnerHtml);
        Assert.Contains("الساعة الأولى من ليلة الاثنين", Panel(0).InnerHtml);
        Assert.Contains("src=\"/audio/Katamars/Narrator/BigLent/BigLent-7-Sun.mp3\"", Panel(0).InnerHtml);
    }

    [Fact]
    public void ShowsTheSynaxariumOfTheChosenDay()
    {
        page = Render<KatamarsIndex>();
        Open(Resources.Synaxarium);

        Panel(1).QuerySelector("input[type=date]").Change("2025-01-07");
        page.WaitForAssertion(() => Assert.Contains("في مثل هذا اليوم ولد ربنا", Panel(1).InnerHtml));
        // Choosing another entry from the day's list replaces the text shown in the same panel.
        page.FindAll("span.list-item").First(s => s.TextContent == "تذكار الأطفال الذين قتلهم هيرودس").Click();

        Assert.Contains("نعيد بتذكار أطفال بيت لحم", Panel(1).InnerHtml);
    }

    [Fact]
    public void ShowsARiteWithItsHymns()
    {
        page = Render<KatamarsIndex>();
        Open(Resources.Rites);

        page.WaitForAssertion(() => page.FindAll("span.list-item").First(s => s.TextContent == "طقس عيد الميلاد").Click());
        page.WaitForAssertion(() => page.FindAll("span.list-item").First(s => s.TextContent == "لحن أبؤرو").Click());

        page.WaitForAssertion(() => Assert.Contains("يا ملك السلام.", Panel(2).InnerHtml));
        Assert.Contains("تصلى الألحان بالطقس الفرايحي.", Panel(2).InnerHtml);
        Assert.Contains("src=\"/audio/Rites/Nativity/Epouro.mp3\"", Panel(2).InnerHtml);
    }

    [Fact]
    public void OpensTheEntriesOfTheCalendar()
    {
        page = Render<KatamarsIndex>();
        Open(Resources.Calendar);
        Panel(3).QuerySelector("input[type=date]").Change("2025-01-07");
        page.WaitForAssertion(() => Assert.Contains("طقس عيد الميلاد", Panel(3).InnerHtml));
        Assert.Contains("/api/Katamars/DownloadEventsAndReading?year=2025", Panel(3).InnerHtml);

        // Clicking a calendar event opens the panel of that event's type. A rite goes to panel 2,
        // whose style becomes display:inline.
        Panel(3).QuerySelectorAll("span.event").First(s => s.TextContent == "طقس عيد الميلاد").Click();
        page.WaitForAssertion(() => Assert.Contains("لحن تين أوإه إنسوك", Panel(2).InnerHtml));
        Assert.Equal("display:inline;", Panel(2).GetAttribute("style"));

        // The calendar is reopened before each click, because the previous click switched to
        // another panel.
        Open(Resources.Calendar);
        Panel(3).QuerySelectorAll("span.event").First(s => s.TextContent == "تذكار الأطفال الذين قتلهم هيرودس").Click();
        page.WaitForAssertion(() => Assert.Contains("نعيد بتذكار أطفال بيت لحم", Panel(1).InnerHtml));

        Open(Resources.Calendar);
        Panel(3).QuerySelectorAll("span.event").First(s => s.TextContent == "عيد الميلاد المجيد").Click();
        page.WaitForAssertion(() => Assert.Contains("مت 2: 1-3", Panel(0).InnerHtml));
    }

    [Fact]
    public void ListsTheMoveableDatesOfTheChosenYear()
    {
        page = Render<KatamarsIndex>();
        Open(Resources.YearlyEvents);

        Panel(4).QuerySelector("input").Change("2025");

        // The expected dates are formatted with the current culture in the same pattern the page
        // uses, so the test holds under any culture.
        page.WaitForAssertion(() => Assert.Contains(new DateTime(2025, 4, 20).ToString("dddd d MMMM yyyy"), Panel(4).InnerHtml));
        Assert.Contains(new DateTime(2025, 6, 8).ToString("dddd d MMMM yyyy"), Panel(4).InnerHtml);
    }

    [Fact]
    public void OpensTheReadingsOfTheVerseOfTheRoute()
    {
        // Navigating before rendering lets the router match /katamars/1/1/4 and pass its values to
        // the page. FindComponent then gives the page inside the router.
        Services.GetRequiredService<NavigationManager>().NavigateTo("/katamars/1/1/4");
        page = Render<Routes>().FindComponent<KatamarsIndex>();

        // Panel 5 is opened by the route alone, without any tile click.
        page.WaitForAssertion(() => Assert.Contains("تك 1: 4-2: 2", Panel(5).InnerHtml));
        Assert.Contains("تك 1: 1-5", Panel(5).InnerHtml);
        Assert.Equal("display:inline;", Panel(5).GetAttribute("style"));
    }
}
