/*
 * Starts the web host. It creates the databases before building, registers server-interactive
 * Razor components, controllers and one instance of each service per scope, then maps controllers
 * and the App component and runs.
 */
using CalteZo.Katamars.Blazor;
using CalteZo.Katamars.Service;
using CalteZo.Katamars.Service.Data;

// Creates and fills the databases under ./Database of the working directory when missing.
Databases.EnsureCreated();

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddControllers();
builder.Services.AddScoped<KatamarsService>();
builder.Services.AddScoped<BibleService>();
builder.Services.AddScoped<DictionaryService>();
builder.Services.AddScoped<ExplainService>();
builder.Services.AddScoped<StudyService>();
builder.Services.AddScoped<OptionService>();

var app = builder.Build();

app.UseStaticFiles();
app.UseAntiforgery();

app.MapControllers();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();

app.Run();
