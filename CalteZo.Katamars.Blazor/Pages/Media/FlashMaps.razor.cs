/*
 * Builds the flash-map page's state. The search loads the categories and selects the first one.
 * Selecting a category fetches its flash maps and shows the first of them. SelectItem changes only
 * the shown map. Options are fetched after the search, so options stays a default instance while
 * the first search runs.
 */
using CalteZo.Katamars.Service;
using CalteZo.Katamars.Shared;
using Microsoft.AspNetCore.Components;

namespace CalteZo.Katamars.Blazor.Pages.Media
{
    public partial class FlashMaps
    {
        [Inject] public OptionService OptionService { get; set; }
        [Inject] public BibleService Service { get; set; }
        protected KatamarsOptions options = new();
        protected int categoryId;
        protected FlashMap selectedItem = new();
        protected IEnumerable<FlashMapCategory> list = Enumerable.Empty<FlashMapCategory>();
        protected IEnumerable<FlashMap> subList = Enumerable.Empty<FlashMap>();

        protected override async Task OnInitializedAsync()
        {
            await SearchAsync();
            options = await OptionService.GetBibleOptionsAsync();
        }

        protected async Task SearchAsync()
        {
            list = await Service!.GetFlashMapCategoriesAsync();
            // With no categories, subList and selectedItem keep their initial empty values.
            if (list.Any())
            {
                await SelectCategoryAsync(list.First().Id);
            }
        }

        protected async Task SelectCategoryAsync(int id)
        {
            // Resetting to an empty FlashMap means an empty category leaves no map from the
            // previous category selected.
            selectedItem = new FlashMap();
            categoryId = id;
            subList = await Service!.GetFlashMapsAsync(id);
            if (subList.Any())
            {
                selectedItem = subList.First();
            }
        }

        protected void SelectItem(FlashMap item)
        {
            selectedItem = item;
        }
    }
}
