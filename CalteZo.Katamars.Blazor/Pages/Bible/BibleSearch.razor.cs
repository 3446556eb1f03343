/*
 * A Blazor page at /biblesearch where the user types a filter, picks a language and a section,
 * ticks books, and sends the request to BibleService for a result count and markup.
 * OnInitializedAsync loads the sections, the books and the options, then ticks every book visible
 * under the current section. The section-to-book rule is written out three times: in SearchAsync,
 * in CheckAll and in BuildRenderTree. These copies must stay identical, or the books that are
 * shown, ticked and sent will disagree. SearchAsync sets the startSearching and searching flags,
 * and BuildRenderTree reads them to choose between nothing, a waiting message and the result.
 */
using CalteZo.Katamars.Service;
using CalteZo.Katamars.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace CalteZo.Katamars.Blazor.Pages.Bible;



[Route("/biblesearch")]
public class BibleSearch : ComponentBase
{
    [Inject]
    public OptionService OptionService { get; set; } = default!;
    [Inject]
    public BibleService Service { get; set; } = default!;

    /// <summary>
    /// Both lists stay empty until OnInitializedAsync finishes, so a render before then shows no
    /// options and no books. Each Book object holds its own IsSelected state, and the checkboxes
    /// change it in place.
    /// </summary>
    protected IEnumerable<Section> sections = Enumerable.Empty<Section>();
    protected IEnumerable<Book> books = Enumerable.Empty<Book>();

    /// <summary>
    /// The model is the object passed to SearchAsync, and the form controls write straight into it:
    /// Filter, Language, SectionId and Books.
    /// </summary>
    protected SearchRequest model = new SearchRequest();
    protected BibleSearchResult result = new BibleSearchResult();
    protected bool loading = false;
    /// <summary>
    /// startSearching becomes true at the first search and never goes back to false. searching is
    /// true only while the service call is awaited.
    /// </summary>
    protected bool startSearching = false;
    protected bool searching = false;
    protected bool checkAll = false;

    /// <summary>
    /// The loads run one after another, and each await lets the page render with whatever is loaded
    /// so far.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        loading = true;
        sections = await Service.GetSectionListAsync();
        books = await Service.GetBookListAsync();
        model.Options = await OptionService.GetBibleOptionsAsync();

