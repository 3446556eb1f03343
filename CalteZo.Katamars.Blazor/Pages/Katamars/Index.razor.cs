/*
 * Renders a page with a row of image tiles and six panels, one per view, where only the panel
 * matching the current view is displayed and the others are hidden with CSS. Clicking a tile sets
 * the view field, and the next render changes which panel is visible. The daily readings,
 * synaxarium and rites components are captured as references while rendering, so an event picked
 * in the calendar panel can switch the view and then ask the matching component to select it. A
 * route with a positive book id starts on the verse-in-readings view and passes the route's book,
 * chapter and first verse to that panel.
 */
using CalteZo.Katamars.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace CalteZo.Katamars.Blazor.Pages.Katamars
{
    [Route("/")]
    [Route("/home/katamars")]
    [Route("/katamars/{bookId:int?}/{chapterno:int?}/{fromverse:int?}/{toverse:int?}")]
    public class Index : ComponentBase
    {
        /// <summary>
        /// These three are filled by the reference captures in BuildRenderTree and stay null until
        /// the first render has run.
        /// </summary>
        protected Synaxariums? Synaxariums;
        protected Rites? Rites;
        protected Katamars? Katamars;
        [Parameter] public int? BookId { get; set; }
        [Parameter] public int? ChapterNo { get; set; }
        [Parameter] public int? FromVerse { get; set; }
        [Parameter] public int? ToVerse { get; set; }
        /// <summary>
        /// Drives both which tile gets the selected-box class and which panel is shown; starts on
        /// daily readings.
        /// </summary>
        protected KatamarsView view = KatamarsView.Katamars;

        /// <summary>
        /// A route with a book opens the readings of its verse.
        /// </summary>
        protected override void OnParametersSet()
        {
            // A null BookId makes this comparison false, so the routes without a book keep the
            // current view.
            if (BookId > 0)
            {
                view = KatamarsView.VerseInReading;
            }
        }

        protected async Task OpenCalendarEventAsync(CalendarEvent e)
        {
            // The view is set before the await, so the target panel can be shown while the
            // selection is still running.
            if (e.Type == CalendarEventTypes.Rite)
            {
                view = KatamarsView.Rites;
                await Rites.SelectIdAsync(e.TypeReferenceId);
            }
            else if (e.Type == CalendarEventTypes.Synaxarium)
            {
                view = KatamarsView.Synaxarium;
                await Synaxariums.SelectIdAsync(e.TypeReferenceId);
            }
            else
            {
                // Any other event type falls back to the daily readings on the event's start date.
                view = KatamarsView.Katamars;
                await Katamars.SelectDateAsync(e.Start);
            }
        }

        /// <summary>
        /// Sequence numbers are fixed per call site so the renderer can match frames between
        /// renders: the title uses 0–1, the tile row 2–9 and the panels 10–15.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(0, Resources.Katamars)));
            builder.CloseComponent();

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "d-flex p-1 flex-wrap");
            AddViewTile(builder, 4, KatamarsView.Katamars, "/images/DailyReadings.png", Resources.Katamars);
            AddViewTile(builder, 5, KatamarsView.Synaxarium, "/images/Synaxarium.png", Resources.Synaxarium);
            AddViewTile(builder, 6, KatamarsView.Rites, "/images/Rites.png", Resources.Rites);
            AddViewTile(builder, 7, KatamarsView.Calendar, "/images/Calendar.png", Resources.Calendar);
            AddViewTile(builder, 8, KatamarsView.YearlyEvents, "/images/resurrection.jpg", Resources.YearlyEvents);
            AddViewTile(builder, 9, KatamarsView.VerseInReading, "/images/VerseInBible.png", Resources.VerseInReading);
            builder.CloseElement();

            AddViewPanel(builder, 10, KatamarsView.Katamars, panel =>
            {
                panel.OpenComponent<Katamars>(0);
                // Stores the rendered instance so OpenCalendarEventAsync can call into it.
                panel.AddComponentReferenceCapture(1, component => Katamars = (Katamars)component);
                panel.CloseComponent();
            });
            AddViewPanel(builder, 11, KatamarsView.Synaxarium, panel =>
            {
                panel.OpenComponent<Synaxariums>(0);
                panel.AddComponentReferenceCapture(1, component => Synaxariums = (Synaxariums)component);
                panel.CloseComponent();
            });
            AddViewPanel(builder, 12, KatamarsView.Rites, panel =>
            {
                panel.OpenComponent<Rites>(0);
                panel.AddComponentReferenceCapture(1, component => Rites = (Rites)component);
                panel.CloseComponent();
            });
            AddViewPanel(builder, 13, KatamarsView.Calendar, panel =>
            {
                panel.OpenComponent<Calendars>(0);
                // Bound to this page, so the page re-renders after the calendar raises an event.
                panel.AddAttribute(1, "OpenCalendarEvent", EventCallback.Factory.Create<CalendarEvent>(this, OpenCalendarEventAsync));
                panel.CloseComponent();
            });
            AddViewPanel(builder, 14, KatamarsView.YearlyEvents, panel =>
            {
                panel.OpenComponent<YearlyEvents>(0);
                panel.CloseComponent();
            });
            AddViewPanel(builder, 15, KatamarsView.VerseInReading, panel =>
            {
                panel.OpenComponent<VerseInReadings>(0);
                panel.AddAttribute(1, "BookId", BookId);
                panel.AddAttribute(2, "ChapterNo", ChapterNo);
                // Only the first verse of the route is passed on, under the name VerseNo.
                panel.AddAttribute(3, "VerseNo", FromVerse);
                panel.CloseComponent();
            });
        }

        private void AddViewTile(RenderTreeBuilder builder, int sequence, KatamarsView target, string image, string title)
        {
            // The region gives each call its own sequence space, so the inner numbers 0–9 can
            // repeat across tiles without clashing.
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            // For example, with view Rites the Rites tile gets "small-box pull-right hand
            // selected-box" and the others end with a trailing space.
            builder.AddAttribute(1, "class", "small-box pull-right hand " + (view == target ? "selected-box" : ""));
            // The lambda captures target, and the EventCallback re-renders the page after the
            // click, moving the highlight and the visible panel.
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => view = target));
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "style", "text-align:center;margin:3px;");
            builder.OpenElement(5, "img");
            builder.AddAttribute(6, "src", image);
            builder.AddAttribute(7, "alt", title);
            builder.CloseElement();
            builder.AddMarkupContent(8, "<br>");
            builder.AddContent(9, title);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        private void AddViewPanel(RenderTreeBuilder builder, int sequence, KatamarsView target, RenderFragment content)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            // Hidden panels stay in the render tree, so their components keep their state and the
            // captured references stay set.
            builder.AddAttribute(1, "style", view == target ? "display:inline;" : "display:none");
            builder.AddContent(2, content);
            builder.CloseElement();
            builder.CloseRegion();
        }
    }
}
