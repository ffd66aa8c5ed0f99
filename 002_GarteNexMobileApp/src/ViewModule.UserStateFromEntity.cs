/*
 * Turns the stored record of a mobile user entity, meaning its most recent successful load and its
 * most recent failure, into one view computation. That computation yields either the versioned
 * user state or a view error, together with a view output value. Invoke checks which of the two
 * records exist and builds a Writer holding an F# Result and an output. It wraps that Writer in a
 * Reader-based ViewInfo through one of six helper function classes, then runs the chosen reader
 * once at the end. When both records exist, their timestamps decide whether the state is shown
 * plainly or after a step that sets an OrBool to true in the output.
 */
namespace GarteNex.Mobile.App;

public static partial class ViewModule {
    internal sealed partial class MobileUserStateFromEntityInfo<d, e, f, a, b, c>
        : Microsoft.FSharp.Core.FSharpFunc<
            GarteNex.Platform.Mvu.EntityInfo<string,
                GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version,
                    GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>,
            GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                Microsoft.FSharp.Core.FSharpResult<
                    GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
                    GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Deriving from FSharpFunc lets an instance be passed wherever F# code expects a function
        /// from the entity info to this Writer, and Invoke is that function's body. The branch is
        /// chosen by whether LastOk and LastError are present, which gives four cases. The type
        /// parameters d, e, f, a, b and c are never inspected here. They are only threaded through
        /// to the helper classes and the result types, so every branch must use them in the same
        /// positions.
        /// </summary>
        public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
            Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
                GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>
            Invoke(
                GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>
                    entityInfo) {
            // Both records are F# options, and each is read through Item only inside a branch
            // whose IsSome test has already passed.
            var lastOk = entityInfo.LastOk;
            var lastError = entityInfo.LastError;
            // It is declared without a value so each of the four branches must assign it, and the
            // C# definite-assignment rule rejects a branch that forgets. Its last type argument is
            // the versioned user state. Every branch must end with that Ok type, even the flagged
            // branch, whose inner step yields Unit.
            GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,
                GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>,
                GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>> viewInfo;
            // Both a success and a failure are recorded. The successful view is built before the
            // time check because this branch needs it either way: alone when the success is newer,
            // or as the second argument after the flag step when it is not.
            if(lastOk.IsSome && lastError.IsSome) {
                // Each record carries a Time used in the comparison below and an Item payload. In
                // this branch only the success payload is read; the failure's Item is not used.
                var okInf = lastOk.Item;
                var errorInf = lastError.Item;
                // The payload is the versioned state itself, and it goes straight into the Ok case
                // without any check or copy here.
                var okEntity = okInf.Item;
                // Pairs the stored state, as Ok, with the Monoid.Empty output, so this step
                // carries the data while its output is just the empty value. The same construction
                // appears in the success-only branch below.
                var okWriter =
                    new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                        Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
                            GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>(
                        Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
                            GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>
                            .NewOk(okEntity),
                        GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>>());
                // Wraps okWriter in a Reader through OkMobileUserBesideError and then in a
                // ViewInfo. The single okViewInfo object is used in both arms of the time
                // comparison rather than built twice, so a change to it affects both outcomes.
                var okViewInfo =
                    new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,
                        GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                        GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>,
                        GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>(
                        new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,
                            GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                                Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
                                    GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>(
                            new OkMobileUserBesideError<d, e, f, a, b, c>(okWriter)));
                // Only a strictly later success wins. With the success at Time 12 and the failure
                // at Time 10, the plain success view is used. With both at Time 10, or with the
                // failure at Time 11, control goes to the else arm. A tie is therefore treated
                // like a newer failure.
                if(okInf.Time > errorInf.Time) {
                    // In this arm the failure's status and payload are not used at all; the view
                    // carries the stored state with empty output.
                    viewInfo = okViewInfo;
                }
                else {
                    // The flagged output is copied from the empty output one field at a time.
                    // Expiration, EntityTargets, RedirectLocation and Value are kept, and only the
                    // third constructor argument is replaced with an OrBool of true. Any change to
                    // the ViewOutput constructor's parameter order must be mirrored here, or a
                    // different field would be set.
                    var emptyOutput = GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>>();
                    var flaggedOutput =
                        new GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>(
                            emptyOutput.Expiration, emptyOutput.EntityTargets, GarteNex.Platform.Domain.OrBool.NewOrBool(true), emptyOutput.RedirectLocation, emptyOutput.Value);
                    // The Writer's value is Unit, and null is how F# represents the unit value in
                    // .NET. So null here is the ordinary unit result, not a missing one, and
                    // flaggedOutput is the only meaningful content.
                    var flaggedWriter =
                        new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                            Microsoft.FSharp.Core.Unit>(null, flaggedOutput);
                    // Lifts the Unit writer into the Result shape the reader type requires. It
                    // holds Ok of the writer's unit value together with its unchanged
                    // flaggedOutput, and this construction never produces an Error.
                    var dataWriter =
                        new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                            Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit,
                                GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>(
                            Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit,
                                GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>
                                .NewOk(flaggedWriter.Value),
                            flaggedWriter.Output);
                    // The last type argument here is Unit rather than the versioned state, because
                    // this step carries only the flagged output. It cannot be the branch's result
                    // on its own, so it is only used as the first input to the combined view
                    // below.
                    var errorViewInfo =
                        new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,
                            GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                            GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>, Microsoft.FSharp.Core.Unit>(
                            new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,
                                GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                                    Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit,
                                        GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>(
                                new OutdatedMobileUserFlag<d, e, f, a, b, c>(dataWriter)));
                    // OutdatedFlagThenMobileUser receives the inner ViewInfo of the flag step
                    // first and of the success step second. Its own ViewInfo has the versioned
                    // state as its value type, so this branch still produces the stored state, as
                    // the other branches' result types require.
                    viewInfo =
                        new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,
                            GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                            GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>,
                            GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>(
                            new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,
                                GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                                    Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
                                        GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>(
                                new OutdatedFlagThenMobileUser<d, e, f, a, b, c>(errorViewInfo.ViewInfo, okViewInfo.ViewInfo)));
                }
            }
            else if(lastOk.IsSome) {
                // Only a success is recorded, so its Time is never read; there is no failure to
                // compare it against.
                var okInf = lastOk.Item;
                var okEntity = okInf.Item;
                // Same shape as okWriter in the both-present case, an Ok entity with empty output,
                // but wrapped through OkMobileUserWithoutError rather than OkMobileUserBesideError.
                var dataWriter =
                    new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                        Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
                            GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>(
                        Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
                            GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>
                            .NewOk(okEntity),
                        GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>>());
                // Uses the same outer ViewInfo and Reader types as every other branch. Apart from
                // the wrapper class, the result is built like okViewInfo in the both-present case.
                viewInfo =
                    new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,
                        GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                        GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>,
                        GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>(
                        new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,
                            GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                                Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
                                    GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>(
                            new OkMobileUserWithoutError<d, e, f, a, b, c>(dataWriter)));
            }
            else if(lastError.IsSome) {
                // Only a failure is recorded, so there is no state to show and this branch returns
                // an Error.
                var errorInf = lastError.Item;
                // The Failed case carries an EntityStatusView of string, built from the entity's
                // overall Status and the failure record's Item. By its type, that payload is the
                // string placed in the view.
                var message =
                    GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>.
                        NewFailed(
                            new GarteNex.Platform.Mvu.EntityStatusView<string>(entityInfo.Status,
                                errorInf.Item));
                // Error result with the Monoid.Empty output. The Result keeps the versioned state
                // as its Ok type, even though no state exists here, so this branch's type matches
                // the others.
                var dataOutput =
                    new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                        Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
                            GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>(
                        Microsoft.FSharp.Core.FSharpResult<
                            GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
                            GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>
                            .NewError(message),
                        GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>>());
                // Wrapped through FailedMobileUser; the reader, ViewInfo and result types are the
                // same as in the other branches.
                viewInfo =
                    new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,
                        GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                        GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>,
                        GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>(
                        new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,
                            GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                                Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
                                    GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>(
                            new FailedMobileUser<d, e, f, a, b, c>(dataOutput)));
            }
            else {
                // Neither a success nor a failure is recorded. The Absent case uses an
                // EntityStatusView of Unit, with null standing for the unit payload. It therefore
                // reports only the entity's Status, with no message.
                var message =
                    GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>.
                        NewAbsent(
                            new GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>(entityInfo.Status,
                                null));
                // Same Error-with-empty-output shape as the failure-only branch. Only the
                // ViewError case differs: Absent here instead of Failed.
                var dataOutput =
                    new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                        Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
                            GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>(
                        Microsoft.FSharp.Core.FSharpResult<
                            GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
                            GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>
                            .NewError(message),
                        GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>>());
                // Wrapped through AbsentMobileUser; the result type matches the other branches
                // even though no state exists.
                viewInfo =
                    new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,
                        GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                        GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>,
                        GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>(
                        new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>>,
                            GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, b, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                                Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
                                    GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, d, e, f>>>>(
                            new AbsentMobileUser<d, e, f, a, b, c>(dataOutput)));
            }

            // The only point where a reader runs. The inner Reader of whichever ViewInfo was
            // chosen is invoked with environment, so the branch selection and the time comparison
            // above have finished before any reader sees the environment. All four branches are
            // evaluated through this same call.
            var result = viewInfo.ViewInfo.Reader.Invoke(environment);
            // Returned unchanged: the Writer holds the Result and the output produced by the
            // chosen reader, and nothing further is combined here.
            return result;
        }
    }
}
