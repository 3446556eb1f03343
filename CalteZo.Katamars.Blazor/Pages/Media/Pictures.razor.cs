/*
 * Loads picture categories, then the pictures of one chosen category, and tracks which picture is
 * selected. On start, the search selects the first category, and that selection selects its first
 * picture; options load afterwards.
 */
using CalteZo.Katamars.Shared;

using Microsoft.AspNetCore.Components;

namespace CalteZo.Katamars.Blazor.Pages.Media
{
    public partial class Pictures : ComponentBase
    {
        [Inject]
        public OptionService OptionService { get; set; }
        [Inject]
        public Service.BibleService Service { get; set; }

        protected KatamarsOptions options = new KatamarsOptions();
        protected int categoryId = 0;

        protected Picture selectedItem = new();
        protected IEnumerable<PictureCategory> list = Enumerable.Empty<PictureCategory>();
        protected IEnumerable<Picture> subList = Enumerable.Empty<Picture>();

        protected override async Task OnInitializedAsync()
        {
            await SearchAsync();
            // Options are fetched only after the category and picture calls finish.
            options = await OptionService.GetBibleOptionsAsync();
        }

        protected async Task SearchAsync()
        {
            list = await Service.GetPictureCategoriesAsync();
            if (list.Any())
            {
                await SelectCategoryAsync(list.First().Id);
            }
        }

        protected async Task SelectCategoryAsync(int id)
        {
            // The selection is reset first, so an empty category leaves a blank picture rather
            // than one from the previous category.
            selectedItem = new();
            categoryId = id;
            subList = await Service.GetPicturesAsync(id);
            if (subList.Any())
            {
                selectedItem = subList.First();
            }
        }

        protected void SelectItem(Picture item)
        {
            // Only the selection changes; no service call is made.
            selectedItem = item;
        }
    }
}
