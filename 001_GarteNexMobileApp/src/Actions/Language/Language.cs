/*
 * Lists every language in ViewModule.languages as a clickable flag with its native name, and marks
 * the one equal to the current View.Language. Clicking an entry sends ChangeLanguage for that
 * language. As in the instructions carousel, a pipeline built in the constructor sends Close
 * whenever the cascaded drawer-close subject fires. That pipeline starts in OnInitialized and
 * stops in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Client.Resources;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Mvu;
using System.Reactive.Subjects;
using System.Reactive.Linq;
using Microsoft.AspNetCore.Components;
using Fills;

#nullable enable

namespace GarteNex.Mobile.App.Actions.Language
{
    public class Language<TArg> : PureComponentBase<TArg, View, Command>, IDisposable
    {
        private readonly ReplaySubject<Unit> initializes = new (1);
        private readonly ReplaySubject<Unit> disposes = new (1);

        [CascadingParameter(Name = "DrawerCloseClicks")]
        public Subject<MouseEventArgs>? DrawerCloseClicks { get; set; } = null;

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "ul");
            __builder.AddAttribute(1, "b-lemvigvlht");
            foreach (var language in ViewModule.languages)
            {
                // Each language maps to a flag-file prefix, a short label for alt text and its own
                // native name. The final { } pattern catches any other non-null language and shows
                // it as Russian.
                var (preffix, abbreviation, localized) = language switch
                {
                    { IsGeorgian: true } => ("ge", "GE", "ქართული"),
                    { IsEnglish: true } => ("uk", "EN", "English"),
                    { IsArmenian: true } => ("ar", "AR", "հայերեն"),
                    { IsAzerbaijani: true } => ("az", "AZ", "Azərbaycan"),
                    { } => ("ru", "RU", "Русский")
                };
                var imageUrl = $"/_content/GarteNex.Mobile.App.Client/assets/media/icons/flags-round/{preffix}.png";

                // View.Language is an optional value. When it is ValueNone, no entry gets the
                // "selected" class.
                var selectedClass = EqualityComparer<FSharpValueOption<Shared.Language>>.Default.Equals(View.Language, FSharpValueOption<Shared.Language>.NewValueSome(language)) ? "selected" : string.Empty;
                __builder.OpenElement(2, "li");
                // The foreach variable is a fresh variable on each iteration, so each item's
                // handler sends its own language and not the last one in the list.
                __builder.AddAttribute(3, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, _ => Send(Command.NewChangeLanguage(language))));
                __builder.AddAttribute(4, "class", selectedClass);
                // The li carries the accessible name and the button role. The image and span are
                // aria-hidden, so a screen reader announces each language once.
                __builder.AddAttribute(5, "aria-label", localized);
                __builder.AddAttribute(6, "role", "button");
                __builder.AddAttribute(7, "b-lemvigvlht");
                __builder.OpenElement(8, "img");
                __builder.AddAttribute(9, "aria-hidden", "true");
                __builder.AddAttribute(10, "src", imageUrl);
                __builder.AddAttribute(11, "height", "40px");
                __builder.AddAttribute(12, "alt", abbreviation);
                __builder.AddAttribute(13, "b-lemvigvlht");
                __builder.CloseElement();
                __builder.AddContent(14, " ");
                __builder.OpenElement(15, "span");
                __builder.AddAttribute(16, "aria-hidden", "true");
                __builder.AddAttribute(17, "b-lemvigvlht");
                __builder.AddContent(18, localized);
                __builder.CloseElement();
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }

        public Language() : base()
        {
            // Once initialization signals, the pipeline reads the cascaded subject, sends Close on
            // each click and ends when disposes emits.
            this.initializes
                .Select(this, (self, _) => self.DrawerCloseClicks)
                .Switch()
                .Do(FillsObserver.Create<Language<TArg>, MouseEventArgs>(this, (self, _) => self.Send(Command.Close), Hint.Of<MouseEventArgs>()))
                .TakeUntil(this.disposes)
                .Subscribe();
        }

        protected override async ValueTask<bool> SetParameter(ParameterValue parameterValue)
        {
            switch (parameterValue.Name)
            {
                case nameof(DrawerCloseClicks):
                    // The parameter is matched by name and cast directly, so a value of another
                    // type throws InvalidCastException. Returning true keeps it away from base.
                    DrawerCloseClicks = (Subject<MouseEventArgs>)parameterValue.Value;
                    return true;
                default:
                    return await base.SetParameter(parameterValue);
            }
        }

        protected override void OnInitialized()
        {
            this.initializes.OnNext(null!);
            this.initializes.OnCompleted();
        }

        public void Dispose()
        {
            // This emission ends the constructor's subscription through TakeUntil. The subjects
            // themselves are not disposed here.
            this.disposes.OnNext(null!);
            this.disposes.OnCompleted();
        }
    }
}