        loading = false;
        // Setting checkAll before calling CheckAll makes the initial selection true for every book
        // that passes the section rule.
        checkAll = true;
        CheckAll();
    }


    protected async Task SearchAsync()
    {
        startSearching = true;
        string apiEndpoint = "/bible";
        // The section rule works like this. With SectionId 0, every book passes. Otherwise a book
        // passes if its own SectionId matches. If it does not match, it still passes when
        // SectionId is 101 and its BookId is below 47, or when SectionId is 102 and its BookId is
        // above 46. Example: with SectionId 102, a book with BookId 50 and SectionId 3 passes, but
        // one with BookId 10 does not.
        var filterBook = books.Where(i =>
        {
            if (model.SectionId != 0 && i.SectionId != model.SectionId)
            {
                if (model.SectionId == 101 && i.BookId < 47)
                {
                    return true;
                }
                return model.SectionId == 102 && i.BookId > 46;
            }
            return true;
        });
        // Only ticked books visible under the current section are sent. Books that are ticked but
        // hidden by another section choice are left out of the request.
        model.Books = filterBook.Where(i => i.IsSelected).Select(i => i.BookId).ToList();
        searching = true;
        // The whole result object is replaced. The render tree reads result only after searching
        // drops back to false.
        result = await Service.SearchAsync(model, apiEndpoint);
        searching = false;
    }
    /// <summary>
    /// Only the books visible under the current section are changed. Hidden books keep their
    /// earlier IsSelected value, so switching sections can bring back older ticks.
    /// </summary>
    protected void CheckAll()
    {
        var filterBook = books.Where(i =>
        {
            if (model.SectionId != 0 && i.SectionId != model.SectionId)
            {
                if (model.SectionId == 101 && i.BookId < 47)
                {
                    return true;
                }
                return model.SectionId == 102 && i.BookId > 46;
            }
            return true;
        });
        foreach (var book in filterBook)
        {
            book.IsSelected = checkAll;
        }
    }
    /// <summary>
    /// Only the Enter key starts a search. The input binds on oninput, so model.Filter already
    /// holds the typed text when Enter arrives.
    /// </summary>
    protected async Task FilterKeyDownAsync(KeyboardEventArgs e)
    {
        if (e.Key == "Enter")
        {
            await SearchAsync();
        }
    }

    /// <summary>
    /// Each sequence number is fixed to its place in the code, and Blazor's diffing depends on
    /// that. Elements created inside loops reuse the same numbers on every pass, which is expected.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.AddContent(2, Resources.Katamars);
            titleBuilder.AddContent(3, " - ");
            titleBuilder.AddContent(4, Resources.SearchInBible);
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(5, "\r\n\r\n");

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "style", "text-align:center;");
        builder.OpenElement(8, "h3");
        builder.AddContent(9, Resources.BibleSearch);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(10, "\r\n\r\n");

        builder.OpenElement(11, "div");
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "d-flex flex-column flex-wrap");

        builder.OpenElement(14, "div");
        builder.AddContent(15, Resources.SearchFor);
        builder.CloseElement();
        builder.AddMarkupContent(16, "\r\n        <div class=\"ms-1\"></div>\r\n        ");
        builder.OpenElement(17, "div");
        builder.AddContent(18, Resources.Put_comma_for_multiple_words);
        builder.CloseElement();
        builder.AddMarkupContent(19, "\r\n        ");

        builder.OpenElement(20, "div");
        builder.OpenElement(21, "input");
        builder.AddAttribute(22, "type", "text");
        builder.AddAttribute(23, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, FilterKeyDownAsync));
        builder.AddAttribute(24, "class", "form-control");
        builder.AddAttribute(25, "style", "max-width:250px;");
        // Together with the oninput binder and SetUpdatesAttributeName, this makes a two-way
        // binding: each keystroke writes model.Filter, and a re-render writes it back into the
        // box.
        builder.AddAttribute(26, "value", BindConverter.FormatValue(model.Filter));
        builder.AddAttribute(27, "oninput", EventCallback.Factory.CreateBinder(this, (string value) => model.Filter = value, model.Filter));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(28, "\r\n        ");

        builder.OpenElement(29, "div");
        builder.OpenElement(30, "label");
        builder.AddContent(31, Resources.InLanguage);
        builder.CloseElement();
        builder.AddMarkupContent(32, "<div class=\"col-sm-1\"></div>");
        builder.CloseElement();
        builder.AddMarkupContent(33, "\r\n        ");

        builder.OpenElement(34, "div");
        builder.OpenComponent<InputSelect<Languages>>(35);
        builder.AddAttribute(36, "class", "form-select");
        builder.AddAttribute(37, "style", "max-width:250px;");
        builder.AddAttribute(38, "Value", model.Language);
        builder.AddAttribute(39, "ValueChanged", EventCallback.Factory.Create<Languages>(this, value => model.Language = value));
        builder.AddAttribute(40, "ValueExpression", (System.Linq.Expressions.Expression<Func<Languages>>)(() => model.Language));
        builder.AddAttribute(41, "ChildContent", (RenderFragment)(optionBuilder =>
        {
            // Languages equal to the enum's default value are skipped. Each option's label is
            // looked up in the resources using the enum member's name.
            foreach (var language in model.Options.Languages.Where(i => i.Language != default(Languages)))
            {
                optionBuilder.OpenElement(42, "option");
                optionBuilder.AddAttribute(43, "value", language.Language);
                optionBuilder.AddContent(44, Resources.ResourceManager.GetString(language.Language.ToString()));
                optionBuilder.CloseElement();
            }
        }));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(45, "\r\n        ");

        builder.OpenElement(46, "div");
        builder.OpenElement(47, "label");
        builder.AddContent(48, Resources.InSection);
        builder.CloseElement();
        builder.AddMarkupContent(49, "<div class=\"col-sm-1\"></div>");
        builder.CloseElement();
        builder.AddMarkupContent(50, "\r\n        ");

        builder.OpenElement(51, "div");
        builder.OpenComponent<InputSelect<int>>(52);
        builder.AddAttribute(53, "class", "form-select");
        builder.AddAttribute(54, "style", "max-width:250px;");
        // The section list comes from the service. Changing it only updates model.SectionId, and
        // the book list below then re-applies the section rule on the next render.
        builder.AddAttribute(55, "Value", model.SectionId);
        builder.AddAttribute(56, "ValueChanged", EventCallback.Factory.Create<int>(this, value => model.SectionId = value));
        builder.AddAttribute(57, "ValueExpression", (System.Linq.Expressions.Expression<Func<int>>)(() => model.SectionId));
        builder.AddAttribute(58, "ChildContent", (RenderFragment)(optionBuilder =>
        {
            foreach (var section in sections)
            {
                optionBuilder.OpenElement(59, "option");
                optionBuilder.AddAttribute(60, "value", section.SectionId);
                optionBuilder.AddContent(61, section.Title);
                optionBuilder.CloseElement();
            }
        }));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(62, "\r\n        ");

        builder.OpenElement(63, "div");
        builder.OpenElement(64, "label");
        builder.AddContent(65, Resources.ChooseBooks);
        builder.AddContent(66, ": ");
        builder.CloseElement();
        builder.AddMarkupContent(67, "\r\n            ");
        builder.OpenElement(68, "label");
        builder.AddAttribute(69, "class", "m-1");
        builder.OpenComponent<InputCheckbox>(70);
        builder.AddAttribute(71, "class", "form-check-input");
        builder.AddAttribute(72, "Value", checkAll);
        // The select-all box changes both the flag and the visible books' IsSelected, so the book
        // checkboxes show the new state on the same render.
        builder.AddAttribute(73, "ValueChanged", EventCallback.Factory.Create<bool>(this, value =>
        {
            checkAll = value;
            CheckAll();
        }));
        builder.AddAttribute(74, "ValueExpression", (System.Linq.Expressions.Expression<Func<bool>>)(() => checkAll));
        builder.CloseComponent();
        builder.AddContent(75, " ");
        builder.AddContent(76, Resources.SelectAll);
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(77, "\r\n        ");

        builder.OpenElement(78, "div");
        builder.AddAttribute(79, "class", "d-flex flex-wrap");
        // The section rule runs again on every render, so the books shown always follow the
        // current model.SectionId.
        var filterBook = books.Where(i =>
        {
            if (model.SectionId != 0 && i.SectionId != model.SectionId)
            {
                if (model.SectionId == 101 && i.BookId < 47)
                {
                    return true;
                }
                return model.SectionId == 102 && i.BookId > 46;
            }
            return true;
        });
        foreach (var book in filterBook)
        {
            builder.OpenElement(80, "label");
            builder.AddAttribute(81, "class", "m-1");
            builder.OpenComponent<InputCheckbox>(82);
            builder.AddAttribute(83, "class", "form-check-input");
            builder.AddAttribute(84, "Value", book.IsSelected);
            // A C# foreach gives each pass its own book variable, so every checkbox's callback
            // updates only its own book.
            builder.AddAttribute(85, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => book.IsSelected = value));
            builder.AddAttribute(86, "ValueExpression", (System.Linq.Expressions.Expression<Func<bool>>)(() => book.IsSelected));
            builder.CloseComponent();
            builder.AddContent(87, " ");
            builder.AddContent(88, book.BookName);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.AddMarkupContent(89, "\r\n        ");

        builder.OpenElement(90, "div");
        builder.OpenElement(91, "button");
        builder.AddAttribute(92, "class", "btn btn-primary");
        builder.AddAttribute(93, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SearchAsync));
        builder.AddContent(94, Resources.Search);
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();

        // Nothing is rendered here before the first search. The early return happens only after
        // all form elements are closed, so the tree stays balanced while the waiting message
        // shows.
        if (startSearching)
        {
            if (searching)
            {
                builder.AddMarkupContent(95, "<div class=\"alert alert-info\">Searching please wait...</div>");
                return;
            }
            builder.OpenElement(96, "div");
            builder.AddAttribute(97, "class", "box");
            builder.AddAttribute(98, "ng-show", "searchResult!=''");
            builder.OpenElement(99, "div");
            builder.AddAttribute(100, "style", "text-align:center;");
            builder.OpenElement(101, "h3");
            builder.AddContent(102, Resources.SearchResult);
            builder.AddContent(103, "\u00A0");
            builder.OpenElement(104, "b");
            // result.Count comes from the most recent completed search.
            builder.AddContent(105, result.Count);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(106, "\r\n            ");
            builder.OpenElement(107, "div");
            builder.AddAttribute(108, "class", "p-1");
            // Casting to MarkupString makes Blazor insert the service's string as HTML markup
            // rather than as text, so any tags in it render as elements.
            builder.AddContent(109, (MarkupString)result.Result);
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
