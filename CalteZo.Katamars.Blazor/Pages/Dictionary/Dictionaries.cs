/*
 * Provides dictionary lookup: it lists dictionary entries whose words match a filter, up to top
 * rows, and shows the HTML description of the selected entry. The component first loads the Bible
 * options, then runs an initial search. SearchAsync refreshes list and hands the first entry to
 * GetDescriptionAsync, which stores the id and fetches the description with the options. Enter in
 * the filter box, the Search button and clicks on entries all go through these two methods.
 * BuildRenderTree redraws everything from the same shared fields.
 */
using System.Linq.Expressions;
using CalteZo.Katamars.Service;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using CalteZo.Katamars.Shared;

namespace CalteZo.Katamars.Blazor.Pages.Dictionary;

public class Dictionaries : ComponentBase
{
    [Inject]
    public OptionService OptionService { get; set; }
    [Inject]
    public DictionaryService Service { get; set; }

    /// <summary>
    /// Id of the entry currently shown, used both to fetch its description and to add
    /// list-item-selected while rendering.
    /// </summary>
    protected int id = 0;

    protected KatamarsOptions options = new KatamarsOptions();

    protected string filter = string.Empty;

    protected string description = string.Empty;

    /// <summary>
    /// Maximum number of entries requested from GetDictionaryAsync, 100 by default, and editable in
    /// the number box.
    /// </summary>
    protected int top = 100;

    protected IEnumerable<CalteZo.Katamars.Shared.Dictionary> list = Enumerable.Empty<CalteZo.Katamars.Shared.Dictionary>();

    protected override async Task OnInitializedAsync()
    {
        // Loading options first matters, since the search's automatic selection sends them to
        // GetDictionaryDescriptionAsync.
        options = await OptionService.GetBibleOptionsAsync();
        await SearchAsync();

    }

    protected async Task SearchAsync()
    {
        // Reset up front, so an empty result leaves no stale description from an earlier entry.
        description = string.Empty;
        list = await Service.GetDictionaryAsync(filter, top);
        if (list.Any())
        {
            // With results, the first entry becomes the selection and its description is fetched
            // straight away.
            await GetDescriptionAsync(list.First().Id);
        }
    }

    protected async Task GetDescriptionAsync(int id)
    {
        // Assigned before awaiting, so the render triggered at the first yield already moves the
        // highlight.
        this.id = id;
        description = await Service.GetDictionaryDescriptionAsync(id, options);
    }

    protected async Task FilterKeyDownAsync(KeyboardEventArgs e)
    {
        // The oninput binder has already copied each keystroke into filter, so Enter searches with
        // the current text.
        if (e.Key == "Enter")
        {
            await SearchAsync();
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "box");
        builder.AddAttribute(2, "uib-collapse", "isDictionaryCollapse");

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "style", "text-align:center;");
        builder.OpenElement(5, "h3");
        builder.AddContent(6, Resources.Dictionary);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "d-flex flex-wrap");

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "ms-1");
        builder.AddContent(11, Resources.SearchFor);
        builder.CloseElement();

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "ms-1");
        builder.OpenElement(14, "input");
        builder.AddAttribute(15, "type", "text");
        builder.AddAttribute(16, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, FilterKeyDownAsync));
        builder.AddAttribute(17, "class", "form-control");
        builder.AddAttribute(18, "style", "max-width:250px;");
        builder.AddAttribute(19, "value", BindConverter.FormatValue(filter));
        // Mirrors binding on the oninput event, so filter changes on each keystroke instead of on
        // blur.
        builder.AddAttribute(20, "oninput", EventCallback.Factory.CreateBinder(this, value => filter = value, filter));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "ms-1");
        builder.AddContent(23, Resources.ShowTop);
        builder.CloseElement();

        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "ms-1");
        builder.OpenComponent<InputNumber<int>>(26);
        builder.AddAttribute(27, "class", "form-control");
        builder.AddAttribute(28, "style", "width:100px;");
        builder.AddAttribute(29, "Value", top);
        builder.AddAttribute(30, "ValueChanged", EventCallback.Factory.Create<int>(this, value => top = value));
        // ValueExpression is required by InputNumber to identify the bound field, and with Value
        // and ValueChanged it binds top both ways.
        builder.AddAttribute(31, "ValueExpression", (Expression<Func<int>>)(() => top));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(32, "div");
        builder.AddAttribute(33, "class", "ms-1");
        builder.OpenElement(34, "button");
        builder.AddAttribute(35, "class", "btn btn-primary");
        // The mouse event arguments are not used, and a click repeats the search with the current
        // filter and top.
        builder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SearchAsync));
        builder.AddContent(37, Resources.Search);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();

        builder.AddMarkupContent(38, "<hr>");

        builder.OpenElement(39, "div");
        builder.AddAttribute(40, "class", "panel-body");

        builder.OpenElement(41, "div");
        builder.AddAttribute(42, "class", "p-1");
        builder.AddAttribute(43, "style", "max-height:200px;overflow-y:scroll;");
        foreach (var item in list)
        {
            builder.OpenElement(44, "span");
            builder.AddAttribute(45, "class", "list-item " + (id == item.Id ? "list-item-selected" : ""));
            // Each iteration captures its own item, so each entry's click requests that entry's
            // description.
            builder.AddAttribute(46, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => GetDescriptionAsync(item.Id)));
            builder.AddContent(47, item.Words);
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.AddMarkupContent(48, "<hr>");

        builder.OpenElement(49, "div");
        // The MarkupString cast renders the description as raw HTML without encoding.
        builder.AddContent(50, (MarkupString)description);
        builder.CloseElement();

        builder.CloseElement();

        builder.CloseElement();
    }
}
