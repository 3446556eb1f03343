/*
 * Builds a Bible reading page whose chapter text and commentary are HTML strings assembled in code
 * and kept in the chapterHtml and explainHtml fields. On initialization it loads the book list and
 * saved options, then takes the book, chapter and verse range from the route when a BookId is
 * given, and builds the chapter. GetChapterAsync turns each verse into markup for every selected
 * language; the Arabic variants also get popover links on annotated words and a link icon listing
 * cross-references. The navigation handlers change options.BookId or options.ChapterNo, then call
 * RefreshDisplayAsync, which saves the options and rebuilds both the chapter and the commentary.
 */
using CalteZo.Katamars.Shared;
using CalteZo.Katamars.Service;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.JSInterop;
using System.Text;

namespace CalteZo.Katamars.Blazor.Pages.Bible
{
    [Route("/home/bible")]
    [Route("/bible")]
    [Route("/bible/{BookId:int}/{ChapterNo:int}/{FromVerseNo:int}/{ToVerseNo:int}")]
    public partial class Index : ComponentBase
    {
        #region Properties

        protected Chapter chapter = new Chapter();

        /// <summary>
        /// Loaded once during initialization; every lookup by BookId (chapter count, English book
        /// name for audio, first book of a testament) searches this list.
        /// </summary>
        protected List<Book> books = new List<Book>();

        /// <summary>
        /// Holds the numbers 1 through ChaptersCount of the current book, rebuilt by LoadChapters;
        /// it stays empty when options.BookId matches no book.
        /// </summary>
        protected List<int> chapters = new List<int>();

        /// <summary>
        /// Current selection and display settings, loaded from OptionService and written back by
        /// RefreshDisplayAsync before each reload.
        /// </summary>
        protected KatamarsOptions options = new KatamarsOptions();

        protected BibleSections bibleSections = new BibleSections();

        /// <summary>
        /// True only while OnInitializedAsync is running its loads.
        /// </summary>
        protected bool loading = false;

        protected bool showLanguages = false;

        /// <summary>
        /// Set per chapter as the audio base, then "HollyBible/", the book's English name and
        /// "{ChapterNo}.mp3".
        /// </summary>
        protected string audioFilePath = string.Empty;

        /// <summary>
        /// After GetAudioBaseUrl runs, this always ends with a slash, so path segments can be
        /// appended directly.
        /// </summary>
        protected string audioPathBase = string.Empty;

        /// <summary>
        /// Stays empty when both ChapterNo and BookId are 0; holds the book intro when only
        /// ChapterNo is 0.
        /// </summary>
        protected string chapterHtml = string.Empty;

        protected string explainHtml = string.Empty;

        #endregion Properties

        [Inject]
        public IConfiguration Configuration { get; set; } = default!;

        [Inject]
        public NavigationManager NavigationManager { get; set; } = default!;

        [Inject]
        public IJSRuntime JS { get; set; } = default!;

        [Inject]
        public OptionService OptionService { get; set; } = default!;

        [Inject]
        public BibleService Service { get; set; } = default!;

        [Inject]
        public ExplainService ExplainService { get; set; } = default!;

        /// <summary>
        /// Route values; each is 0 when the page is reached through a route without them.
        /// </summary>
        [Parameter]
        public int BookId { get; set; }

        [Parameter]
        public int ChapterNo { get; set; }

        [Parameter]
        public int FromVerseNo { get; set; }

        [Parameter]
        public int ToVerseNo { get; set; }

