/*
 * Integration tests that start the web app in memory with WebApplicationFactory and call the
 * Katamars API over HTTP. One factory is shared by the class through IClassFixture, and its
 * content root is pointed at the test output folder. Each test reads the response as JSON or CSV
 * and checks its contents.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace CalteZo.Katamars.Tests;

public class KatamarsControllerTests : IClassFixture<WebApplicationFactory<Program>>
{
    private readonly HttpClient client;

    public KatamarsControllerTests(WebApplicationFactory<Program> factory)
    {
        // The site's settings are copied beside the tests; the databases are the tests' own.
        client = factory.WithWebHostBuilder(builder => builder.UseContentRoot(AppContext.BaseDirectory)).CreateClient();
    }

    [Fact]
    public async Task ServesADaysReadingsAsData()
    {
        // Reading into a JsonElement checks the property names exactly as served, in camel case.
        var readings = await client.GetFromJsonAsync<JsonElement>("/api/Katamars/GetReadings?date=2025-01-07&language=english");

        Assert.Equal("The Nativity feast", readings.GetProperty("title").GetString());
        var gospel = readings.GetProperty("gospel")[0];
        Assert.Equal("A reading from the holy Gospel", gospel.GetProperty("header").GetString());
        Assert.Equal("Mt 2: 1-3", gospel.GetProperty("reference").GetString());
        Assert.Equal(3, gospel.GetProperty("verses").GetArrayLength());
    }

    [Fact]
    public async Task DownloadsTheYearsCalendarAsCsv()
    {
        var response = await client.GetAsync("/api/Katamars/DownloadEventsAndReading?year=2025");
        var lines = (await response.Content.ReadAsStringAsync()).Split('\n');

        Assert.Equal("text/csv", response.Content.Headers.ContentType.MediaType);
        Assert.Equal("Date,Type,Title", lines[0]);
        // Each CSV row is Date,Type,Title with the title quoted, and one day can have several rows
        // of different types.
        Assert.Contains("2025-01-07,Reading,\"عيد الميلاد المجيد\"", lines);
        Assert.Contains("2025-01-07,Rite,\"طقس عيد الميلاد\"", lines);
        // 2025 is not a leap year, so one Reading row per day gives 365 rows.
        Assert.Equal(365, lines.Count(l => l.Contains(",Reading,")));
    }
}
