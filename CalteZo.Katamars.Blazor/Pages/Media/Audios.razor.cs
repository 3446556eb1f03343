/*
 * Builds the audio page's state. Startup loads options, then uses them to work out the audio base
 * URL. It then loads the categories and picks the first one as the filter before the first search.
 * Later searches send the chosen category, the subcategory and that category's TypeId to the
 * service. Playing an item joins the base URL with the item's path and passes the result to a
 * JavaScript player.
 */
using CalteZo.Katamars.Blazor.Shared;
using CalteZo.Katamars.Service;
using CalteZo.Katamars.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;

namespace CalteZo.Katamars.Blazor.Pages.Media;

public partial class Audios
{
    [Inject] private IJSRuntime js { get; set; }
    [Inject] public IConfiguration Configuration { get; set; }
    [Inject] public OptionService OptionService { get; set; }
    [Inject] public BibleService Service { get; set; }

    protected KatamarsOptions options = new();
    protected int categoryId;
    protected int subCategoryId;
    protected Audio selectedItem = new();
    protected IEnumerable<AudioCategory> categories = Enumerable.Empty<AudioCategory>();
    protected IEnumerable<Audio> list = Enumerable.Empty<Audio>();
    protected string audioPathBase;
    protected AudioSettings audioSettings;

    protected override async Task OnInitializedAsync()
    {
        // Options must be loaded before GetAudioBaseUrl runs, because it reads
        // options.MediaPathOption.
        options = await OptionService.GetBibleOptionsAsync();
        audioPathBase = await GetAudioBaseUrl();
        categories = await Service!.GetAudioCategoriesAsync();
        // First() throws when the service returns no categories.
        categoryId = categories.First().Id;

        await SearchAsync();
    }

    protected override void OnAfterRender(bool firstRender)
    {
        // The settings button is shown once the first render has set the audioSettings reference.
        if (firstRender) StateHasChanged();
    }

    /// <summary>
    /// Sets the audioPathBase field as well as returning it, and the caller stores the same value
    /// again.
    /// </summary>
    protected async Task<string> GetAudioBaseUrl()
    {
        audioPathBase = await Service!.GetKatamarsAudioPathAsync();
        // CustomAzureStorage always uses CustomAudioUrl, Automatic uses it only when it is set, and
        // InMemory uses CustomMediaPath; otherwise the service path is kept.
        if (options!.MediaPathOption == MediaPathOptions.CustomAzureStorage ||
            (options.MediaPathOption == MediaPathOptions.Automatic && !string.IsNullOrEmpty(Configuration!["CustomAudioUrl"])))
            audioPathBase = Configuration!["CustomAudioUrl"] ?? "";
        else if (options!.MediaPathOption == MediaPathOptions.InMemory) audioPathBase = options.CustomMediaPath ?? "";

        // The trailing slash lets audio.Path be appended directly, so "media" plus "a.mp3" gives
        // "media/a.mp3".
        if (!audioPathBase.EndsWith("/")) audioPathBase += "/";

        return audioPathBase;
    }

    protected async Task CategoryChangedAsync()
    {
        // Resetting subCategoryId to 0 keeps a subcategory chosen under the old category from
        // being sent with the new one.
        subCategoryId = 0;
        await SearchAsync();
    }

    protected async Task SearchAsync()
    {
        // TypeId comes from the loaded categories, and First with a predicate throws if categoryId
        // is not among them.
        list = await Service!.GetAudiosAsync(categoryId, subCategoryId,
            categories.First(i => i.Id == categoryId).TypeId);
    }

    protected async Task PlayAudioFileAsync(Audio audio)
    {
        selectedItem = audio;
        var path = audioPathBase + audio.Path;
        // The two element ids and the string "true" are passed unchanged to the JavaScript
        // function.
        await js.InvokeVoidAsync("katamars.playAudioFile", "playerMedia1", "playerSourceMedia1", path, "true");
    }
}
