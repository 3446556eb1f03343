/*
 * Serves two GET actions routed by action name. GetReadings returns one day's readings in a
 * language, and DownloadEventsAndReading turns a year's calendar from KatamarsService into CSV,
 * using the languages of the stored Bible options.
 */
using System.Text;
using CalteZo.Katamars.Service;
using CalteZo.Katamars.Shared;
using Microsoft.AspNetCore.Mvc;

namespace CalteZo.Katamars.Blazor.Controllers;

[ApiController]
[Route("api/[controller]/[action]")]
public class KatamarsController : ControllerBase
{
    private readonly KatamarsService service;
    private readonly OptionService optionService;

    public KatamarsController(KatamarsService service, OptionService optionService)
    {
        this.service = service;
        this.optionService = optionService;
    }

    /// <summary>
    /// GET /api/Katamars/GetReadings?date=yyyy-MM-dd&amp;language=english: a day's readings as data.
    /// </summary>
    [HttpGet]
    public async Task<KatamarsReadings> GetReadings(DateTime date, string language)
    {
        return await service.GetKatamarsReadingsByLanguageAsync(date, language);
    }

    /// <summary>
    /// GET /api/Katamars/DownloadEventsAndReading?year=N: the calendar of every month of the year
    /// as CSV (Date,Type,Title), in the default languages.
    /// </summary>
    [HttpGet]
    public async Task<FileContentResult> DownloadEventsAndReading(int year)
    {
        var options = await optionService.GetBibleOptionsAsync();
        var csv = new StringBuilder("Date,Type,Title\n");
        for (int month = 1; month <= 12; month++)
        {
            // Each month is requested as a Month view from its 1st, so the twelve calls cover the
            // year once.
            foreach (var e in await service.GetEventsAndReadingsAsync(new DateTime(year, month, 1), ScheduleViews.Month, options.Languages))
            {
                // The title is quoted and its inner quotes are doubled, as CSV requires; a null
                // title gives an empty quoted field.
                csv.Append($"{e.Start:yyyy-MM-dd},{e.Type},\"{e.Title?.Replace("\"", "\"\"")}\"\n");
            }
        }
        return File(Encoding.UTF8.GetBytes(csv.ToString()), "text/csv", $"Katamars-{year}.csv");
    }
}
