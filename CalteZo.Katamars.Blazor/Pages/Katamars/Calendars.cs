/*
 * A Blazor component that draws a calendar page by building its render tree by hand. On start it
 * loads options, then fetches the events for the selected date and view from the service. At
 * render time, three checkbox flags filter the fetched list, and the result is drawn as a day
 * list, a week table or a month grid of day cells. The date picker, the arrow buttons and the view
 * buttons all change the selected date or view and then refetch through SearchAsync. SearchAsync
 * reads the loaded options, so it needs them in place before it runs. Clicking an event passes it
 * to the parent through OpenCalendarEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using CalteZo.Katamars.Service;
using CalteZo.Katamars.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace CalteZo.Katamars.Blazor.Pages.Katamars
{
    /// <summary>
    /// Holds its state in protected fields: the current view, the selected date, the fetched list
    /// and the filter flags. The render tree and the navigation handlers both read and change these
    /// fields.
    /// </summary>
    public class Calendars : ComponentBase
    {
        /// <summary>
        /// Supplies the options whose Languages list is passed to every event query.
        /// </summary>
        [Inject]
        public OptionService OptionService { set; get; }
        /// <summary>
        /// Supplies the events for a date and view through GetEventsAndReadingsAsync.
        /// </summary>
        [Inject]
        public KatamarsService Service { set; get; }

        /// <summary>
        /// Starts as an empty instance and is replaced in OnInitializedAsync.
        /// </summary>
        protected KatamarsOptions options = new KatamarsOptions();
        /// <summary>
        /// Selects both the rendering branch and the step size used by PreviousAsync and NextAsync.
        /// </summary>
        protected ScheduleViews view = ScheduleViews.Month;
        /// <summary>
        /// Keeps the time of day as well as the date, and the add operations carry that time along.
        /// Only the Year feeds the download link.
        /// </summary>
        protected DateTime selectedDate = DateTime.Now;
        /// <summary>
        /// Empty until the first fetch succeeds, so the first render shows no events. SearchAsync
        /// replaces the whole sequence on each fetch.
        /// </summary>
        protected IEnumerable<CalendarEvent> list = Enumerable.Empty<CalendarEvent>();
        /// <summary>
        /// These flags only filter the list already fetched. Toggling one re-renders the page but
        /// does not call the service again.
        /// </summary>
        protected bool showReadings = true;
        protected bool showSynaxarium = true;
        protected bool showRites = true;
        /// <summary>
        /// Raised with the clicked event, so the parent decides what opening an event means.
        /// </summary>
        [Parameter]
        public EventCallback<CalendarEvent> OpenCalendarEvent { set; get; }

        /// <summary>
        /// Each sequence number is a fixed literal that marks a position in this code. Inside loops
        /// the same numbers repeat on every pass, as the diffing algorithm expects. Every
        /// OpenElement or OpenComponent must be matched by a Close call, or the tree is malformed.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "box");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "style", "text-align:center;");
            builder.OpenElement(4, "h3");
            builder.AddContent(5, Resources.Calendar);
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "d-flex flex-wrap justify-content-between");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "d-flex flex-wrap");

            builder.OpenElement(10, "div");
            builder.OpenElement(11, "label");
            builder.AddAttribute(12, "style", "color:#0000ff;");
            builder.OpenComponent<InputCheckbox>(13);
            builder.AddAttribute(14, "Value", showReadings);
            // The handler only stores the new value. A callback created with this as receiver
            // re-renders the component afterwards, which applies the filter again.
            builder.AddAttribute(15, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { showReadings = value; }));
            // Tells the input component which field it edits. The input components require this
            // expression alongside Value and ValueChanged.
            builder.AddAttribute(16, "ValueExpression", (Expression<Func<bool>>)(() => showReadings));
            builder.CloseComponent();
            builder.AddContent(17, " ");
            builder.AddContent(18, Resources.Readings);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "ms-1");
            builder.OpenElement(21, "label");
            builder.AddAttribute(22, "style", "color:#000000;");
            builder.OpenComponent<InputCheckbox>(23);
            builder.AddAttribute(24, "Value", showSynaxarium);
            builder.AddAttribute(25, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { showSynaxarium = value; }));
            builder.AddAttribute(26, "ValueExpression", (Expression<Func<bool>>)(() => showSynaxarium));
            builder.CloseComponent();
            builder.AddContent(27, " ");
            builder.AddContent(28, Resources.Synaxarium);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "ms-1");
            builder.OpenElement(31, "label");
            builder.AddAttribute(32, "style", "color:#f000ff;");
            builder.OpenComponent<InputCheckbox>(33);
            builder.AddAttribute(34, "Value", showRites);
            builder.AddAttribute(35, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { showRites = value; }));
            builder.AddAttribute(36, "ValueExpression", (Expression<Func<bool>>)(() => showRites));
            builder.CloseComponent();
            builder.AddContent(37, " ");
            builder.AddContent(38, Resources.Rites);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // A static legend of coloured labels. It has no handlers and no link to the filters
            // above.
            builder.OpenElement(39, "div");
            builder.AddAttribute(40, "class", "d-flex flex-wrap mt-1");
            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "style", "color:#ff0000;");
            builder.AddContent(43, "+ ");
            builder.AddContent(44, Resources.MasterMajorFeasts);
            builder.CloseElement();
            builder.OpenElement(45, "div");
            builder.AddAttribute(46, "style", "color:#ffa500;");
            builder.AddAttribute(47, "class", "ms-2");
            builder.AddContent(48, "+ ");
            builder.AddContent(49, Resources.MasterMinorFeasts);
            builder.CloseElement();
            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "style", "color:#000000;");
            builder.AddAttribute(52, "class", "ms-2");
            builder.AddContent(53, "+ ");
            builder.AddContent(54, Resources.Fasts);
            builder.CloseElement();
            builder.OpenElement(55, "div");
            builder.AddAttribute(56, "style", "color:#008000;");
            builder.AddAttribute(57, "class", "ms-2");
            builder.AddContent(58, "+ ");
            builder.AddContent(59, Resources.JoyfulRites);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(60, "div");
            builder.AddAttribute(61, "class", "box");
            builder.OpenElement(62, "div");
            builder.OpenElement(63, "div");
            builder.AddAttribute(64, "class", "d-flex flex-wrap");
            builder.OpenElement(65, "div");
            builder.AddContent(66, Resources.Date);
            builder.CloseElement();
            builder.OpenElement(67, "div");
            builder.AddAttribute(68, "class", "ms-1");
            builder.OpenElement(69, "button");
            builder.AddAttribute(70, "class", "btn btn-outline-secondary");
            // Moves back one step of the current view and refetches, as PreviousAsync does.
            builder.AddAttribute(71, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, PreviousAsync));
            builder.AddContent(72, "<");
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(73, "div");
            builder.AddAttribute(74, "class", "ms-1 me-1");
            builder.OpenComponent<InputDate<DateTime>>(75);
            builder.AddAttribute(76, "class", "form-control");
            builder.AddAttribute(77, "Value", selectedDate);
            // A picked date replaces selectedDate and refetches, keeping the current view.
            builder.AddAttribute(78, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, async (DateTime value) =>
            {
                selectedDate = value;
                await SearchAsync();
            }));
            builder.AddAttribute(79, "ValueExpression", (Expression<Func<DateTime>>)(() => selectedDate));
            builder.CloseComponent();
            builder.CloseElement();
            builder.OpenElement(80, "div");
            builder.OpenElement(81, "button");
            builder.AddAttribute(82, "class", "btn btn-outline-secondary");
            builder.AddAttribute(83, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NextAsync));
            builder.AddContent(84, ">");
            builder.CloseElement();
            builder.CloseElement();
            // An empty div used only as horizontal spacing between the date controls and the view
            // buttons.
            builder.AddMarkupContent(85, "<div class=\"ms-5\"></div>");
            builder.OpenElement(86, "div");
            builder.OpenElement(87, "div");
            builder.AddAttribute(88, "class", "btn-group");
            builder.AddAttribute(89, "role", "group");
            builder.OpenElement(90, "button");
            builder.AddAttribute(91, "type", "button");
            // The button that matches the current view gets the filled style, and the others stay
            // outlined.
            builder.AddAttribute(92, "class", "btn " + (view == ScheduleViews.Day ? "btn-primary" : "btn-outline-secondary"));
            // Switches to the day view and refetches for the same selectedDate. The week and month
            // buttons below do the same for their views.
            builder.AddAttribute(93, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => SearchAsync(ScheduleViews.Day)));
            builder.AddContent(94, Resources.Day);
            builder.CloseElement();
            builder.OpenElement(95, "button");
            builder.AddAttribute(96, "type", "button");
            builder.AddAttribute(97, "class", "btn " + (view == ScheduleViews.Week ? "btn-primary" : "btn-outline-secondary"));
            builder.AddAttribute(98, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => SearchAsync(ScheduleViews.Week)));
            builder.AddContent(99, Resources.Week);
            builder.CloseElement();
            builder.OpenElement(100, "button");
            builder.AddAttribute(101, "type", "button");
            builder.AddAttribute(102, "class", "btn " + (view == ScheduleViews.Month ? "btn-primary" : "btn-outline-secondary"));
            builder.AddAttribute(103, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => SearchAsync(ScheduleViews.Month)));
            builder.AddContent(104, Resources.Month);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(105, "div");
            builder.AddAttribute(106, "class", "ms-1");
            builder.OpenElement(107, "a");
            builder.AddAttribute(108, "class", "btn btn-outline-primary");
            // Only the year of selectedDate goes into the query. Any date in year N gives year=N,
            // whatever the current view.
            builder.AddAttribute(109, "href", "/api/Katamars/DownloadEventsAndReading?year=" + selectedDate.Year.ToString());
            builder.AddAttribute(110, "target", "_blank");
            builder.AddContent(111, Resources.Download);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(112, "<hr>");
            builder.OpenElement(113, "div");

            // Each clause reduces to "flag is on, or the item is not that type". For example, with
            // showReadings off and the other two flags on, only items of type Reading are dropped.
            // The query is deferred, so it runs when a branch below enumerates it.
            var visible = list.Where(i => (showReadings == true || (showReadings == false && i.Type != CalendarEventTypes.Reading)) && (showSynaxarium == true || (showSynaxarium == false && i.Type != CalendarEventTypes.Synaxarium)) && (showRites == true || (showRites == false && i.Type != CalendarEventTypes.Rite)));

            // Month is the final else, so any view value other than Day or Week also renders as
            // the grid.
            if (view == ScheduleViews.Day)
            {
                builder.OpenElement(114, "table");
                builder.AddAttribute(115, "class", "table table-bordered");
                builder.AddMarkupContent(116, "<thead></thead>");
                builder.OpenElement(117, "tbody");
                // One row per visible event with no date column, in the order the service returned
                // them.
                foreach (var i in visible)
                {
                    builder.OpenElement(118, "tr");
                    builder.OpenElement(119, "td");
                    builder.OpenElement(120, "span");
                    builder.AddAttribute(121, "class", "event");
                    builder.AddAttribute(122, "style", "color:" + i.Color + ";background-color:" + i.BackgroundColor + ";cursor:pointer;");
                    // A foreach variable is fresh on each pass, so each click handler passes its
                    // own event and not the last one.
                    builder.AddAttribute(123, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async e => await OpenCalendarEvent.InvokeAsync(i)));
                    builder.AddContent(124, i.Title);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
            }
            else if (view == ScheduleViews.Week)
            {
                builder.OpenElement(125, "table");
                builder.AddAttribute(126, "class", "table table-bordered");
                builder.OpenElement(127, "thead");
                builder.OpenElement(128, "tr");
                builder.OpenElement(129, "td");
                builder.OpenElement(130, "span");
                builder.AddAttribute(131, "style", "font-size:20px;");
                builder.AddContent(132, Resources.Date);
                builder.CloseElement();
                builder.CloseElement();
                builder.OpenElement(133, "td");
                builder.OpenElement(134, "span");
                builder.AddAttribute(135, "style", "font-size:20px;");
                builder.AddContent(136, Resources.Event);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.OpenElement(137, "tbody");
                // Starts at the smallest DateTime, so the first row prints its date unless its
                // Start equals that value. After that, a date prints only when Start differs from
                // the previous row's Start. For example, starts A, A, B print dates in rows 1 and
                // 3 only. Rows are grouped this way only if equal starts are adjacent, and the
                // comparison includes the time of day.
                DateTime compareDate = new DateTime(1, 1, 1);
                foreach (var i in visible)
                {
                    builder.OpenElement(138, "tr");
                    builder.OpenElement(139, "td");
                    if (compareDate.Equals(i.Start) == false)
                    {
                        compareDate = i.Start;
                        builder.OpenElement(140, "span");
                        builder.AddAttribute(141, "style", "font-size:40px;font-weight:bold;");
                        builder.AddContent(142, i.Start.Day);
                        builder.CloseElement();
                        builder.OpenElement(143, "span");
                        builder.AddAttribute(144, "style", "font-size:20px;");
                        // Formatted with the current culture, so day and month names follow it.
                        builder.AddContent(145, i.Start.ToString("dddd MMMM, yyyy"));
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.OpenElement(146, "td");
                    builder.OpenElement(147, "span");
                    builder.AddAttribute(148, "class", "event");
                    builder.AddAttribute(149, "style", "color:" + i.Color + ";background-color:" + i.BackgroundColor + ";cursor:pointer;");
                    builder.AddAttribute(150, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async e => await OpenCalendarEvent.InvokeAsync(i)));
                    builder.AddContent(151, i.Title);
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(152, "div");
                builder.AddAttribute(153, "class", "d-flex flex-wrap");
                // Groups are keyed by the exact Start, time included, and appear in the order of
                // their first element. Two events on the same day with different times get
                // separate cells.
                foreach (var i in visible.GroupBy(i => i.Start))
                {
                    builder.OpenElement(154, "div");
                    builder.AddAttribute(155, "class", "border p-1");
                    builder.AddAttribute(156, "style", "width:120px;");
                    builder.OpenElement(157, "div");
                    // Key.Date drops the time, so only the day is shown in the header.
                    builder.AddContent(158, i.Key.Date.ToString("dddd d MMMM"));
                    builder.AddMarkupContent(159, "<hr style=\"margin:0;\">");
                    builder.CloseElement();
                    builder.OpenElement(160, "div");
                    builder.AddAttribute(161, "class", "d-flex flex-column flex-wrap");
                    // Events inside a cell keep their order from the filtered list.
                    foreach (var j in i)
                    {
                        builder.OpenElement(162, "div");
                        builder.AddAttribute(163, "style", "border-bottom:solid lightgray 1px;");
                        builder.OpenElement(164, "span");
                        builder.AddAttribute(165, "class", "event");
                        builder.AddAttribute(166, "style", "color:" + j.Color + ";background-color:" + j.BackgroundColor + ";cursor:pointer;");
                        // Passes the inner item j, not the group i.
                        builder.AddAttribute(167, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async e => await OpenCalendarEvent.InvokeAsync(j)));
                        builder.AddContent(168, j.Title);
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
            }

            // Closes, in order, the results div, the inner div of the second box, the second box
            // and the outermost box.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Fetches only when at least one language is configured. Otherwise the list stays empty
        /// until a later action calls SearchAsync, which then runs with the empty list.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            options = await OptionService.GetBibleOptionsAsync();
            if (options.Languages.Any() == true)
            {
                await SearchAsync();
            }
        }
        /// <summary>
        /// Refetches for the current view. The date picker and the arrow buttons use this overload.
        /// </summary>
        protected async Task SearchAsync()
        {
            await SearchAsync(view);
        }
        /// <summary>
        /// Sets view before awaiting the service. When called from an event handler, the component
        /// can re-render at the await, so the new view's layout may briefly show the previous list.
        /// </summary>
        protected async Task SearchAsync(ScheduleViews scheduleView)
        {
            view = scheduleView;
            list = await Service.GetEventsAndReadingsAsync(selectedDate, view, options.Languages);
        }
        /// <summary>
        /// The step size follows the view: one day, seven days or one month. AddMonths clamps to
        /// the shorter month, so the 31st of a month minus one month gives that month's last day,
        /// such as the 30th. Going back and forward again then does not return to the 31st.
        /// </summary>
        protected async Task PreviousAsync()
        {
            if (view == ScheduleViews.Day)
            {
                selectedDate = selectedDate.AddDays(-1);
            }
            else if (view == ScheduleViews.Week)
            {
                selectedDate = selectedDate.AddDays(-7);
            }
            else
            {
                selectedDate = selectedDate.AddMonths(-1);
            }
            await SearchAsync();
        }
        /// <summary>
        /// Mirrors PreviousAsync with positive steps, and then refetches with the current view.
        /// </summary>
        protected async Task NextAsync()
        {
            if (view == ScheduleViews.Day)
            {
                selectedDate = selectedDate.AddDays(1);
            }
            else if (view == ScheduleViews.Week)
            {
                selectedDate = selectedDate.AddDays(7);
            }
            else
            {
                selectedDate = selectedDate.AddMonths(1);
            }
            await SearchAsync();
        }
    }
}
