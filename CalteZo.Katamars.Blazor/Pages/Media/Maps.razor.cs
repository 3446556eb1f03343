/*
 * Builds the map page's state. The search loads the map categories and selects the first one.
 * Selecting a category fetches its maps and shows the first of them. SelectItem changes only the
 * shown map. Options load after the search, so options is a default instance during the first
 * search.
 */
using CalteZo.Katamars.Service;
using CalteZo.Katamars.Shared;
using Microsoft.AspNetCore.Components;

namespace CalteZo.Katamars.Blazor.Pages.Media
{
    public partial class Maps
    {
        [Inject] public OptionService OptionService { get; set; }
        [Inject] public BibleService Service { get; set; }
        protected KatamarsOptions options = new();
        protected int categoryId;
        protected Map selectedItem = new();
        protected IEnumerable<MapCategory> list = Enumerable.Empty<MapCategory>();
        protected IEnumerable<Map> subList = Enumerable.Empty<Map>();

        protected override async Task OnInitializedAsync()
        {
            await SearchAsync();
            options = await OptionService.GetBibleOptionsAsync();
        }

        protected async Task SearchAsync()
        {
            list = await Service!.GetMapCategoriesAsync();
            // An empty category list leaves subList and selectedItem at their initial empty
            // values.
            if (list.Any())
            {
                await SelectCategoryAsync(list.First().Id);
            }
        }

        protected async Task SelectCategoryAsync(int id)
        {
            // Resetting to an empty Map first means a category without maps shows nothing from the
            // previous category.
            selectedItem = new Map();
            categoryId = id;
            subList = await Service!.GetMapsAsync(id);
            if (subList.Any())
            {
                selectedItem = subList.First();
            }
        }

        protected void SelectItem(Map item)
        {
            selectedItem = item;
        }
    }
}
