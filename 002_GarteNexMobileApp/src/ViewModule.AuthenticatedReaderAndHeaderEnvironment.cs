/*
 * Function objects that take a view environment (state, location, identity, current time and an
 * app-specific value) and produce a Writer pairing view output with a nested Result.
 * PairWithHeaderOutput runs a wrapped reader and, on success, pairs its result with the header
 * output taken from the view output it wrote, returning that output unchanged.
 * LocalHeaderEnvironment runs a header reader under a copy of the environment whose app value has
 * its cty slot replaced by a fixed SharedHeader.Environment, and ConstantHeaderEnvironment
 * performs that replacement. GetEnvironmentValue projects the app value out of an environment, and
 * RunAuthenticatedReader and AskEnvironmentValue store the reader they are built with.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using System;
using SharedHeader = GarteNex.Mobile.App.Shared.Header;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class RunAuthenticatedReader<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
        Writer<ViewOutput<EntityTarget, b,
            AppViewOutputValue<Actions.View, c>>, FSharpResult<
            FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> {
        /// <summary>
        /// The wrapped computation; its outer Result holds, in the Ok case, an inner Result of an
        /// identified authenticated view or an ErrorView, and in the Error case a ViewError.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
            Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> reader;

        /// <summary>
        /// Stores the given reader without checking it, so a null reader is kept as is.
        /// </summary>
        internal RunAuthenticatedReader(
            Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                    Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
                reader) {
            this.reader = reader;
        }
    }

    /// <summary>
    /// Adapts a reader so that its successful value also carries the header output from the view
    /// output it wrote. Errors pass through with their ViewError, and in both cases the Writer
    /// output is returned unchanged.
    /// </summary>
    internal sealed class PairWithHeaderOutput<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
        Writer<
            ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<
            (FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, SharedHeader.Output), ViewError<EntityStatusView<Unit>,
            EntityStatusView<string>, d, e, f>>>> {
        /// <summary>
        /// The reader whose result and output get paired; its Reader function is invoked once per
        /// call to Invoke.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
            Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma;

        internal PairWithHeaderOutput(
            Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                    FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma) {
            this.ma = ma;
        }

        /// <summary>
        /// Example: if the wrapped reader writes output O and returns Ok(Ok(view)), the result is
        /// Ok((Ok(view), header)) with header read from O. If it returns Error(err), the result is
        /// Error(err) and O is still returned.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<
            (FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, SharedHeader.Output), ViewError<EntityStatusView<Unit>,
            EntityStatusView<string>, d, e, f>>> Invoke(
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) {
            // Runs the wrapped function with the same environment, unchanged.
            Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>
                source = ma.Reader.Invoke(environment);

            // Kept separately because the header output is read from it and it is also the output
            // finally returned.
            ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>> output = source.Output;

            FSharpResult<
                    FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>> value =
                source.Value;

            // Builds an intermediate Writer whose value pairs the result with the header output
            // from output.Value.cub and which shares the same output. The header is read before
            // the result is inspected, so it is taken even on the Error path.
            Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, (FSharpResult<
                FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>, SharedHeader.Output)> withHeader =
                new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, (FSharpResult<
                    FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>, SharedHeader.Output)>(
                    (value, output.Value.cub), output);

            (FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>, SharedHeader.Output) pair = withHeader.Value;

            FSharpResult<FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>,
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>
                x = pair.Item1;

            SharedHeader.Output headerOutput = pair.Item2;

            // Assigned in exactly one of the two branches below.
            FSharpResult<
                    (FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, SharedHeader.Output),
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>
                result;

            // Comparing with the Tags constant of FSharpResult<object, object> works for any type
            // arguments, because F# Result tags are the same integer constants for every
            // instantiation.
            if (x.Tag == FSharpResult<object, object>.Tags.Ok) {
                FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView> okValue = x.ResultValue;
                // Only the Ok case gets the header. The inner Result is kept as is, so a
                // view-level ErrorView is still paired with the header output.
                result = FSharpResult<(FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, SharedHeader.Output),
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>
                    .NewOk((okValue, headerOutput));
            }
            else {
                // The outer ViewError is forwarded unchanged and the header output is dropped.
                result = FSharpResult<(FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, SharedHeader.Output),
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>
                    .NewError(x.ErrorValue);
            }

            // The output of withHeader is the one the wrapped reader wrote, so no view output is
            // added or lost.
            return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                FSharpResult<(FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>, SharedHeader.Output),
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(result, withHeader.Output);
        }
    }

    /// <summary>
    /// A function that ignores its argument and returns the environment it was built with.
    /// LocalHeaderEnvironment uses it to map the app value's cty slot to a fixed header
    /// environment.
    /// </summary>
    internal sealed class ConstantHeaderEnvironment<a> : FSharpFunc<a, SharedHeader.Environment>
    {
        /// <summary>
        /// Returned by every call to Invoke.
        /// </summary>
        public SharedHeader.Environment environment;

        internal ConstantHeaderEnvironment(SharedHeader.Environment environment) {
            this.environment = environment;
        }

        /// <summary>
        /// The argument is never read, so any value, null included, gives the same result.
        /// </summary>
        public override SharedHeader.Environment Invoke(a ignored) {
            return environment;
        }
    }

    /// <summary>
    /// Runs a header reader under a rewritten environment. Everything is copied from the incoming
    /// environment except the app value's cty slot, which becomes headerEnvironment, so the inner
    /// reader sees an app value typed over SharedHeader.Environment.
    /// </summary>
    internal sealed class
        LocalHeaderEnvironment<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
            Writer<
                ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Header.View,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> {
        /// <summary>
        /// The header environment that replaces the cty slot on each call.
        /// </summary>
        public SharedHeader.Environment headerEnvironment;

        /// <summary>
        /// The header reader, typed against an environment whose app value carries a
        /// SharedHeader.Environment.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<SharedHeader.Environment>>
            , Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View,
            c>>,
                FSharpResult<Header.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
            reader;

        /// <summary>
        /// Both arguments are stored as given, and nothing runs until Invoke.
        /// </summary>
        internal LocalHeaderEnvironment(SharedHeader.Environment headerEnvironment,
            Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<SharedHeader.Environment>>,
                    Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
                        FSharpResult<Header.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e,
                            f>>>>
                reader) {
            this.headerEnvironment = headerEnvironment;
            this.reader = reader;
        }

        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>,
            FSharpResult<Header.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment) {
            // Taken out before the new environment is built.
            FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<SharedHeader.Environment>>
                , Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View,
                c>>,
                    FSharpResult<Header.View,
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> run =
                reader.Reader;

            // State, location, identity and time are copied unchanged into the new environment.
            State state = environment.State;

            Location location = environment.Location;

            Identity identity = environment.Identity;

            DateTimeOffset now = environment.Now;

            AppViewEnvironmentValue<a> value = environment.Value;

            // Mapping through ConstantHeaderEnvironment discards the incoming cty value and
            // substitutes headerEnvironment.
            FSharpFunc<a, SharedHeader.Environment> toHeaderEnvironment = new ConstantHeaderEnvironment<a>(headerEnvironment);

            // The new app value keeps ctv, ctw and ctx from the incoming one and replaces only the
            // last slot. The incoming value is not modified.
            AppViewEnvironmentValue<SharedHeader.Environment> headerValue =
                new AppViewEnvironmentValue<SharedHeader.Environment>(value.ctv, value.ctw, value.ctx,
                    toHeaderEnvironment.Invoke(value.cty));

            // Rebuilt field by field because the app value's type changes, so the original
            // environment cannot be passed through.
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<SharedHeader.Environment>> headerViewEnvironment
                = new ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<SharedHeader.Environment>>
                    (state, location, identity, now, headerValue);

            // The inner reader's Writer is returned directly, so its output and result are those
            // of the header reader alone.
            return run.Invoke(headerViewEnvironment);
        }
    }

    /// <summary>
    /// Projects the app-specific value out of a view environment.
    /// </summary>
    internal sealed class
        GetEnvironmentValue<a> : FSharpFunc<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
            AppViewEnvironmentValue<a>> {
        /// <summary>
        /// Shared instance. The class holds no state, so one instance serves every caller for a
        /// given type argument.
        /// </summary>
        internal static readonly GetEnvironmentValue<a> Instance = new();

        internal GetEnvironmentValue() {
        }

        public override AppViewEnvironmentValue<a> Invoke(
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>
                viewEnvironment) {
            // Returns the value without copying or checking it.
            return viewEnvironment.Value;
        }
    }

    internal sealed partial class
        AskEnvironmentValue<d, e, f, a, c, b> : FSharpFunc<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<
                ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<
                    AppViewEnvironmentValue<a>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>,
                        d, e, f>>>> {
        /// <summary>
        /// Reader that yields the app value from the environment, with no view output and no error
        /// in its type. A function such as GetEnvironmentValue.Instance matches its input and
        /// result types.
        /// </summary>
        public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
            AppViewEnvironmentValue<a>> ma;

        /// <summary>
        /// Stores the reader as given.
        /// </summary>
        internal AskEnvironmentValue(
            Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>,
                AppViewEnvironmentValue<a>> ma) {
            this.ma = ma;
        }
    }
}
