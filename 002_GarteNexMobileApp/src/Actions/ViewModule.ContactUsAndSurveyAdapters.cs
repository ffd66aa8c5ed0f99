/*
 * Lifts the page views of the Instructions, ContactUs and Survey actions into the shared View
 * union. The mapper classes do the lifting: each one runs a wrapped reader on a view environment
 * whose location is Unit. It then turns an Ok page view into the matching View case through a
 * singleton case function, and it passes the writer output and any error along untouched. The
 * environment adapters take an environment whose location is an ActionsLocation and rebuild it
 * with a Unit location, copying State, Identity, Now and Value, before calling a wrapped reader
 * that already yields a View. Because the types line up, an adapter's reader can wrap a mapper, so
 * a page built for a Unit location can serve an ActionsLocation caller.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Actions
{
    public static partial class ViewModule
    {
        internal sealed partial class InstructionsViewMapping<a, b, c, d, e, f, g> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
        {
            /// <summary>
            /// Runs ma with the unit-location environment and maps an Ok result through InstructionsToView.
            /// The error value and the accumulated output are handed on as they came.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
            {
                // The environment goes to ma without change, so ma sees the same Unit location,
                // State, Identity, Now and Value that this function received.
                GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<GarteNex.Mobile.App.Actions.Instructions.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> value = this.ma.Reader.Invoke(environment);
                // A new Writer is needed because the result type changes from Instructions.View to
                // View. For example, a value of Ok v with output o becomes Ok (InstructionsToView
                // applied to v) with the same o object as its output.
                return new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>(ResultModule.Map<GarteNex.Mobile.App.Actions.Instructions.View, View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>(ViewModule.InstructionsToView.Instance, value.Value), value.Output);
            }
        }
        /// <summary>
        /// Hides the location from a wrapped reader: callers supply an environment located at an
        /// ActionsLocation, and the reader only ever sees a Unit location.
        /// </summary>
        [Serializable]
        internal sealed class InstructionsEnvironmentAdapter<a, b, c, d, e, f, g> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.ActionsLocation, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
        {
            /// <summary>
            /// The wrapped reader already returns the outer View, so this adapter changes only the
            /// environment and never the result. The field is public and not readonly, but the
            /// shown code assigns it only in the constructor.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> reader;
            /// <summary>
            /// The reader is stored as given; nothing is checked here, so a null reader fails only
            /// later, when Invoke reads its Reader property.
            /// </summary>
            [DebuggerNonUserCode]
            internal InstructionsEnvironmentAdapter(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> reader)
            {
                this.reader = reader;
            }
            /// <summary>
            /// The incoming ActionsLocation is read nowhere in this method, so two environments
            /// that differ only in location give the wrapped reader identical input.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.ActionsLocation, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
            {
                // F# represents the unit value as null, so null is the Unit location here. The
                // other four fields are copied one for one, in constructor order: State, location,
                // Identity, Now, Value. If ViewEnvironment gains a field, this call must be
                // updated or the new field will not reach the reader.
                return this.reader.Reader.Invoke(new GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>(environment.State, null, environment.Identity, environment.Now, environment.Value));
            }
        }
        /// <summary>
        /// Wraps a ContactUs page view in the ContactUs case of the outer View. Since it keeps no
        /// state, the single shared Instance serves every call.
        /// </summary>
        [Serializable]
        internal sealed class ContactUsViewCase : FSharpFunc<GarteNex.Mobile.App.Actions.ContactUs.View, View>
        {
            /// <summary>
            /// The constructor does nothing. DebuggerNonUserCode makes the debugger step over it.
            /// </summary>
            [DebuggerNonUserCode]
            internal ContactUsViewCase()
            {
            }
            /// <summary>
            /// Item is wrapped as it is, with no check, so a null Item becomes a ContactUs case
            /// holding null.
            /// </summary>
            public override View Invoke(GarteNex.Mobile.App.Actions.ContactUs.View Item)
            {
                return View.NewContactUs(Item);
            }
            /// <summary>
            /// ContactUsViewMapper passes this one object to ResultModule.Map, so mapping an Ok
            /// result allocates no new case function.
            /// </summary>
            internal static readonly ViewModule.ContactUsViewCase Instance = new ViewModule.ContactUsViewCase();
        }
        /// <summary>
        /// Same pattern as InstructionsViewMapping, but for the ContactUs page: it runs ma and
        /// turns an Ok ContactUs.View into View.ContactUs. The type parameters a to g are only
        /// carried into the environment, output and error types; nothing here inspects them.
        /// </summary>
        [Serializable]
        internal sealed class ContactUsViewMapper<a, b, c, d, e, f, g> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
        {
            /// <summary>
            /// The ContactUs page computation. Its result is an Ok ContactUs.View or a ViewError,
            /// alongside a ViewOutput that Invoke hands on without change.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<GarteNex.Mobile.App.Actions.ContactUs.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> ma;
            /// <summary>
            /// Takes ma as given. Running it is deferred until Invoke, so building the mapper reads
            /// no state.
            /// </summary>
            [DebuggerNonUserCode]
            internal ContactUsViewMapper(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<GarteNex.Mobile.App.Actions.ContactUs.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> ma)
            {
                this.ma = ma;
            }
            /// <summary>
            /// Needs a Unit-location environment. To serve an ActionsLocation caller, the mapper
            /// has to sit under ContactUsEnvironmentAdapter, whose reader has exactly this
            /// function's shape.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
            {
                // All of ma's work happens here. Whatever ma throws is not caught and reaches the
                // caller.
                GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<GarteNex.Mobile.App.Actions.ContactUs.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> value = this.ma.Reader.Invoke(environment);
                // Only the Ok branch goes through ContactUsViewCase. For example, Error err with
                // output o comes back as Error err with output o, and its type changes only from
                // ContactUs.View to View on the success side.
                return new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>(ResultModule.Map<GarteNex.Mobile.App.Actions.ContactUs.View, View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>(ViewModule.ContactUsViewCase.Instance, value.Value), value.Output);
            }
        }
        /// <summary>
        /// Gives the ContactUs page the same location stripping as the Instructions adapter, so
        /// both pages receive a Unit location whatever ActionsLocation the caller holds.
        /// </summary>
        [Serializable]
        internal sealed class ContactUsEnvironmentAdapter<a, b, c, d, e, f, g> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.ActionsLocation, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
        {
            /// <summary>
            /// This reader must already produce the outer View. A reader that yields ContactUs.View
            /// has to be wrapped in ContactUsViewMapper before it fits this field.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> reader;
            /// <summary>
            /// Stores the reader for later; the constructor does no other work.
            /// </summary>
            [DebuggerNonUserCode]
            internal ContactUsEnvironmentAdapter(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> reader)
            {
                this.reader = reader;
            }
            /// <summary>
            /// The location type is the only difference between this function's input and what the
            /// stored reader accepts.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.ActionsLocation, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
            {
                // A fresh environment is built on every call. State, Identity, Now and Value are
                // passed by reference, and null is the Unit location, so the reader cannot see
                // which ActionsLocation started the call.
                return this.reader.Reader.Invoke(new GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>(environment.State, null, environment.Identity, environment.Now, environment.Value));
            }
        }
        /// <summary>
        /// Wraps a Survey page view in the Survey case of the outer View. Like ContactUsViewCase,
        /// it keeps no state, and one shared Instance is used.
        /// </summary>
        [Serializable]
        internal sealed class SurveyViewCase : FSharpFunc<GarteNex.Mobile.App.Actions.Survey.View, View>
        {
            /// <summary>
            /// The constructor is empty, and the static Instance is the only instance this code
            /// creates.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyViewCase()
            {
            }
            /// <summary>
            /// The survey view is not validated or copied, and null is wrapped like any other
            /// value.
            /// </summary>
            public override View Invoke(GarteNex.Mobile.App.Actions.Survey.View Item)
            {
                return View.NewSurvey(Item);
            }
            /// <summary>
            /// Shared by SurveyViewMapper, which passes it to ResultModule.Map on every call
            /// instead of creating a new case function.
            /// </summary>
            internal static readonly ViewModule.SurveyViewCase Instance = new ViewModule.SurveyViewCase();
        }
        /// <summary>
        /// The Survey counterpart of ContactUsViewMapper: it takes a Unit-location environment and
        /// returns the outer View, leaving errors and output untouched.
        /// </summary>
        [Serializable]
        internal sealed class SurveyViewMapper<a, b, c, d, e, f, g> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
        {
            /// <summary>
            /// Produces the raw Survey.View result. Only the Ok side is changed by Invoke, and the
            /// ViewError side keeps its five type arguments.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<GarteNex.Mobile.App.Actions.Survey.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> ma;
            /// <summary>
            /// The computation is kept unevaluated until Invoke is called.
            /// </summary>
            [DebuggerNonUserCode]
            internal SurveyViewMapper(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<GarteNex.Mobile.App.Actions.Survey.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> ma)
            {
                this.ma = ma;
            }
            /// <summary>
            /// Each call runs ma anew, so repeated calls with the same environment repeat ma's
            /// work, and nothing is cached between calls.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
            {
                // The whole result from ma is held here so that its Value and Output can be split:
                // only the Value goes through the mapping.
                GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<GarteNex.Mobile.App.Actions.Survey.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> value = this.ma.Reader.Invoke(environment);
                // Applies SurveyViewCase through ResultModule.Map. For example, Ok s with output o
                // becomes Ok (View.Survey s) with the same o, while Error err stays Error err with
                // o.
                return new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<c, d>>, FSharpResult<View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>(ResultModule.Map<GarteNex.Mobile.App.Actions.Survey.View, View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>(ViewModule.SurveyViewCase.Instance, value.Value), value.Output);
            }
        }
    }
}
