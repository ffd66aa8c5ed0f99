/*
 * Adapts a profile form's view so that its WhenProfileNotFilled.View result becomes a nested
 * Result of an identified OkView or an ErrorView, and runs it inside the ViewModule composition.
 * DeferredProfileFormAsErrorAfterActionsPanel is an F# function of unit. When applied, it takes
 * the reader from its stored profile-form ViewInfo, wraps it with ProfileFormReaderAsErrorView,
 * and runs the wrapped reader against an environment it already holds. ActionsPanelThenProfileForm
 * and WriteActionsPanelThenProfileForm are F# function objects whose shown code only stores what
 * their constructors receive. The first takes a ViewEnvironment and also holds a Unit-yielding
 * reader; the second takes an optional Actions.View and holds an environment. All three use the
 * same generic parameters: d, e and f for the ViewError cases, a for the environment's app value,
 * and b and c for the output.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using GarteNex.Platform.Domain;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        internal sealed partial class DeferredProfileFormAsErrorAfterActionsPanel<d, e, f, a, b, c> : FSharpFunc<Unit, Writer<ViewOutput<EntityTarget, 
            b,
            AppViewOutputValue<Actions.View, 
            c>>, 
            FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, 
            OkView>, 
            ErrorView>, 
            ViewError<EntityStatusView<Unit>,
            EntityStatusView<string>,
            d, 
            e, 
            f>>>>
        {
            /// <summary>
            /// The unit argument is ignored, so the work happens only when an F# caller applies
            /// this function. The result is a Writer that pairs a ViewOutput with Ok of the nested
            /// OkView/ErrorView Result, or with Error of a ViewError raised by the inner reader.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, 
            b,
            AppViewOutputValue<Actions.View, 
            c>>, 
            FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, 
            OkView>, 
            ErrorView>, 
            ViewError<EntityStatusView<Unit>,
            EntityStatusView<string>,
            d, 
            e, 
            f>>> Invoke(Unit unit)
            {
                // Declared without a value and assigned only after the wrapped ViewInfo below is
                // built, so the reader that runs is the wrapped one.
                Reader<ViewEnvironment<State,
                Location,
                AuthenticatedIdentity,
                DateTimeOffset,
                AppViewEnvironmentValue<a>>, 
                Writer<ViewOutput<EntityTarget, 
                b,
                AppViewOutputValue<Actions.View, 
                c>>, 
                FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, 
                OkView>, 
                ErrorView>, 
                ViewError<EntityStatusView<Unit>,
                EntityStatusView<string>,
                d, 
                e, 
                f>>>> reader;
                // Has the same environment, output and error types as valueViewInfo. Only the
                // value type changes, from WhenProfileNotFilled.View to the nested Result of an
                // identified OkView or an ErrorView.
                ViewInfo<ViewEnvironment<State,
                Location,
                AuthenticatedIdentity,
                DateTimeOffset,
                AppViewEnvironmentValue<a>>, 
                ViewOutput<EntityTarget, 
                b,
                AppViewOutputValue<Actions.View, 
                c>>, 
                ViewError<EntityStatusView<Unit>,
                EntityStatusView<string>,
                d, 
                e, 
                f>,
                FSharpResult<Identified<AuthenticatedIdentity, 
                OkView>, 
                ErrorView>> resultViewInfo;
                ViewInfo.Builder builder = this.dcy;
                // A local copy of the stored profile-form ViewInfo; its reader produces the raw
                // WhenProfileNotFilled.View that still has to be converted.
                ViewInfo<ViewEnvironment<State,
                Location,
                AuthenticatedIdentity,
                DateTimeOffset,
                AppViewEnvironmentValue<a>>, 
                ViewOutput<EntityTarget, 
                b,
                AppViewOutputValue<Actions.View, 
                c>>, 
                ViewError<EntityStatusView<Unit>,
                EntityStatusView<string>,
                d, 
                e, 
                f>,
                WhenProfileNotFilled.View> viewInfo = this.valueViewInfo;
                // ViewInfo exposes its Reader through the ViewInfo property. Given the
                // environment, this reader yields a Writer holding the output and
                // Result<WhenProfileNotFilled.View, ViewError>; it is the input
                // ProfileFormReaderAsErrorView wraps.
                Reader<ViewEnvironment<State,
                Location,
                AuthenticatedIdentity,
                DateTimeOffset,
                AppViewEnvironmentValue<a>>, 
                Writer<ViewOutput<EntityTarget, 
                b,
                AppViewOutputValue<Actions.View, 
                c>>, 
                FSharpResult<WhenProfileNotFilled.View, 
                ViewError<EntityStatusView<Unit>,
                EntityStatusView<string>,
                d, 
                e, 
                f>>>> viewReader = viewInfo.ViewInfo;
                // Wraps the page's own reader in ProfileFormReaderAsErrorView so its WhenProfileNotFilled.View result
                // becomes the nested Result of an identified OkView or an ErrorView. The outer
                // ViewError channel keeps the same type parameters d, e and f, so errors from the
                // inner reader pass through unchanged in type.
                resultViewInfo = new ViewInfo<ViewEnvironment<State,
                Location,
                AuthenticatedIdentity,
                DateTimeOffset,
                AppViewEnvironmentValue<a>>, 
                ViewOutput<EntityTarget, 
                b,
                AppViewOutputValue<Actions.View, 
                c>>, 
                ViewError<EntityStatusView<Unit>,
                EntityStatusView<string>,
                d, 
                e, 
                f>,
                FSharpResult<Identified<AuthenticatedIdentity, 
                OkView>, 
                ErrorView>>(new Reader<ViewEnvironment<State,
                Location,
                AuthenticatedIdentity,
                DateTimeOffset,
                AppViewEnvironmentValue<a>>, 
                Writer<ViewOutput<EntityTarget, 
                b,
                AppViewOutputValue<Actions.View, 
                c>>, 
                FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, 
                OkView>, 
                ErrorView>, 
                ViewError<EntityStatusView<Unit>,
                EntityStatusView<string>,
                d, 
                e, 
                f>>>>(new ProfileFormReaderAsErrorView<d, e, f, a, b, c>(viewReader)));
                // Reads the reader back out of the new ViewInfo, so the function run next is the
                // converting wrapper and not viewReader directly.
                reader = resultViewInfo.ViewInfo;
                // Reader.Reader is the underlying F# function, and applying it to the stored
                // environment performs the whole read. The environment comes from a field, so
                // whoever builds this object fixes it, and every Invoke reruns the wrapped reader
                // against that same environment without caching.
                return reader.Reader.Invoke(this.environment);
            }
        }

        [global::System.Serializable]
        internal sealed partial class ActionsPanelThenProfileForm<d, e, f, a, b, c> : FSharpFunc<ViewEnvironment<State,
        Location,
        AuthenticatedIdentity,
        DateTimeOffset,
        AppViewEnvironmentValue<a>>, 
        Writer<ViewOutput<EntityTarget, 
        b,
        AppViewOutputValue<Actions.View, 
        c>>, 
        FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, 
        OkView>, 
        ErrorView>, 
        ViewError<EntityStatusView<Unit>,
        EntityStatusView<string>,
        d, 
        e, 
        f>>>>
        {
            /// <summary>
            /// Builds the function object that maps a ViewEnvironment to the same Writer type
            /// DeferredProfileFormAsErrorAfterActionsPanel returns. The stored reader shares its
            /// environment and output types with valueViewInfo but yields Unit on success, so it
            /// contributes only written output or a ViewError.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ActionsPanelThenProfileForm(ViewInfo<ViewEnvironment<State,
            Location,
            AuthenticatedIdentity,
            DateTimeOffset,
            AppViewEnvironmentValue<a>>, 
            ViewOutput<EntityTarget, 
            b,
            AppViewOutputValue<Actions.View, 
            c>>, 
            ViewError<EntityStatusView<Unit>,
            EntityStatusView<string>,
            d, 
            e, 
            f>,
            WhenProfileNotFilled.View> valueViewInfo,
            ViewInfo.Builder builder,
            Reader<ViewEnvironment<State,
            Location,
            AuthenticatedIdentity,
            DateTimeOffset,
            AppViewEnvironmentValue<a>>, 
            Writer<ViewOutput<EntityTarget, 
            b,
            AppViewOutputValue<Actions.View, 
            c>>, 
            FSharpResult<Unit, 
            ViewError<EntityStatusView<Unit>,
            EntityStatusView<string>,
            d, 
            e, 
            f>>>> reader)
            {
                // The three arguments are stored exactly as passed, with no null checks, so a null
                // here stays null in the public field.
                this.valueViewInfo = valueViewInfo;
                this.builder = builder;
                this.reader = reader;
            }

            /// <summary>
            /// The profile form's ViewInfo, whose reader yields WhenProfileNotFilled.View. It has
            /// the same type as valueViewInfo in WriteActionsPanelThenProfileForm and as the
            /// ViewInfo read in DeferredProfileFormAsErrorAfterActionsPanel.Invoke.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public ViewInfo<ViewEnvironment<State,
            Location,
            AuthenticatedIdentity,
            DateTimeOffset,
            AppViewEnvironmentValue<a>>, 
            ViewOutput<EntityTarget, 
            b,
            AppViewOutputValue<Actions.View, 
            c>>, 
            ViewError<EntityStatusView<Unit>,
            EntityStatusView<string>,
            d, 
            e, 
            f>,
            WhenProfileNotFilled.View> valueViewInfo;
            /// <summary>
            /// A ViewInfo.Builder passed in by the constructor and kept alongside the two readers.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public ViewInfo.Builder builder;
            /// <summary>
            /// A reader over the same environment and output types as the profile form. Its Ok case
            /// carries Unit, so on success it contributes only what it writes to the output, and on
            /// failure it gives a ViewError with the same d, e and f parameters.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public Reader<ViewEnvironment<State,
            Location,
            AuthenticatedIdentity,
            DateTimeOffset,
            AppViewEnvironmentValue<a>>, 
            Writer<ViewOutput<EntityTarget, 
            b,
            AppViewOutputValue<Actions.View, 
            c>>, 
            FSharpResult<Unit, 
            ViewError<EntityStatusView<Unit>,
            EntityStatusView<string>,
            d, 
            e, 
            f>>>> reader;
        }

        [global::System.Serializable]
        internal sealed partial class WriteActionsPanelThenProfileForm<d, e, f, a, b, c> : FSharpFunc<FSharpValueOption<Actions.View>, Writer<ViewOutput<EntityTarget, 
        b,
        AppViewOutputValue<Actions.View, 
        c>>, 
        FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, 
        OkView>, 
        ErrorView>, 
        ViewError<EntityStatusView<Unit>,
        EntityStatusView<string>,
        d, 
        e, 
        f>>>>
        {
            /// <summary>
            /// Builds the function object whose argument is an
            /// FSharpValueOption&lt;Actions.View&gt;. That is a struct option, so its absent case
            /// is ValueNone rather than null. Unlike ActionsPanelThenProfileForm, it holds a
            /// concrete environment instead of receiving one as its argument, and it returns the
            /// same Writer type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal WriteActionsPanelThenProfileForm(ViewInfo<ViewEnvironment<State,
            Location,
            AuthenticatedIdentity,
            DateTimeOffset,
            AppViewEnvironmentValue<a>>, 
            ViewOutput<EntityTarget, 
            b,
            AppViewOutputValue<Actions.View, 
            c>>, 
            ViewError<EntityStatusView<Unit>,
            EntityStatusView<string>,
            d, 
            e, 
            f>,
            WhenProfileNotFilled.View> valueViewInfo,
            ViewInfo.Builder builder,
            ViewEnvironment<State,
            Location,
            AuthenticatedIdentity,
            DateTimeOffset,
            AppViewEnvironmentValue<a>> environment)
            {
                // Arguments are stored as passed, without checks. The builder goes into the field
                // named dda.
                this.valueViewInfo = valueViewInfo;
                this.dda = builder;
                this.environment = environment;
            }

            /// <summary>
            /// The profile-form ViewInfo, of the same type as the one
            /// DeferredProfileFormAsErrorAfterActionsPanel wraps with ProfileFormReaderAsErrorView.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public ViewInfo<ViewEnvironment<State,
            Location,
            AuthenticatedIdentity,
            DateTimeOffset,
            AppViewEnvironmentValue<a>>, 
            ViewOutput<EntityTarget, 
            b,
            AppViewOutputValue<Actions.View, 
            c>>, 
            ViewError<EntityStatusView<Unit>,
            EntityStatusView<string>,
            d, 
            e, 
            f>,
            WhenProfileNotFilled.View> valueViewInfo;
            /// <summary>
            /// Holds the ViewInfo.Builder received by the constructor under this name.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public ViewInfo.Builder dda;
            /// <summary>
            /// An environment fixed at construction. It has the same ViewEnvironment type that
            /// DeferredProfileFormAsErrorAfterActionsPanel.Invoke passes to the wrapped reader.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public ViewEnvironment<State,
            Location,
            AuthenticatedIdentity,
            DateTimeOffset,
            AppViewEnvironmentValue<a>> environment;
        }
    }
}
