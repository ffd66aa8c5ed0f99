/*
 * Turns an optional redirect view into a main-page view step, written as curried function objects
 * over Reader and Writer types. RedirectViewStep takes the optional view and yields Ok with unit
 * in both cases. When a view is present, the output it emits has the redirect as its only
 * non-empty part; otherwise the output is empty. RedirectViewBind holds a reader whose successful
 * result is that same optional view type. MainPageStep holds the environment for a step over the
 * main page state.
 */
namespace GarteNex.Mobile.App.Pages.Main;

using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

public static partial class ViewModule
{
    internal sealed partial class RedirectViewStep<a, b, c, d, e, f, g, h> : FSharpFunc<FSharpValueOption<View>, Writer<ViewOutput<e, f, AppViewOutputValue<View, g>>, FSharpResult<Unit, h>>>
    {
        /// <summary>
        /// Both branches wrap a reader in a ViewInfo and then run it at once against the
        /// environment, so they differ only in the output the writer carries.
        /// </summary>
        public override Writer<ViewOutput<e, f, AppViewOutputValue<View, g>>, FSharpResult<Unit, h>> Invoke(FSharpValueOption<View> redirect)
        {
            ViewInfo<ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<View, g>>, h, Unit> structuredViewInfo;
            // Tag 0 is ValueNone. With no redirect, the writer pairs an Ok unit result with the
            // monoid's empty output, so combining it with other outputs adds nothing.
            if (redirect.Tag == 0)
            {
                Writer<ViewOutput<e, f, AppViewOutputValue<View, g>>, FSharpResult<Unit, h>> empty = new Writer<ViewOutput<e, f, AppViewOutputValue<View, g>>, FSharpResult<Unit, h>>(FSharpResult<Unit, h>.NewOk(null), Monoid.Empty<ViewOutput<e, f, AppViewOutputValue<View, g>>>());
                structuredViewInfo = new ViewInfo<ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<View, g>>, h, Unit>(new Reader<ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<View, g>>, FSharpResult<Unit, h>>>(new EmptyOutputReader<a, b, c, d, e, f, g, h>(empty)));
            }
            else
            {
                View _v = redirect.Item;
                var r = AppViewOutputValue.empty<View, g>();
                // Copies each field of the empty app output and replaces only the fourth with the
                // redirect view, wrapped as a present option. Pending state, navigation, header,
                // token update, unread count and toasts keep their empty values.
                AppViewOutputValue<View, g> r2 = new AppViewOutputValue<View, g>(r.IsPending, r.NavigationItem, r.HeaderOutput, MVOption<View>.NewMVOption(FSharpValueOption<View>.NewValueSome(_v)), r.NotificationTokenUpdate, r.UnreadOnlineMessages, r.Toasts);
                ViewOutput<e, f, AppViewOutputValue<View, g>> o = Monoid.Empty<ViewOutput<e, f, AppViewOutputValue<View, g>>>();
                // Keeps expiration, entity targets, connectivity issues and redirect location from
                // the empty output and swaps in only the app value built above. The redirect
                // therefore travels in the app value, not in RedirectLocation.
                ViewOutput<e, f, AppViewOutputValue<View, g>> output = new ViewOutput<e, f, AppViewOutputValue<View, g>>(o.Expiration, o.EntityTargets, o.ConnectivityIssues, o.RedirectLocation, r2);
                Writer<ViewOutput<e, f, AppViewOutputValue<View, g>>, Unit> w = new Writer<ViewOutput<e, f, AppViewOutputValue<View, g>>, Unit>(null, output);
                // Lifts the unit-valued writer into one whose value is Ok unit with its output
                // unchanged, so this branch has the same type as the empty branch.
                Writer<ViewOutput<e, f, AppViewOutputValue<View, g>>, FSharpResult<Unit, h>> r3 = new Writer<ViewOutput<e, f, AppViewOutputValue<View, g>>, FSharpResult<Unit, h>>(FSharpResult<Unit, h>.NewOk(w.Value), w.Output);
                structuredViewInfo = new ViewInfo<ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>>, ViewOutput<e, f, AppViewOutputValue<View, g>>, h, Unit>(new Reader<ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<View, g>>, FSharpResult<Unit, h>>>(new RedirectOutputReader<a, b, c, d, e, f, g, h>(r3)));
            }

            return structuredViewInfo.ViewInfo.Reader.Invoke(environment);
        }
    }

    [Serializable]
    internal sealed partial class RedirectViewBind<a, b, c, d, e, f, g, h> : FSharpFunc<ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<View, g>>, FSharpResult<Unit, h>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo.Builder builder;
        /// <summary>
        /// Reader that yields either an optional redirect view or an error of type h. Its success
        /// type is the option that RedirectViewStep takes as input.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<View, g>>, FSharpResult<FSharpValueOption<View>, h>>> reader;

        [DebuggerNonUserCode]
        internal RedirectViewBind(ViewInfo.Builder builder, Reader<ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>>, Writer<ViewOutput<e, f, AppViewOutputValue<View, g>>, FSharpResult<FSharpValueOption<View>, h>>> reader)
        {
            this.builder = builder;
            this.reader = reader;
        }
    }

    [Serializable]
    internal sealed partial class MainPageStep<a, b, c, d, e, f, g, h> : FSharpFunc<GarteNex.Mobile.App.Shared.MainPage.State, Writer<ViewOutput<e, f, AppViewOutputValue<View, g>>, FSharpResult<Unit, h>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewInfo.Builder builder;
        /// <summary>
        /// Environment captured for a step that maps the main page state to a writer with a unit
        /// result.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>> environment;

        [DebuggerNonUserCode]
        internal MainPageStep(ViewInfo.Builder builder, ViewEnvironment<State, a, b, c, AppViewEnvironmentValue<d>> environment)
        {
            this.builder = builder;
            this.environment = environment;
        }
    }
}
