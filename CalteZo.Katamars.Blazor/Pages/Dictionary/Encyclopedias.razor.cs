/*
 * A Blazor page component that searches encyclopedia entries by a text filter and a result cap,
 * lists the matches and shows the description of one selected entry. On start it loads options,
 * then runs a first search. Each search clears the shown description, fetches up to `top` entries
 * and loads the first one's description. Pressing Enter in the filter box, clicking Search, or
 * clicking a listed entry all lead into the same two methods. The `id` field records the shown
 * entry so the list can highlight it.
 */
using System.Linq.Expressions;
using CalteZo.Katamars.Service;
using CalteZo.Katamars.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace CalteZo.Katamars.Blazor.Pages.Dictionary;

public class Encyclopedias : ComponentBase
{
    protected KatamarsOptions options = new();

    [Inject] public OptionService OptionService { get; set; }

    [Inject] public DictionaryService Service { get; set; }

    protected string filter = String.Empty;
    protected string description = String.Empty;
    /// <summary>
    /// Id of the entry whose description is shown; it is compared with each item's Id during
    /// rendering to add the selected class, and it starts at 0.
    /// </summary>
    protected int id;
    /// <summary>
    /// Maximum number of entries requested per search, bound two-way to the number input below; a
    /// change takes effect only at the next search.
    /// </summary>
    protected int top = 100;
    protected IEnumerable<Encyclopedia> list = Enumerable.Empty<Encyclopedia>();

    protected override async Task OnInitializedAsync()
    {
        // Options must be loaded before the first search, because each description fetch passes
        // them to the service.
        options = await OptionService.GetBibleOptionsAsync();

        await SearchAsync();
    }

    protected async Task SearchAsync()
    {
        // Clearing first means a search with no results shows no description from an earlier
        // search; `id` keeps its old value, so no list item may be highlighted.
        description = string.Empty;

        list = await Service.GetEncyclopediaAsync(filter, top);

        if (list.Any())
        {
            // Auto-selects the first match, e.g. a search returning three entries shows and
            // highlights the first one.
            await GetDescriptionAsync(list.First().Id);
        }
    }

    protected async Task GetDescriptionAsync(int id)
    {
        // Set before the await so the highlight can move on the render Blazor makes while the
        // description is still loading.
        this.id = id;

        description = await Service.GetEncyclopediaDescriptionAsync(id, options);
    }

    protected async Task FilterKeyDownAsync(KeyboardEventArgs e)
    {
        // Only Enter starts a search; other keys just edit the text, which oninput already copies
        // into `filter`.
        if (e.Key == "Enter")
        {
            await SearchAsync();
        }
    }

    /// <summary>
    /// Sequence numbers are fixed per source position so the renderer can match frames between
    /// renders; inside the loop they repeat for every item.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "box");
        builder.AddAttribute(2, "uib-collapse", "isEncyclopediaCollapse");

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "style", "text-align:center;");
        builder.OpenElement(5, "h3");
        builder.AddContent(6, Resources.Encyclopedia);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(7, "\r\n    ");

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "d-flex flex-wrap");

        builder.OpenElement(10, "div");
        builder.AddContent(11, Resources.SearchFor);
        builder.CloseElement();
        builder.AddMarkupContent(12, "\r\n        ");

        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "ms-1");
        builder.OpenElement(15, "input");
        builder.AddAttribute(16, "type", "text");
        builder.AddAttribute(17, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, FilterKeyDownAsync));
        builder.AddAttribute(18, "class", "form-control");
        builder.AddAttribute(19, "style", "max-width:250px;");
        builder.AddAttribute(20, "value", BindConverter.FormatValue(filter));
        // Writes `filter` on every keystroke, so it is current when an Enter keydown arrives.
        builder.AddAttribute(21, "oninput", EventCallback.Factory.CreateBinder(this, value => filter = value, filter));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(22, "\r\n        ");

        builder.OpenElement(23, "div");
        builder.AddAttribute(24, "class", "ms-1");
        builder.AddContent(25, Resources.ShowTop);
        builder.CloseElement();
        builder.AddMarkupContent(26, "\r\n        ");

        builder.OpenElement(27, "div");
        builder.AddAttribute(28, "class", "ms-1");
        builder.OpenComponent<InputNumber<int>>(29);
        builder.AddAttribute(30, "class", "form-control");
        builder.AddAttribute(31, "style", "width:100px;");
        builder.AddAttribute(32, "Value", top);
        builder.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<int>(this, value => top = value));
        // Lets the input component identify the bound field; `ValueChanged` only updates `top` and
        // does not search.
        builder.AddAttribute(34, "ValueExpression", (Expression<Func<int>>)(() => top));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(35, "\r\n        ");

        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "ms-1");
        builder.OpenElement(38, "button");
        builder.AddAttribute(39, "class", "btn btn-primary");
        builder.AddAttribute(40, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SearchAsync));
        builder.AddContent(41, Resources.Search);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
        builder.AddMarkupContent(42, "\r\n    <hr>\r\n    ");

        builder.OpenElement(43, "div");
        builder.AddAttribute(44, "class", "panel-body");

        builder.OpenElement(45, "div");
        builder.AddAttribute(46, "class", "p-1");
        builder.AddAttribute(47, "style", "max-height:200px;overflow-y:scroll;");
        foreach (var item in list)
        {
            builder.OpenElement(48, "span");
            builder.AddAttribute(49, "class", "list-item " + (id == item.Id ? "list-item-selected" : ""));
            // Each iteration captures its own `item`, so a click loads that entry's description.
            builder.AddAttribute(50, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async e => await GetDescriptionAsync(item.Id)));
            builder.AddContent(51, item.Words);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.AddMarkupContent(52, "\r\n        <hr>\r\n        ");

        builder.OpenElement(53, "div");
        // The description is inserted as HTML markup rather than as encoded text.
        builder.AddContent(54, (MarkupString)description);
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }
}
