using Bunit;
using CalteZo.Katamars.Blazor;
using CalteZo.Katamars.Service;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace CalteZo.Katamars.Tests;

/// <summary>
/// Renders pages with the services the site registers, over the sample databases; every
/// JavaScript call is answered and recorded.
/// </summary>
public abstract class PageTestContext : BunitContext
{
    static PageTestContext()
    {
        // The first queries of the run build the EF models.
        DefaultWaitTimeout = TimeSpan.FromSeconds(10);
    }

    protected PageTestContext()
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        Services.AddSingleton(TestDatabase.Configuration);
        Services.AddScoped<KatamarsService>();
        Services.AddScoped<BibleService>();
        Services.AddScoped<DictionaryService>();
        Services.AddScoped<ExplainService>();
        Services.AddScoped<StudyService>();
        Services.AddScoped<OptionService>();
    }

    /// <summary>
    /// The site's settings with no CustomAudioUrl entry at all.
    /// </summary>
    protected void LeaveOutCustomAudioUrl() => Services.AddSingleton<IConfiguration>(new ConfigurationBuilder()
        .AddConfiguration(TestDatabase.Configuration).AddInMemoryCollection(new Dictionary<string, string?> { ["CustomAudioUrl"] = null }).Build());

    protected IEnumerable<object[]> JSCalls(string identifier) =>
        JSInterop.Invocations.Where(i => i.Identifier == identifier).Select(i => i.Arguments.ToArray());
}
