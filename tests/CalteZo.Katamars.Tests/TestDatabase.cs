using System.Runtime.CompilerServices;
using CalteZo.Katamars.Blazor;
using CalteZo.Katamars.Service.Data;
using CalteZo.Katamars.Shared;
using Microsoft.Extensions.Configuration;

namespace CalteZo.Katamars.Tests;

/// <summary>
/// Builds the five databases from the sample scripts in a temporary working folder, as the
/// site does at start, before any test runs.
/// </summary>
internal static class TestDatabase
{
    public static IConfiguration Configuration { get; private set; }

    [ModuleInitializer]
    internal static void Create()
    {
        var folder = Directory.CreateTempSubdirectory("katamars-tests-").FullName;
        Directory.CreateDirectory(Path.Combine(folder, "Database"));
        foreach (var script in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Database"), "*.sql"))
        {
            File.Copy(script, Path.Combine(folder, "Database", Path.GetFileName(script)));
        }
        Configuration = new ConfigurationBuilder().AddJsonFile(Path.Combine(AppContext.BaseDirectory, "appsettings.json")).Build();
        Directory.SetCurrentDirectory(folder);
        Databases.EnsureCreated();
    }

    /// <summary>
    /// The options a new circuit starts with.
    /// </summary>
    public static KatamarsOptions NewOptions() => new OptionService(Configuration).GetBibleOptionsAsync().Result;
}
