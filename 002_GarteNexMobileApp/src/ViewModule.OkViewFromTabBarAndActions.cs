/*
 * Builds the app's OK screen as a Reader over the view environment that yields a Writer of
 * ViewOutput and a nested Result. The tab bar and the optional actions panel must already be known
 * before this code runs. OkViewFromTabBarAndActionsPair turns the actions into a reader that only
 * writes output, then passes it with the identity, body and tab bar to OkViewAfterActionsPanel. It
 * runs that reader at once against an environment it already holds. OkViewAfterTabBarAndActions
 * and RenderOkViewFromBodyAndOutput are function objects whose fields keep the identity, a
 * builder, the body and either a reader or an environment for their own steps.
 */
using System;
namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class OkViewFromTabBarAndActionsPair<a,b,e,f,g,c,d,h> : Microsoft.FSharp.Core.FSharpFunc<System.ValueTuple<GarteNex.Mobile.App.TabBar.View,Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Actions.View>>,GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,c,GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,d>>,Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<a,OkView>,h>,GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,GarteNex.Platform.Mvu.EntityStatusView<string>,e,f,g>>>>
    {
        /// <summary>
        /// Runs once the tab bar and the optional actions are known. The actions affect only the
        /// written screen output. The returned value comes from running the reader built over OkViewAfterActionsPanel
        /// with identity, body, tabBar and the actions reader. A ViewError ends up in the outer
        /// Error, and h in the inner one.
        /// </summary>
        public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,c,GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,d>>,Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<a,OkView>,h>,GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,GarteNex.Platform.Mvu.EntityStatusView<string>,e,f,g>>> Invoke(System.ValueTuple<GarteNex.Mobile.App.TabBar.View,Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Actions.View>> i)
        {
            // Item1, the tab bar, is used on every path. Only Item2 can be absent, and it decides
            // which actions reader gets built below.
            var tabBar = i.Item1;
            var actions = i.Item2;

            // Declared without a value because each branch of the if assigns it, so C# definite
            // assignment holds. Its value type is Unit, so the reader inside it can only write
            // output and report Ok or Error. It has no value of its own to hand on.
            GarteNex.Platform.Mvu.ViewInfo<
                GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,
                    GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity,
                    System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>,
                GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, c,
                    GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, d>>,
                GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                    GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>,
                Microsoft.FSharp.Core.Unit> actionsInfo;

            // The two branches build readers of the same type. With actions, the output carries
            // them; without actions, the output stays the monoid empty value.
            if (actions.IsSome)
            {
                // Starts from the empty AppViewOutputValue and copies ctz, cua, cub, cud, cue and
                // cuf unchanged. Only the fourth argument carries something new, so the actions
                // are the one thing this output contributes.
                var emptyValue =
                    GarteNex.Mobile.App.Shared.AppViewOutputValue.empty<GarteNex.Mobile.App.Actions.View, d>();
                // The fourth argument wraps actions.Item in ValueSome and then in MVOption. For
                // actions = ValueSome x, the result equals the empty value except that its fourth
                // slot holds MVOption(ValueSome x).
                var value =
                    new GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, d>(
                        emptyValue.ctz,
                        emptyValue.cua,
                        emptyValue.cub,
                        GarteNex.Platform.Domain.MVOption<GarteNex.Mobile.App.Actions.View>
                            .NewMVOption(
                                Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Actions.View>
                                    .NewValueSome(actions.Item)),
                        emptyValue.cud,
                        emptyValue.cue,
                        emptyValue.cuf);

                // The empty ViewOutput supplies Expiration, EntityTargets, ConnectivityIssues and
                // RedirectLocation. These fields stay at their monoid identity, so combining this
                // output with another leaves that other output's fields as they were. Only the
                // value slot changes.
                var emptyOutput =
                    GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<
                        GarteNex.Mobile.App.Shared.EntityTarget, c,
                        GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, d>>>();
                // Copies the four empty fields in constructor order and puts the actions-bearing
                // value last. Swapping the order would place empty data in the wrong fields.
                var output =
                    new GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, c,
                        GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, d>>(
                        emptyOutput.Expiration,
                        emptyOutput.EntityTargets,
                        emptyOutput.ConnectivityIssues,
                        emptyOutput.RedirectLocation,
                        value);

                // The null value stands for Unit, whose single value is represented by null in
                // .NET. This writer carries only output and no meaningful result.
                var unitWriter =
                    new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<
                            GarteNex.Mobile.App.Shared.EntityTarget, c,
                            GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, d>>,
                        Microsoft.FSharp.Core.Unit>(null, output);
                // Puts the unit writer's value inside Ok and keeps its output. This gives it the
                // Result<Unit, ViewError> type the panel reader needs. This branch never produces
                // Error, so a ViewError can only come from other readers.
                var writer =
                    new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<
                            GarteNex.Mobile.App.Shared.EntityTarget, c,
                            GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, d>>,
                        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit,
                            GarteNex.Platform.Mvu.ViewError<
                                GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                                GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>(
                        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit,
                            GarteNex.Platform.Mvu.ViewError<
                                GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                                GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>.NewOk(unitWriter.Value),
                        unitWriter.Output);

                // Only stores a Reader whose function object is OkViewWrittenActionsPanel, built
                // over writer. Nothing is evaluated here, and the environment is supplied later by
                // whoever runs the reader.
                actionsInfo =
                    new GarteNex.Platform.Mvu.ViewInfo<
                        GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,
                            GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity,
                            System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>,
                        GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, c,
                            GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, d>>,
                        GarteNex.Platform.Mvu.ViewError<
                            GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                            GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>,
                        Microsoft.FSharp.Core.Unit>(
                        new GarteNex.Platform.Domain.Reader<
                            GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,
                                GarteNex.Mobile.App.Shared.Location,
                                GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset,
                                GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>,
                            GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<
                                    GarteNex.Mobile.App.Shared.EntityTarget, c,
                                    GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, d>>,
                                Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit,
                                    GarteNex.Platform.Mvu.ViewError<
                                        GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                                        GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>(
                            new ViewModule.OkViewWrittenActionsPanel<b, e, f, g, c, d>(writer)));
            }
            else
            {
                // Without actions, the writer is Ok(null), meaning Ok of Unit, with the monoid
                // empty ViewOutput. It therefore adds no actions and no other output fields when
                // combined.
                var writer =
                    new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<
                            GarteNex.Mobile.App.Shared.EntityTarget, c,
                            GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, d>>,
                        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit,
                            GarteNex.Platform.Mvu.ViewError<
                                GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                                GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>(
                        Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit,
                            GarteNex.Platform.Mvu.ViewError<
                                GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                                GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>.NewOk(null),
                        GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<
                            GarteNex.Mobile.App.Shared.EntityTarget, c,
                            GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, d>>>());

                // Has the same shape as the other branch but uses OkViewNoActionsPanel. Both
                // branches give actionsReader one type, so OkViewAfterActionsPanel does not need
                // to know whether actions existed.
                actionsInfo =
                    new GarteNex.Platform.Mvu.ViewInfo<
                        GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,
                            GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity,
                            System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>,
                        GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, c,
                            GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, d>>,
                        GarteNex.Platform.Mvu.ViewError<
                            GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                            GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>,
                        Microsoft.FSharp.Core.Unit>(
                        new GarteNex.Platform.Domain.Reader<
                            GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,
                                GarteNex.Mobile.App.Shared.Location,
                                GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset,
                                GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>,
                            GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<
                                    GarteNex.Mobile.App.Shared.EntityTarget, c,
                                    GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, d>>,
                                Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit,
                                    GarteNex.Platform.Mvu.ViewError<
                                        GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                                        GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>(
                            new ViewModule.OkViewNoActionsPanel<b, e, f, g, c, d>(writer)));
            }

            // Only the reader is taken from actionsInfo. It is not run here; it goes to OkViewAfterActionsPanel as an
            // unevaluated reader.
            var actionsReader = actionsInfo.ViewInfo;

            // Bundles identity, body, tabBar and the still-unrun actionsReader into
            // OkViewAfterActionsPanel. Its reader type yields the same Writer with nested Result
            // that Invoke returns, so no conversion is needed afterwards.
            var viewInfo =
                new GarteNex.Platform.Mvu.ViewInfo<
                    GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,
                        GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity,
                        System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>,
                    GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, c,
                        GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, d>>,
                    GarteNex.Platform.Mvu.ViewError<
                        GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                        GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>,
                    Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<a, OkView>, h>>(
                    new GarteNex.Platform.Domain.Reader<
                        GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,
                            GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AuthenticatedIdentity,
                            System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>,
                        GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<
                                GarteNex.Mobile.App.Shared.EntityTarget, c,
                                GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, d>>,
                            Microsoft.FSharp.Core.FSharpResult<
                                Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<a, OkView>, h>,
                                GarteNex.Platform.Mvu.ViewError<
                                    GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                                    GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>(
                        new ViewModule.OkViewAfterActionsPanel<a, b, e, f, g, c, d, h>(identity, body, tabBar, actionsReader)));

            // Unwraps the ViewInfo to reach the Reader it holds. ViewInfo adds no behaviour of its
            // own at this point.
            var reader = viewInfo.ViewInfo;

            // The environment comes from this instance rather than from the argument, because
            // Invoke receives only the tab bar pair. This call is the only place in the method
            // where a reader actually runs. Running it here returns the final Writer directly and
            // does not wrap it in another reader.
            return reader.Reader.Invoke(environment);
        }
    }

    [Serializable]
    internal sealed partial class OkViewAfterTabBarAndActions<a, b, e, f, g, c, d, h> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.AuthenticatedIdentity,System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>,GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,c,GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,d>>,Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<a,OkView>,h>,GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,GarteNex.Platform.Mvu.EntityStatusView<string>,e,f,g>>>>
    {
        /// <summary>
        /// Holds a value of generic type a until the pair step. OkViewFromTabBarAndActionsPair
        /// passes an identity of the same type to OkViewAfterActionsPanel, and type a appears in
        /// the final result only inside Identified&lt;a, OkView&gt;.
        /// </summary>
        public a identity;

        /// <summary>
        /// The attribute only hides this field from debugger variable views and has no effect at
        /// run time. It is set from the constructor parameter named i.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Mvu.ViewInfo.Builder builder;

        /// <summary>
        /// Holds the body view ready for the later step. The pair step passes a body alongside the
        /// tab bar when it builds OkViewAfterActionsPanel.
        /// </summary>
        public GarteNex.Mobile.App.Body.View body;

        /// <summary>
        /// Its Ok value is a (TabBar.View, ValueOption&lt;Actions.View&gt;) pair, which is exactly
        /// the input type of OkViewFromTabBarAndActionsPair.Invoke. Its Error carries a ViewError
        /// with the same e, f and g parameters as the final outer Error, so errors pass on without
        /// conversion.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.AuthenticatedIdentity,System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>,GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,c,GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,d>>,Microsoft.FSharp.Core.FSharpResult<System.ValueTuple<GarteNex.Mobile.App.TabBar.View,Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Actions.View>>,GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,GarteNex.Platform.Mvu.EntityStatusView<string>,e,f,g>>>> reader;

        /// <summary>
        /// The attribute makes the debugger step over this constructor. The builder arrives as
        /// parameter i but is stored under the name builder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal OkViewAfterTabBarAndActions(a identity, GarteNex.Platform.Mvu.ViewInfo.Builder i, GarteNex.Mobile.App.Body.View body, GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.AuthenticatedIdentity,System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>,GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,c,GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,d>>,Microsoft.FSharp.Core.FSharpResult<System.ValueTuple<GarteNex.Mobile.App.TabBar.View,Microsoft.FSharp.Core.FSharpValueOption<GarteNex.Mobile.App.Actions.View>>,GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,GarteNex.Platform.Mvu.EntityStatusView<string>,e,f,g>>>> reader)
        {
            // Plain field assignments with no checks. A null reader or builder is stored as it is
            // and causes a failure only where it is later used.
            this.identity = identity;
            this.builder = i;
            this.body = body;
            this.reader = reader;
        }
    }

    [Serializable]
    internal sealed partial class RenderOkViewFromBodyAndOutput<a, b, e, f, g, c, d, h> : Microsoft.FSharp.Core.FSharpFunc<System.ValueTuple<GarteNex.Mobile.App.Body.View,GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,c,GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,d>>>,GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget,c,GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View,d>>,Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Identified<a,OkView>,h>,GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,GarteNex.Platform.Mvu.EntityStatusView<string>,e,f,g>>>>
    {
        /// <summary>
        /// Fields captured for the step that takes a Body.View together with a ViewOutput. That
        /// step yields the same Writer type as OkViewFromTabBarAndActionsPair.
        /// </summary>
        public a identity;

        /// <summary>
        /// czv has the same ViewInfo.Builder type as builder in OkViewAfterTabBarAndActions. The
        /// attribute only hides it from debugger displays.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Mvu.ViewInfo.Builder czv;

        /// <summary>
        /// The step's input is only the (Body.View, ViewOutput) pair. The environment its readers
        /// need must therefore come from this field and not from the argument.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.AuthenticatedIdentity,System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>> environment;
    }
}