        protected override async Task OnInitializedAsync()
        {
            loading = true;
            books = await this.Service.GetBookListAsync();
            // Options must be loaded before GetAudioBaseUrl, which reads MediaPathOption and
            // CustomMediaPath from them.
            options = await this.OptionService.GetBibleOptionsAsync();
            audioPathBase = await GetAudioBaseUrl();

            // The query string is read from the absolute URI because route parameters do not
            // include query values.
            Uri uri = NavigationManager.ToAbsoluteUri(NavigationManager.Uri);
            var menuVisibilty = true;
            // Only a value that parses as true hides the menu. A missing, empty, unparsable or
            // false value leaves the menu visible.
            if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("hideMenu", out var hiddenMenu) &&
                    !string.IsNullOrEmpty(hiddenMenu) &&
                    bool.TryParse(hiddenMenu, out var visibilty) && visibilty)
            {
                menuVisibilty = false;
            }
            // With the menu hidden, the commentary is flagged not visible but its HTML is still
            // built here, using the saved book and chapter.
            if (menuVisibilty == false)
            {
                options.IsExplainVisible = false;
                await GetExplainAsync();
            }
            // A route BookId overrides the saved selection. Books with an id above 46 are put in
            // the New Testament, so 47 gives NewTestament and 46 gives OldTestament.
            if (this.BookId > 0)
            {
                options.BookId = this.BookId;
                options.ChapterNo = this.ChapterNo;
                options.FromVerseNo = this.FromVerseNo;
                options.ToVerseNo = this.ToVerseNo;
                options.Testament = this.BookId > 46 ? Testaments.NewTestament : Testaments.OldTestament;
            }
            else
            {
                // Without a route book the saved book and chapter are kept, but the verse range is
                // reset to 0, the same value CopyLinkAsync puts in shared links.
                options.FromVerseNo = 0;
                options.ToVerseNo = 0;
            }
            // Runs after BookId is final so the chapter list matches the book being shown.
            LoadChapters();
            await GetChapterAsync();
            loading = false;


        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs only after the first render. It saves the options, then reloads the chapter and
            // the commentary and renders them. The audio and popover JS calls need the rendered
            // elements.
            if (firstRender)
            {
                await RefreshDisplayAsync();
                StateHasChanged();
            }
        }

        /// <summary>
        /// Chooses the audio base in priority order: the service path by default, the
        /// CustomAudioUrl setting for CustomAzureStorage (or for Automatic when that setting is
        /// non-empty), or the saved custom path for InMemory. A trailing slash is then added, so
        /// "media" becomes "media/".
        /// </summary>
        protected async Task<string> GetAudioBaseUrl()
        {
            audioPathBase = await this.Service.GetKatamarsAudioPathAsync();
            if (options.MediaPathOption == MediaPathOptions.CustomAzureStorage ||
                (options.MediaPathOption == MediaPathOptions.Automatic &&
                 !string.IsNullOrEmpty(Configuration["CustomAudioUrl"])))
            {
                audioPathBase = Configuration["CustomAudioUrl"] ?? "";
            }
            else if (options.MediaPathOption == MediaPathOptions.InMemory)
            {
                audioPathBase = options.CustomMediaPath;
            }
            if (!audioPathBase.EndsWith("/"))
            {
                audioPathBase = audioPathBase + "/";
            }
            return audioPathBase;
        }

