/*
 * Keeps one KatamarsOptions object in memory: the first read builds it from the Languages
 * configuration section, and later reads return whatever was last saved.
 */
using CalteZo.Katamars.Shared;

namespace CalteZo.Katamars.Blazor;

/// <summary>
/// The reader's options, one instance per circuit; the defaults come from appsettings.json.
/// </summary>
public class OptionService
{
    private readonly IConfiguration configuration;
    private KatamarsOptions options;

    public OptionService(IConfiguration configuration)
    {
        this.configuration = configuration;
    }

    public Task<KatamarsOptions> GetBibleOptionsAsync()
    {
        // Configuration is read only while no options are held, so a save before the first read
        // means the configured languages are never loaded.
        options ??= new KatamarsOptions { Languages = configuration.GetSection("Languages").Get<List<LanguageFont>>() };
        return Task.FromResult(options);
    }

    public Task SaveBibleOptionsAsync(KatamarsOptions options)
    {
        this.options = options;
        return Task.CompletedTask;
    }
}
