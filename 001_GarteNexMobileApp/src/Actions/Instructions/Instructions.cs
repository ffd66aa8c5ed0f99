/*
 * Shows instruction images as a carousel with previous and next arrows and a row of indicator
 * dots. The active slide index is kept as local component state and never sent as a command. A
 * reactive pipeline is set up in the constructor and sends Command.Close when the cascaded
 * drawer-close subject fires. The initializes and disposes subjects control that pipeline.
 * OnInitialized must run to connect it, and Dispose ends it.
 */
using System;
using System.Threading.Tasks;
using Microsoft.FSharp.Core;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using GarteNex.Platform.Mvu;
using System.Reactive.Subjects;
using System.Reactive.Linq;
using GarteNex.Mobile.App.Actions.Instructions;
using Fills;

#nullable enable

namespace GarteNex.Mobile.App.Actions.Instructions
{
    public class Instructions<TArg> : PureComponentBase<TArg, View, Command>, IDisposable
    {
        /// <summary>
        /// Both subjects replay their single value, so a subscriber that arrives after the signal
        /// still sees it.
        /// </summary>
        private readonly ReplaySubject<Unit> initializes = new (1);
        private readonly ReplaySubject<Unit> disposes = new (1);

        [CascadingParameter(Name = "DrawerCloseClicks")]
        public Subject<MouseEventArgs>? DrawerCloseClicks { get; set; } = null;

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "carousel");
            __builder.AddAttribute(2, "b-1xoichph40");
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "carousel-inner");
            __builder.AddAttribute(5, "b-1xoichph40");
            // Exactly one slide gets the "active" class. Inactive slides keep a trailing space in
            // their class string, "carousel-item ".
            for (var i = 0; i < imagesCount; i++)
            {
                __builder.OpenElement(6, "div");
                __builder.AddAttribute(7, "class", "carousel-item " + (i == activeIndex ? "active" : ""));
                __builder.AddAttribute(8, "b-1xoichph40");
                __builder.OpenElement(9, "img");
                // Image files are numbered from 1, so index i maps to file i + 1. For example, i =
                // 0 becomes "01.png".
                __builder.AddAttribute(10, "src", Src(i + 1));
                __builder.AddAttribute(11, "alt", "Slide");
                __builder.AddAttribute(12, "b-1xoichph40");
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.AddMarkupContent(13, "\n    ");
            __builder.OpenElement(14, "div");
            __builder.AddAttribute(15, "class", "carousel-controls");
            __builder.AddAttribute(16, "b-1xoichph40");
            __builder.OpenElement(17, "a");
            __builder.AddAttribute(18, "class", "carousel-control-prev flex-1");
            __builder.AddAttribute(19, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Prev));
            __builder.AddAttribute(20, "b-1xoichph40");
            __builder.AddMarkupContent(21, "<i class=\"fa-duotone fa-chevron-left\" b-1xoichph40></i>");
            __builder.CloseElement();
            __builder.AddMarkupContent(22, "\n        ");
            __builder.OpenElement(23, "div");
            __builder.AddAttribute(24, "class", "carousel-indicators");
            __builder.AddAttribute(25, "b-1xoichph40");
            // This renders one indicator per image and uses the same activeIndex test as the
            // slides, so the highlighted dot always matches the visible slide.
            for (var i = 0; i < imagesCount; i++)
            {
                __builder.OpenElement(26, "span");
                __builder.AddAttribute(27, "class", "carousel-indicator " + (i == activeIndex ? "active" : ""));
                __builder.AddAttribute(28, "b-1xoichph40");
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.AddMarkupContent(29, "\n         ");
            __builder.OpenElement(30, "a");
            __builder.AddAttribute(31, "class", "carousel-control-next flex-1");
            __builder.AddAttribute(32, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, Next));
            __builder.AddAttribute(33, "b-1xoichph40");
            __builder.AddMarkupContent(34, "<i class=\"fa-duotone fa-chevron-right\" b-1xoichph40></i>");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }

        /// <summary>
        /// This bounds both render loops and is the modulus that Next and Prev wrap around.
        /// </summary>
        private readonly int imagesCount = 9;
        private int activeIndex = 0;

        public Instructions() : base()
        {
            // The subject is read when initializes fires, not at construction time. Switch then
            // follows that subject, each click sends Close, and TakeUntil drops the subscription
            // once disposes emits.
            this.initializes
                .Select(this, (self, _) => self.DrawerCloseClicks)
                .Switch()
                .Do(FillsObserver.Create<Instructions<TArg>, MouseEventArgs>(this, (self, _) => self.Send(Command.Close), Hint.Of<MouseEventArgs>()))
                .TakeUntil(this.disposes)
                .Subscribe();
        }

        /// <summary>
        /// The number is zero-padded to two digits. For example, language "en" with n = 3 gives
        /// ".../instructions/en/03.png". Numbers of 100 or more would print three digits.
        /// </summary>
        private static string Src(string twoLetterIsoLang, int n) => $"_content/GarteNex.Mobile.App.Client/assets/media/instructions/{twoLetterIsoLang}/{n:00}.png";

        /// <summary>
        /// When CultureInfo is null, the images fall back to the "ka" folder.
        /// </summary>
        private string Src(int n) => Src(this.CultureInfo?.TwoLetterISOLanguageName ?? "ka", n);
        
        private void Next()
        {
            // The index wraps forward: with 9 images, 8 becomes (8 + 1) % 9 = 0.
            this.activeIndex = (this.activeIndex + 1) % imagesCount;
            MarkAsModified();
        }

        private void Prev()
        {
            // imagesCount is added before the modulo because C# % keeps the sign of the dividend.
            // From 0 this gives (-1 + 9) % 9 = 8 rather than -1.
            this.activeIndex = ((this.activeIndex - 1) + imagesCount) % imagesCount;
            MarkAsModified();
        }

        protected override async ValueTask<bool> SetParameter(ParameterValue parameterValue)
        {
            switch (parameterValue.Name)
            {
                // The parameter is matched by name and cast directly, so a value of any other type
                // throws InvalidCastException. It returns true instead of passing the parameter to
                // base.
                case nameof(DrawerCloseClicks):
                    DrawerCloseClicks = (Subject<MouseEventArgs>)parameterValue.Value;
                    return true;
                default:
                    return await base.SetParameter(parameterValue);
            }
        }

        protected override void OnInitialized()
        {
            // This single emission triggers the read of DrawerCloseClicks in the constructor's
            // pipeline. Completing the subject afterwards means it can never fire again.
            this.initializes.OnNext(null!);
            this.initializes.OnCompleted();
        }

        public void Dispose()
        {
            // disposes emits before either subject is disposed, so TakeUntil ends the pipeline
            // while both subjects are still usable.
            using (this.initializes)
            using (this.disposes)
            {
                this.disposes.OnNext(null!);
                this.disposes.OnCompleted();
            }
        }
    }
}
