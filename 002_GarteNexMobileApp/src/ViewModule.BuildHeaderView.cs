/*
 * Wraps F# function objects that turn a view environment into the header's view parts, each
 * carrying a Writer log of ViewOutput alongside a Result. BuildHeaderView holds a ViewInfo builder
 * and a reader whose success value pairs an identity result with a Header.Output.
 * BuildHeaderView's own result type is the same as the Writer that WithOutputValue's reader
 * returns. WithOutputValue runs its reader once, takes the Value of the logged ViewOutput and adds
 * it to a successful result, passing errors and the log through unchanged. ToViewContent accepts
 * exactly that Ok shape and splits it into a ViewContent, through one shared instance that holds
 * no state.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Unit = Microsoft.FSharp.Core.Unit;

namespace GarteNex.Mobile.App {
    public static partial class ViewModule {
        [Serializable]
        internal sealed partial class BuildHeaderView : FSharpFunc<
            GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>,
            GarteNex.Platform.Domain.Writer<
                GarteNex.Platform.Mvu.ViewOutput<
                    GarteNex.Mobile.App.Shared.EntityTarget,
                    GarteNex.Mobile.App.Shared.Location,
                    GarteNex.Mobile.App.Shared.AppViewOutputValue<
                        GarteNex.Mobile.App.Actions.View,
                        GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                    >
                >,
                FSharpResult<
                    System.ValueTuple<
                        GarteNex.Mobile.App.Header.View,
                        FSharpResult<
                            GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>,
                            ErrorView
                        >
                    >,
                    GarteNex.Platform.Mvu.ViewError<
                        GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                        GarteNex.Platform.Mvu.EntityStatusView<string>,
                        GarteNex.Platform.Mvu.EntityStatusView<string>,
                        Unit,
                        Unit
                    >
                >
            >
        > {
            // Set only by the constructor; DebuggerBrowsable Never keeps it out of debugger
            // variable windows, like the reader below.
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Mvu.ViewInfo.Builder builder;

            // Reader whose Writer holds, on success, the identity result first and a Header.Output
            // second. That is the reverse of the pair this function returns, which puts a
            // Header.View first. Its error type is the same ViewError type as the returned result,
            // so an error needs no conversion between the two.
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Reader<
                GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>,
                GarteNex.Platform.Domain.Writer<
                    GarteNex.Platform.Mvu.ViewOutput<
                        GarteNex.Mobile.App.Shared.EntityTarget,
                        GarteNex.Mobile.App.Shared.Location,
                        GarteNex.Mobile.App.Shared.AppViewOutputValue<
                            GarteNex.Mobile.App.Actions.View,
                            GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                        >
                    >,
                    FSharpResult<
                        System.ValueTuple<
                            FSharpResult<
                                GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>,
                                ErrorView
                            >,
                            GarteNex.Mobile.App.Shared.Header.Output
                        >,
                        GarteNex.Platform.Mvu.ViewError<
                            GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                            GarteNex.Platform.Mvu.EntityStatusView<string>,
                            GarteNex.Platform.Mvu.EntityStatusView<string>,
                            Unit,
                            Unit
                        >
                    >
                >
            > reader;

            // Stores both arguments without checking them; a null builder or reader is kept as it
            // is.
            [DebuggerNonUserCode]
            internal BuildHeaderView(GarteNex.Platform.Mvu.ViewInfo.Builder builder,
                GarteNex.Platform.Domain.Reader<
                    GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>,
                    GarteNex.Platform.Domain.Writer<
                        GarteNex.Platform.Mvu.ViewOutput<
                            GarteNex.Mobile.App.Shared.EntityTarget,
                            GarteNex.Mobile.App.Shared.Location,
                            GarteNex.Mobile.App.Shared.AppViewOutputValue<
                                GarteNex.Mobile.App.Actions.View,
                                GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                            >
                        >,
                        FSharpResult<
                            System.ValueTuple<
                                FSharpResult<
                                    GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>,
                                    ErrorView
                                >,
                                GarteNex.Mobile.App.Shared.Header.Output
                            >,
                            GarteNex.Platform.Mvu.ViewError<
                                GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                GarteNex.Platform.Mvu.EntityStatusView<string>,
                                GarteNex.Platform.Mvu.EntityStatusView<string>,
                                Unit,
                                Unit
                            >
                        >
                    >
                > reader) {
                this.builder = builder;
                this.reader = reader;
            }
        }

        /// <summary>
        /// Function from the view environment that runs a wrapped reader and widens its success
        /// value with the Value of the ViewOutput that reader logged, giving ((Header.View,
        /// identity result), AppViewOutputValue). The logged ViewOutput is returned unchanged, so
        /// that value ends up both in the log and in the result.
        /// </summary>
        [Serializable]
        internal sealed class WithOutputValue : FSharpFunc<
            GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>,
            GarteNex.Platform.Domain.Writer<
                GarteNex.Platform.Mvu.ViewOutput<
                    GarteNex.Mobile.App.Shared.EntityTarget,
                    GarteNex.Mobile.App.Shared.Location,
                    GarteNex.Mobile.App.Shared.AppViewOutputValue<
                        GarteNex.Mobile.App.Actions.View,
                        GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                    >
                >,
                FSharpResult<
                    System.ValueTuple<
                        System.ValueTuple<
                            GarteNex.Mobile.App.Header.View,
                            FSharpResult<
                                GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>,
                                ErrorView
                            >
                        >,
                        GarteNex.Mobile.App.Shared.AppViewOutputValue<
                            GarteNex.Mobile.App.Actions.View,
                            GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                        >
                    >,
                    GarteNex.Platform.Mvu.ViewError<
                        GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                        GarteNex.Platform.Mvu.EntityStatusView<string>,
                        GarteNex.Platform.Mvu.EntityStatusView<string>,
                        Unit,
                        Unit
                    >
                >
            >
        > {
            // Supplies the header view and identity result; its Writer's Output is a ViewOutput,
            // and Invoke reads that ViewOutput's Value to extend a successful result.
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public GarteNex.Platform.Domain.Reader<
                GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>,
                GarteNex.Platform.Domain.Writer<
                    GarteNex.Platform.Mvu.ViewOutput<
                        GarteNex.Mobile.App.Shared.EntityTarget,
                        GarteNex.Mobile.App.Shared.Location,
                        GarteNex.Mobile.App.Shared.AppViewOutputValue<
                            GarteNex.Mobile.App.Actions.View,
                            GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                        >
                    >,
                    FSharpResult<
                        System.ValueTuple<
                            GarteNex.Mobile.App.Header.View,
                            FSharpResult<
                                GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>,
                                ErrorView
                            >
                        >,
                        GarteNex.Platform.Mvu.ViewError<
                            GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                            GarteNex.Platform.Mvu.EntityStatusView<string>,
                            GarteNex.Platform.Mvu.EntityStatusView<string>,
                            Unit,
                            Unit
                        >
                    >
                >
            > reader;

            // Stores the reader without a null check. Invoke reads only this field and never
            // changes it, so one instance can be invoked with any number of environments.
            [DebuggerNonUserCode]
            internal WithOutputValue(
                GarteNex.Platform.Domain.Reader<
                    GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>>,
                    GarteNex.Platform.Domain.Writer<
                        GarteNex.Platform.Mvu.ViewOutput<
                            GarteNex.Mobile.App.Shared.EntityTarget,
                            GarteNex.Mobile.App.Shared.Location,
                            GarteNex.Mobile.App.Shared.AppViewOutputValue<
                                GarteNex.Mobile.App.Actions.View,
                                GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                            >
                        >,
                        FSharpResult<
                            System.ValueTuple<
                                GarteNex.Mobile.App.Header.View,
                                FSharpResult<
                                    GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>,
                                    ErrorView
                                >
                            >,
                            GarteNex.Platform.Mvu.ViewError<
                                GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                GarteNex.Platform.Mvu.EntityStatusView<string>,
                                GarteNex.Platform.Mvu.EntityStatusView<string>,
                                Unit,
                                Unit
                            >
                        >
                    >
                > reader
            ) {
                this.reader = reader;
            }

            // Runs the reader exactly once per call and otherwise does not read the environment
            // itself; the only work here is reshaping the reader's Writer.
            public override GarteNex.Platform.Domain.Writer<
                GarteNex.Platform.Mvu.ViewOutput<
                    GarteNex.Mobile.App.Shared.EntityTarget,
                    GarteNex.Mobile.App.Shared.Location,
                    GarteNex.Mobile.App.Shared.AppViewOutputValue<
                        GarteNex.Mobile.App.Actions.View,
                        GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                    >
                >,
                FSharpResult<
                    System.ValueTuple<
                        System.ValueTuple<
                            GarteNex.Mobile.App.Header.View,
                            FSharpResult<
                                GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>,
                                ErrorView
                            >
                        >,
                        GarteNex.Mobile.App.Shared.AppViewOutputValue<
                            GarteNex.Mobile.App.Actions.View,
                            GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                        >
                    >,
                    GarteNex.Platform.Mvu.ViewError<
                        GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                        GarteNex.Platform.Mvu.EntityStatusView<string>,
                        GarteNex.Platform.Mvu.EntityStatusView<string>,
                        Unit,
                        Unit
                    >
                >
            > Invoke(
                GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State,GarteNex.Mobile.App.Shared.Location,GarteNex.Mobile.App.Shared.Identity,System.DateTimeOffset,GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Unit>> environment) {
                // The reader's function gets the same environment; an exception it throws
                // propagates, because nothing here catches it.
                var written = this.reader.Reader.Invoke(environment);
                // The logged ViewOutput: its Value is attached to a successful result, and the
                // ViewOutput as a whole becomes the returned log.
                var output = written.Output;
                // Intermediate Writer that pairs the reader's result with output.Value and keeps
                // output as its log. output.Value is read before the result is inspected, so it is
                // taken even when the result is an error, and then dropped on that path.
                var paired = new GarteNex.Platform.Domain.Writer<
                    GarteNex.Platform.Mvu.ViewOutput<
                        GarteNex.Mobile.App.Shared.EntityTarget,
                        GarteNex.Mobile.App.Shared.Location,
                        GarteNex.Mobile.App.Shared.AppViewOutputValue<
                            GarteNex.Mobile.App.Actions.View,
                            GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                        >
                    >,
                    System.ValueTuple<
                        FSharpResult<
                            System.ValueTuple<
                                GarteNex.Mobile.App.Header.View,
                                FSharpResult<
                                    GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>,
                                    ErrorView
                                >
                            >,
                            GarteNex.Platform.Mvu.ViewError<
                                GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                GarteNex.Platform.Mvu.EntityStatusView<string>,
                                GarteNex.Platform.Mvu.EntityStatusView<string>,
                                Unit,
                                Unit
                            >
                        >,
                        GarteNex.Mobile.App.Shared.AppViewOutputValue<
                            GarteNex.Mobile.App.Actions.View,
                            GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                        >
                    >
                >(new System.ValueTuple<
                        FSharpResult<
                            System.ValueTuple<
                                GarteNex.Mobile.App.Header.View,
                                FSharpResult<
                                    GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>,
                                    ErrorView
                                >
                            >,
                            GarteNex.Platform.Mvu.ViewError<
                                GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                                GarteNex.Platform.Mvu.EntityStatusView<string>,
                                GarteNex.Platform.Mvu.EntityStatusView<string>,
                                Unit,
                                Unit
                            >
                        >,
                        GarteNex.Mobile.App.Shared.AppViewOutputValue<
                            GarteNex.Mobile.App.Actions.View,
                            GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                        >
                    >(written.Value, output.Value), output);

                // Unpacks the intermediate pair: Item1 is the reader's original Result and Item2
                // is the AppViewOutputValue taken from the log.
                var pair = paired.Value;
                var result = pair.Item1;
                var outputValue = pair.Item2;

                // Declared without a value; each branch below assigns it exactly once, which C#
                // definite-assignment rules require before it is used in the return.
                FSharpResult<
                    System.ValueTuple<
                        System.ValueTuple<
                            GarteNex.Mobile.App.Header.View,
                            FSharpResult<
                                GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>,
                                ErrorView
                            >
                        >,
                        GarteNex.Mobile.App.Shared.AppViewOutputValue<
                            GarteNex.Mobile.App.Actions.View,
                            GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                        >
                    >,
                    GarteNex.Platform.Mvu.ViewError<
                        GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                        GarteNex.Platform.Mvu.EntityStatusView<string>,
                        GarteNex.Platform.Mvu.EntityStatusView<string>,
                        Unit,
                        Unit
                    >
                > mapped;
                // Maps only the outer Result. For example, Ok((headerView, identityResult)) with
                // output value v becomes Ok(((headerView, identityResult), v)), while Error(e)
                // becomes Error(e) with e unchanged and v discarded.
                if (result.IsOk) {
                    // The inner identity result is nested in the tuple untouched, so an
                    // identity-level ErrorView still travels on the Ok path rather than turning
                    // into a ViewError.
                    var value = result.ResultValue;
                    mapped = FSharpResult<
                        System.ValueTuple<
                            System.ValueTuple<
                                GarteNex.Mobile.App.Header.View,
                                FSharpResult<
                                    GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>,
                                    ErrorView
                                >
                            >,
                            GarteNex.Mobile.App.Shared.AppViewOutputValue<
                                GarteNex.Mobile.App.Actions.View,
                                GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                            >
                        >,
                        GarteNex.Platform.Mvu.ViewError<
                            GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                            GarteNex.Platform.Mvu.EntityStatusView<string>,
                            GarteNex.Platform.Mvu.EntityStatusView<string>,
                            Unit,
                            Unit
                        >
                    >.NewOk(new System.ValueTuple<
                        System.ValueTuple<
                            GarteNex.Mobile.App.Header.View,
                            FSharpResult<
                                GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>,
                                ErrorView
                            >
                        >,
                        GarteNex.Mobile.App.Shared.AppViewOutputValue<
                            GarteNex.Mobile.App.Actions.View,
                            GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                        >
                    >(value, outputValue));
                } else {
                    // The error type is the same before and after, so the ViewError is rewrapped
                    // as it is; only the Ok type parameter changes, which is why a new Result has
                    // to be built at all.
                    mapped = FSharpResult<
                        System.ValueTuple<
                            System.ValueTuple<
                                GarteNex.Mobile.App.Header.View,
                                FSharpResult<
                                    GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>,
                                    ErrorView
                                >
                            >,
                            GarteNex.Mobile.App.Shared.AppViewOutputValue<
                                GarteNex.Mobile.App.Actions.View,
                                GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                            >
                        >,
                        GarteNex.Platform.Mvu.ViewError<
                            GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                            GarteNex.Platform.Mvu.EntityStatusView<string>,
                            GarteNex.Platform.Mvu.EntityStatusView<string>,
                            Unit,
                            Unit
                        >
                    >.NewError(result.ErrorValue);
                }

                // Returns the mapped result with paired.Output, which is the reader's original
                // ViewOutput, so this step neither extends nor clears the log.
                return new GarteNex.Platform.Domain.Writer<
                    GarteNex.Platform.Mvu.ViewOutput<
                        GarteNex.Mobile.App.Shared.EntityTarget,
                        GarteNex.Mobile.App.Shared.Location,
                        GarteNex.Mobile.App.Shared.AppViewOutputValue<
                            GarteNex.Mobile.App.Actions.View,
                            GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                        >
                    >,
                    FSharpResult<
                        System.ValueTuple<
                            System.ValueTuple<
                                GarteNex.Mobile.App.Header.View,
                                FSharpResult<
                                    GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>,
                                    ErrorView
                                >
                            >,
                            GarteNex.Mobile.App.Shared.AppViewOutputValue<
                                GarteNex.Mobile.App.Actions.View,
                                GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                            >
                        >,
                        GarteNex.Platform.Mvu.ViewError<
                            GarteNex.Platform.Mvu.EntityStatusView<Unit>,
                            GarteNex.Platform.Mvu.EntityStatusView<string>,
                            GarteNex.Platform.Mvu.EntityStatusView<string>,
                            Unit,
                            Unit
                        >
                    >
                >(mapped, paired.Output);
            }
        }

        /// <summary>
        /// Function from the Ok shape WithOutputValue produces to a ViewContent. It reads four
        /// parts: the header view, the identity result, and the Item of the cuc and ctz members of
        /// the AppViewOutputValue.
        /// </summary>
        [Serializable]
        internal sealed class ToViewContent : FSharpFunc<
            System.ValueTuple<
                System.ValueTuple<
                    GarteNex.Mobile.App.Header.View,
                    FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>
                >,
                GarteNex.Mobile.App.Shared.AppViewOutputValue<
                    GarteNex.Mobile.App.Actions.View,
                    GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                >
            >,
            ViewContent
        > {
            /// <summary>
            /// Has no fields, so every instance behaves the same; the static Instance below is the
            /// one meant to be reused.
            /// </summary>
            [DebuggerNonUserCode]
            internal ToViewContent() { }

            /// <summary>
            /// Builds the ViewContent positionally from the nested tuple, with no branching on
            /// either Result and no validation of any part.
            /// </summary>
            public override ViewContent Invoke(
                    System.ValueTuple<
                        System.ValueTuple<
                            GarteNex.Mobile.App.Header.View,
                            FSharpResult<GarteNex.Platform.Domain.Identified<GarteNex.Mobile.App.Shared.AuthenticatedIdentity, OkView>, ErrorView>
                        >,
                        GarteNex.Mobile.App.Shared.AppViewOutputValue<
                            GarteNex.Mobile.App.Actions.View,
                            GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>
                        >
                    > input) {
                // input is a ValueTuple, so content is a copy of it; only members are read from it
                // afterwards.
                var content = input;
                // The identity result is passed on whether it is Ok or ErrorView; choosing between
                // the two is left to whatever consumes the ViewContent.
                var identified = content.Item1.Item2;
                // Neither cuc nor ctz is checked before its Item is read.
                var actions = content.Item2.cuc;

                // Argument order is header view, identity result, cuc's Item, then ctz's Item; it
                // must stay aligned with the ViewContent constructor's parameters.
                return new ViewContent(
                    content.Item1.Item1,
                    identified,
                    actions.Item,
                    content.Item2.ctz.Item);
            }

            /// <summary>
            /// Shared instance created once when the class is initialised; because Invoke reads no
            /// instance state, any number of callers can use it for any number of calls.
            /// </summary>
            internal static readonly ToViewContent Instance = new ToViewContent();
        }
    }
}