        /// <summary>
        /// Has three outcomes: ChapterNo 0 with a book shows the book intro, ChapterNo 0 with
        /// BookId 0 leaves chapterHtml empty, and any other chapter builds the verse markup and
        /// starts its audio. Exceptions are written to the console and not rethrown.
        /// </summary>
        protected async Task GetChapterAsync()
        {
            try
            {
                // Cleared first so a failure before the final assignment leaves an empty chapter
                // rather than the previous one.
                chapterHtml = string.Empty;
                ChapterRequest request = new ChapterRequest();
                request.BookId = options.BookId;
                request.ChapterNo = options.ChapterNo;
                request.FromVerseNo = options.FromVerseNo;
                request.ToVerseNo = options.ToVerseNo;
                Chapter chapter = await Service.GetChapterAsync(request);

                if (request.ChapterNo == 0)
                {
                    if (request.BookId > 0)
                    {
                        var arabicSettings = options.Languages.FirstOrDefault(i => i.Language == Languages.Arabic);
                        chapterHtml = chapter.Intro ?? "";
                        // Character 10 is a line feed, so each line break in the intro becomes an
                        // HTML break.
                        chapterHtml = chapterHtml.Replace($"{Convert.ToChar(10)}", " <br/>");
                        chapterHtml = "<div dir=\"rtl\" style=\"color:" + arabicSettings.Color + "; font-family:'" + arabicSettings.FontName + "';font-size:" + arabicSettings.FontSize + "pt;\">" + chapterHtml + "</div>";
                    }
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    // With more than one selected language, continuous mode is switched off so
                    // every language of a verse ends with a line break; the change is saved on the
                    // next RefreshDisplayAsync.
                    if (options.Languages.Count(i => i.IsSelected) > 1)
                    {
                        this.options.IsContinues = false;
                    }
                    // The wrapper is right-to-left when any configured language is RTL, whether or
                    // not it is selected.
                    sb.Append("<div " + (options.Languages.Any(i => i.IsRtl) ? "dir=\"rtl\"" : "") + " >");
                    // For each verse, a section header (if one starts at this verse) comes before
                    // the verse text.
                    foreach (var verse in chapter.Verses)
                    {
                        sb.Append(GetHeader(options, verse.VerseNo, chapter.Headers));
                        sb.Append(await GetVerse(options, verse, chapter.Words));
                    }
                    sb.Append("</div>");
                    chapterHtml = sb.ToString();
                    // books.First throws when no book has the requested BookId; the catch below
                    // then handles it after chapterHtml is already set.
                    audioFilePath = $"{audioPathBase}HollyBible/{books.First(i => i.BookId == request.BookId).BookNameEN}/{request.ChapterNo}.mp3";
                    // The element ids passed here name the audio player and its source element
                    // that receive the chapter's mp3 path.
                    await JS.InvokeVoidAsync("katamars.playAudioFile", "mpBible", "mpSourceBible", audioFilePath);
                    await JS.InvokeVoidAsync("katamars.popovers");
                }

            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

        }

        /// <summary>
        /// Fetches the commentary for the current book, chapter and source, swaps a Courier New
        /// inline style for Arial at 12pt, and always wraps the result in a centered right-to-left
        /// paragraph styled with the Arabic font settings, even when the text is empty.
        /// </summary>
        protected async Task GetExplainAsync()
        {
            var arabicSettings = options.Languages.FirstOrDefault(i => i.Language == Languages.Arabic);
            explainHtml = await ExplainService.GetExplainAsync(options.BookId, options.ChapterNo, options.ExplainSource);
            if (!string.IsNullOrEmpty(explainHtml))
            {
                explainHtml = explainHtml.Replace("style='font-family:\"Courier New\"'", "style='font-family:\"arial\";font-size:12pt;'");
            }
            explainHtml = "<p dir=\"rtl\" style=\"text-align:center;font-family:'" + arabicSettings.FontName + "';color:" + arabicSettings.Color + ";font-size:" + arabicSettings.FontSize + "pt;\">" + explainHtml + "</p>";
        }

        /// <summary>
        /// Moves to the first book in the list whose Testament matches the selection, then resets
        /// to chapter 0, which shows that book's intro.
        /// </summary>
        protected async Task TestamentChangedAsync()
        {
            options.BookId = books.FirstOrDefault(i => i.Testament == (int)options.Testament).BookId;
            LoadChapters();
            options.ChapterNo = 0;
            await RefreshDisplayAsync();
        }

        /// <summary>
        /// options.BookId has already changed by the time this runs; the chapter list is rebuilt
        /// for it and the view resets to the intro at chapter 0.
        /// </summary>
        protected async Task BookChangedAsync()
        {
            LoadChapters();
            options.ChapterNo = 0;
            await RefreshDisplayAsync();
        }

        /// <summary>
        /// For a book with ChaptersCount 3 this fills the list with 1, 2, 3.
        /// </summary>
        private void LoadChapters()
        {
            chapters.Clear();
            var book = books.FirstOrDefault(i => i.BookId == options.BookId);
            if (book != null)
            {
                for (var ch = 1; ch <= book.ChaptersCount; ch++)
                {
                    chapters.Add(ch);
                }
            }
        }

        /// <summary>
        /// Saving comes first so the stored options match what is displayed; the chapter is then
        /// rebuilt before the commentary.
        /// </summary>
        private async Task RefreshDisplayAsync()
        {
            await OptionService.SaveBibleOptionsAsync(options);
            await GetChapterAsync();
            await GetExplainAsync();
        }

       

        /// <summary>
        /// Stops at 0, the book intro, so it never goes below that.
        /// </summary>
        protected async Task PreviousChapterAsync()
        {
            if (options.ChapterNo > 0)
            {
                options.ChapterNo--;
                await RefreshDisplayAsync();
            }
        }

        /// <summary>
        /// Stops at the last chapter: for a 5-chapter book, pressing next on chapter 5 does
        /// nothing.
        /// </summary>
        protected async Task NextChapterAsync()
        {
            var book = books.FirstOrDefault(i => i.BookId == options.BookId);
            if (book != null && options.ChapterNo < book.ChaptersCount)
            {
                options.ChapterNo++;
                await RefreshDisplayAsync();
            }
        }

        /// <summary>
        /// Builds a link in the four-number route form with verse range 0/0, e.g. book 3 chapter 7
        /// gives the base URI followed by "Bible/3/7/0/0".
        /// </summary>
        protected async Task CopyLinkAsync()
        {
            var URL = NavigationManager.BaseUri + "Bible/" + options.BookId.ToString() + "/"
                + options.ChapterNo.ToString() + "/0/0";
            await JS.InvokeVoidAsync("katamars.copyStringToClipboard", URL);
        }

        /// <summary>
        /// Returns the header whose FromVerseNo equals this verse, styled with the BibleTitle font
        /// settings. It returns an empty string when titles are hidden, in continuous mode, or when
        /// no header starts at this verse.
        /// </summary>
        private string GetHeader(KatamarsOptions options, int verseNo, IEnumerable<BibleHeader> headers)
        {
            StringBuilder sb = new StringBuilder();
            var languageSetting = options.Languages.FirstOrDefault(i => i.FontSection == FontSections.BibleTitle);
            if (options.IsTitleVisible && !options.IsContinues)
            {
                var Item = headers.FirstOrDefault(header => header.FromVerseNo == verseNo);
                if (Item != null)
                {
                    sb.Append("<div dir=\"rtl\" style=\"color:" + languageSetting.Color + "; font-family:'" + languageSetting.FontName + "';font-size:" + languageSetting.FontSize + "pt;\">" + Item.Header + "</div>");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Emits the verse number as a superscript span with id "verseNo{n}", then appends each
        /// selected language in list order. The three Arabic variants go through AddLanguage for
        /// word notes and references, and all three use the words stored under the Arabic language
        /// id. The other languages are plain spans, and a language not named in the switch adds
        /// nothing.
        /// </summary>
        private async Task<string> GetVerse(KatamarsOptions options, CalteZo.Katamars.Shared.Bible verse, IEnumerable<BibleWord> words)
        {
            StringBuilder sb = new StringBuilder();
            string text, normalizedText;
            var verseNo = verse.VerseNo.ToString();
            LanguageFont languageSetting = options.Languages.FirstOrDefault(i => i.FontSection == FontSections.VerseNo);
            sb.Append("<span id='verseNo" + verseNo + "' " + (languageSetting.IsRtl ? "dir=\"rtl\"" : "") + " style=\"vertical-align: super;color:" + languageSetting.Color + "; font-family:'" + languageSetting.FontName + "';font-size:" + languageSetting.FontSize + "pt;\">" + verseNo + "</span>&nbsp;");
            foreach (var language in options.Languages.Where(i => i.IsSelected))
            {
                IEnumerable<BibleWord> normalizedWords;
                switch (language.Language)
                {
                    case Languages.Arabic:
                        text = verse.Arabic;
                        normalizedText = verse.ArabicNormalized;
                        normalizedWords = words.Where(w => w.LanguageId == (int)Languages.Arabic && w.VerseNo == verse.VerseNo);
                        await AddLanguage(options, verse, normalizedWords, normalizedText, text, language, sb);
                        break;

                    case Languages.ArabicDecorated:
                        text = verse.ArabicDecorated;
                        normalizedText = verse.ArabicDecoratedNormalized;
                        normalizedWords = words.Where(w => w.LanguageId == (int)Languages.Arabic && w.VerseNo == verse.VerseNo).ToList();
                        await AddLanguage(options, verse, normalizedWords, normalizedText, text, language, sb);
                        break;

                    case Languages.ArabicVaditSmith:
                        text = verse.ArabicVaditSmith;
                        normalizedText = verse.ArabicVaditSmithNormalized;
                        normalizedWords = words.Where(w => w.LanguageId == (int)Languages.Arabic && w.VerseNo == verse.VerseNo).ToList();
                        await AddLanguage(options, verse, normalizedWords, normalizedText, text, language, sb);
                        break;

                    case Languages.Coptic:
                        text = verse.Coptic;
                        AddLanguageVerse(options, text, language, sb);
                        break;

                    case Languages.KJV:
                        text = verse.KJV;
                        AddLanguageVerse(options, text, language, sb);
                        break;

                    case Languages.NewKJV:
                        text = verse.NewKJV;
                        AddLanguageVerse(options, text, language, sb);
                        break;

                    case Languages.Greek:
                        text = verse.Greek;
                        AddLanguageVerse(options, text, language, sb);
                        break;

                    case Languages.French:
                        text = verse.French;
                        AddLanguageVerse(options, text, language, sb);
                        break;

                    case Languages.German:
                        text = verse.German;
                        AddLanguageVerse(options, text, language, sb);
                        break;

                    case Languages.Italian:
                        text = verse.Italian;
                        AddLanguageVerse(options, text, language, sb);
                        break;

                    case Languages.Hebrew:
                        text = verse.Hebrew;
                        AddLanguageVerse(options, text, language, sb);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Splits the displayed text into plain and annotated parts, wraps each annotated part in a
        /// popover link, adds a cross-reference icon when the verse has references, and passes the
        /// result to AddLanguageVerse.
        /// </summary>
        private async Task AddLanguage(KatamarsOptions options, CalteZo.Katamars.Shared.Bible verse, IEnumerable<BibleWord> words,
            string normalizedText, string text, LanguageFont languageSetting, StringBuilder sb)
        {
            // Each note word is found in the normalized text, and its word position is mapped onto
            // the displayed text. Example: normalized "a bb c" with word "c" gives preText "a bb
            // ", which splits into 3 parts, so the word index is 2. The third space-separated
            // token of text then starts after the first two tokens and their spaces. A word not
            // found keeps WordIndex -1 and gets no link.
            var index = 0;
            var wordIdx = 0;
            foreach (var word in words)
            {
                word.WordIndex = -1;
                var start = normalizedText.IndexOf(word.Word);
                if (start > -1)
                {
                    var preText = normalizedText.Substring(0, start);
                    if (preText == string.Empty)
                    {
                        wordIdx = 0;
                    }
                    else
                    {
                        // The number of space-separated pieces before the match, minus one, is the
                        // token index of the word.
                        wordIdx = preText.Split(' ').Length - 1;
                    }
                    // The token index found in the normalized text is applied to the displayed
                    // text, so both must split into tokens in the same order.
                    var verseParts = text.Split(' ').ToList();
                    var charStart = verseParts.Take(wordIdx).Sum(p => p.Length + 1);
                    start = charStart + verseParts[wordIdx].Length;
                    
                    word.WordIndex = wordIdx;
                    word.Start = charStart;
                    word.Length = verseParts[wordIdx].Length;
                }
            }
            // Only words that were found are kept, sorted by start position so the parts are built
            // left to right.
            var sortedWords = words.Where(w => w.WordIndex > -1).ToList();
            sortedWords.Sort((x, y) => x.Start.CompareTo(y.Start));
            List<string> textParts = new List<string>();
            index = 0;
            sortedWords.ForEach(i =>
            {
                // Adds the plain text between the end of the previous word and the start of this
                // one, if there is any.
                if (i.Start > index)
                {
                    textParts.Add(text.Substring(index, i.Start - index).Trim());
                }
                textParts.Add(text.Substring(i.Start, i.Length).Trim());
                // From here on WordIndex points into textParts instead of the token list.
                i.WordIndex = textParts.Count - 1;
                // Moves past the word and the single space that follows it.
                index = i.Start + i.Length + 1;
            });
            // The remaining text is appended whenever any is left after the last word.
            if (index < text.Length)
            {
                textParts.Add(text.Substring(index, text.Length - index).Trim());
            }
            index = 0;
            // Each found word's part is wrapped in an anchor whose popover content is the word's
            // Description, inserted as given.
            foreach(var word in words)
            {
                if (word.WordIndex > -1)
                {
                    var oldValue = textParts[word.WordIndex];
                    textParts[word.WordIndex] = $"<a tabindex=\"0\" data-bs-html=\"true\" class=\"text-primary hand\" data-bs-toggle=\"popover\" data-bs-content=\"{word.Description}\">{oldValue}</a>";
                }
            }
            // With one part or none, the text is kept exactly as it was passed in.
            if (textParts.Count > 1)
            {
                text = string.Join(" ", textParts);
            }
            var extraText = "";
            // References are first counted through a new database context; the service is called
            // to load them only when at least one exists.
            using (var context = new BibleDbContext())
            {
                var count = context.BibleVerseReferences
                    .Where(r => r.BookID == verse.BookId && r.ChapterNo == verse.ChapterNo && r.VerseNo == verse.VerseNo)
                    .Select(r => r.Id).Count();
                if (count > 0)
                {
                    var refs = await this.Service.GetVerseReferencesAsync(verse.BookId, verse.ChapterNo, verse.VerseNo);
                    var refList = new List<string>();
                    foreach (var v in refs)
                    {
                        // Each reference becomes "+", its Ref, a non-breaking space and its text;
                        // the entries are later joined with line breaks inside the popover.
                        refList.Add("+" + v.Ref + "&nbsp;" + v.Text);
                    }
                    extraText = "<a tabindex=\"0\" class=\"text-secondary hand ms-1\" data-bs-html=\"true\" data-bs-toggle=\"popover\" data-bs-content=\"<div>" + String.Join("<br/>",refList) + "</div>\"><i class=\"fa-solid fa-link\"></i></a>";
                }
                    
            }
            AddLanguageVerse(options, text, languageSetting, sb, extraText);
        }

        /// <summary>
        /// Appends one styled span, then any extra markup, then a separator: a non-breaking space
        /// in continuous mode, otherwise a line break.
        /// </summary>
        private void AddLanguageVerse(KatamarsOptions options, string text, LanguageFont languageSetting, StringBuilder sb, string append = "")
        {
            sb.Append("<span  " + (languageSetting.IsRtl ? "dir=\"rtl\"" : "") + " style=\"color:" + languageSetting.Color + "; font-family:'" + languageSetting.FontName + "';font-size:" + languageSetting.FontSize + "pt;\">" + text + "</span>");
            if (!string.IsNullOrEmpty(append))
            {
                sb.Append(append);
            }     
            if (options.IsContinues)
            {
                sb.Append("&nbsp;");
            }
            else
            {
                sb.Append("<br/>");
            }
        }

        protected async Task BookSelectedAsync(int bookId)
        {
            // Uses the same id threshold as initialization to decide the testament, then opens the
            // book at chapter 0.
            options.Testament = bookId > 46 ? Testaments.NewTestament : Testaments.OldTestament;
            options.BookId = bookId;
            options.ChapterNo = 0;
            // Rebuilds the chapter list, then saves the options and reloads the chapter and its
            // commentary.
            LoadChapters();
            await RefreshDisplayAsync();
        }
    }
}
