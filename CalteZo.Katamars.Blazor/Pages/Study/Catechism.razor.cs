/*
 * Provides a routable page at /study for browsing sermons in three levels. A search filter loads
 * sermon categories, a category loads its sermons, and a sermon loads its description. Each level
 * picks its first item automatically: SearchAsync calls GetSermonsAsync, which calls
 * GetDescriptionAsync, so one search fills all three panes. The selected ids in categoryId and id
 * mark the highlighted entries when BuildRenderTree draws the lists. The description, shown as raw
 * HTML, can be passed to a browser script or the page can be printed.
 */
using CalteZo.Katamars.Service;
using CalteZo.Katamars.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace CalteZo.Katamars.Blazor.Pages.Study
{
    [Route("/study")]
    public class SermonsDictionaries : ComponentBase
    {
        /// <summary>
        /// Starts as a default instance and is replaced in OnInitializedAsync. Every description
        /// request passes it along.
        /// </summary>
        protected KatamarsOptions options = new KatamarsOptions();

        /// <summary>
        /// Kept in step with the text input through the oninput binder, and read by SearchAsync.
        /// </summary>
        protected string filter = string.Empty;

        /// <summary>
        /// Id of the selected category, compared with each category when rendering to add
        /// list-item-selected.
        /// </summary>
        protected int categoryId;

        /// <summary>
        /// Id of the selected sermon, used the same way for the sermon list.
        /// </summary>
        protected int id;

        protected IEnumerable<SermonCategory> list = Enumerable.Empty<SermonCategory>();

        protected IEnumerable<Sermon> subList = Enumerable.Empty<Sermon>();

        protected string description = string.Empty;

        [Inject] public IJSRuntime JS { get; set; } = null!;

        [Inject] public OptionService OptionService { get; set; } = null!;

        [Inject] public StudyService Service { get; set; } = null!;

        protected override async Task OnInitializedAsync()
        {
            // Options are loaded before the first search because that search can go on to
            // GetSermonDescriptionAsync, which takes them.
            options = await OptionService.GetBibleOptionsAsync();

            await SearchAsync();
        }

        protected async Task SearchAsync()
        {
            list = await Service.GetSermonCategoriesAsync(filter);

            // If no category matches, subList, description and both selected ids keep their
            // earlier values.
            if (list.Any())
            {
                await GetSermonsAsync(list.First().Id);
            }
        }

        protected async Task GetSermonsAsync(int id)
        {
            // Recorded first, so the clicked category is marked selected even when it has no
            // sermons.
            categoryId = id;

            subList = await Service.GetSermonsAsync(id);

            if (subList.Any())
            {
                await GetDescriptionAsync(subList.First().Id);
            }
            else
            {
                // Clears the description of a sermon from the previous category; id is left
                // unchanged.
                description = string.Empty;
            }
        }

        protected async Task GetDescriptionAsync(int id)
        {
            // Recorded before the await, so the selection mark follows the click rather than
            // waiting for the fetch.
            this.id = id;

            description = await Service.GetSermonDescriptionAsync(id, options);
        }

        protected async Task AddVerseAsync()
        {
            // Hands the current description string to the browser-side function
            // katamars.htmlAppendText.
            await JS.InvokeVoidAsync("katamars.htmlAppendText", description);
        }

        protected async Task PrintAsync()
        {
            // Calls the browser's global print function through JS interop.
            await JS.InvokeVoidAsync("print");
        }

        protected async Task FilterKeyDownAsync(KeyboardEventArgs e)
        {
            // Only the Enter key starts a search. The typed text already reaches filter through
            // the oninput binder.
            if (e.Key == "Enter")
            {
                await SearchAsync();
            }
        }

        /// <summary>
        /// Builds the markup by hand. Each sequence number is a fixed constant for its position in
        /// the code, and the loops reuse the same numbers on every pass, which the renderer's
        /// diffing expects.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "box");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "style", "text-align:center;");
            builder.OpenElement(4, "h3");
            builder.AddContent(5, Resources.SermonsDictionary);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(6, "  \r\n    ");

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "d-flex flex-wrap");

            builder.OpenElement(9, "div");
            builder.AddContent(10, Resources.SearchFor);
            builder.CloseElement();
            builder.AddMarkupContent(11, "\r\n        ");

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "ms-1");
            builder.OpenElement(14, "input");
            builder.AddAttribute(15, "type", "text");
            builder.AddAttribute(16, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, FilterKeyDownAsync));
            builder.AddAttribute(17, "class", "form-control");
            builder.AddAttribute(18, "style", "max-width:250px;");
            // Together with the binder and SetUpdatesAttributeName below, this makes a two-way
            // binding: the value attribute shows filter, and each input event writes the text back
            // into it.
            builder.AddAttribute(19, "value", BindConverter.FormatValue(filter));
            builder.AddAttribute(20, "oninput", EventCallback.Factory.CreateBinder(this, value => filter = value, filter));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(21, "\r\n        ");

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "ms-1");
            builder.OpenElement(24, "button");
            builder.AddAttribute(25, "class", "btn btn-primary");
            builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SearchAsync));
            builder.AddContent(27, Resources.Search);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.AddMarkupContent(28, "\r\n    <hr>\r\n    ");

            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "p-1");
            builder.AddAttribute(31, "style", "max-height:200px;overflow-y:scroll;");
            // One clickable span per category. The click runs GetSermonsAsync with that category's
            // id.
            foreach (var category in list)
            {
                builder.OpenElement(32, "span");
                builder.AddAttribute(33, "class", "list-item " + (categoryId == category.Id ? "list-item-selected" : ""));
                // Each foreach pass has its own category variable, so each handler keeps the id of
                // its own span.
                builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async e => await GetSermonsAsync(category.Id)));
                builder.AddContent(35, category.Category);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(36, "\r\n    <hr>\r\n    ");

            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "p-1");
            builder.AddAttribute(39, "style", "max-height:200px;overflow-y:scroll;");
            // Same pattern for sermons. A click loads that sermon's description.
            foreach (var sermon in subList)
            {
                builder.OpenElement(40, "span");
                builder.AddAttribute(41, "class", "list-item " + (id == sermon.Id ? "list-item-selected" : ""));
                builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async e => await GetDescriptionAsync(sermon.Id)));
                builder.AddContent(43, sermon.Title);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(44, "\r\n    <hr>\r\n    ");

            builder.OpenElement(45, "div");
            // The cast to MarkupString makes the description render as HTML instead of escaped
            // text.
            builder.AddContent(46, (MarkupString)description);
            builder.CloseElement();
            builder.AddMarkupContent(47, "\r\n    ");

            builder.OpenElement(48, "div");
            builder.AddAttribute(49, "class", "mt-2");
            builder.OpenElement(50, "button");
            builder.AddAttribute(51, "class", "btn btn-sm btn-outline-primary");
            // The Add button sends the description currently shown to the browser through
            // AddVerseAsync.
            builder.AddAttribute(52, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddVerseAsync));
            builder.AddContent(53, Resources.Add);
            builder.CloseElement();
            builder.AddMarkupContent(54, "\r\n        &nbsp;");
            builder.OpenElement(55, "span");
            builder.AddAttribute(56, "class", "btn btn-sm btn-outline-secondary");
            builder.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PrintAsync));
            builder.AddContent(58, Resources.Print);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(59, "\r\n    <hr>\r\n    ");

            builder.OpenElement(60, "div");
            builder.AddAttribute(61, "style", "direction: rtl;text-align: right;");
            // Places the shared HtmlEditor component with no parameters inside a right-to-left
            // container.
            builder.OpenComponent<CalteZo.Katamars.Blazor.Shared.HtmlEditor>(62);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
