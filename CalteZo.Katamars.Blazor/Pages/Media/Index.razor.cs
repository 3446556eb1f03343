/*
 * Media page at /media, whose view starts on the audio section.
 */
using CalteZo.Katamars.Shared;
using Microsoft.AspNetCore.Components;

namespace CalteZo.Katamars.Blazor.Pages.Media
{
    [Route("/media")]
    public partial class Index
    {
        protected MediaView view = MediaView.audio;
    }
}
