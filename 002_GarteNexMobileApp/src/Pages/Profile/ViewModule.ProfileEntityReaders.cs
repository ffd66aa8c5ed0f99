/*
 * Wraps profile lookups as F# functions that take a view environment and return a Writer, which
 * pairs a Result with a ViewOutput log. ProfileEntityReader holds a Reader that yields the
 * profile's entity info, and ProfileConstantReader holds a finished Writer over versioned profile
 * state. ProfileListenReader runs its Reader and, on success, pairs the entity info with the
 * output that run wrote, still passing that output on as the log. ProfileClearOutputReader runs a
 * Reader, keeps its result and replaces the log with the empty monoid value. The clear reader's
 * input type is exactly the listen reader's result type, so chaining them moves a run's output out
 * of the log and into the success value.
 */
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using AppState = GarteNex.Mobile.App.Shared.State;
using ProfileState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>;
using ProfileInfo = GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>;

namespace GarteNex.Mobile.App.Pages.Profile
{
    public static partial class ViewModule
    {
        internal sealed partial class ProfileEntityReader<TEnvironmentA, TEnvironmentB, TEnvironmentC, TErrorA, TErrorB, TOutput, TOutputValueA, TOutputValueB>
            : FSharpFunc<
                ViewEnvironment<AppState, TEnvironmentA, AuthenticatedIdentity, TEnvironmentB, TEnvironmentC>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>,
                    FSharpResult<ProfileState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>>>
        {
            /// <summary>
            /// This Reader yields ProfileInfo, the entity info keyed by string, while the
            /// FSharpFunc base type of this class names the bare versioned ProfileState as its
            /// success value.
            /// </summary>
            public Reader<
                ViewEnvironment<AppState, TEnvironmentA, AuthenticatedIdentity, TEnvironmentB, TEnvironmentC>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>,
                    FSharpResult<ProfileInfo, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>>> reader;

            /// <summary>
            /// Stores the given Reader as is, with no null check, so a null argument only surfaces
            /// when the field is used.
            /// </summary>
            internal ProfileEntityReader(
                Reader<
                    ViewEnvironment<AppState, TEnvironmentA, AuthenticatedIdentity, TEnvironmentB, TEnvironmentC>,
                    Writer<
                        ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>,
                        FSharpResult<ProfileInfo, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>>> reader)
            {
                this.reader = reader;
            }
        }

        /// <summary>
        /// Applies the Writer "listen" step to a profile entity Reader, so the output written
        /// during a run can be read from the success value as well as from the log.
        /// </summary>
        internal sealed class ProfileListenReader<TEnvironmentA, TEnvironmentB, TEnvironmentC, TErrorA, TErrorB, TOutput, TOutputValueA, TOutputValueB>
            : FSharpFunc<
                ViewEnvironment<AppState, TEnvironmentA, AuthenticatedIdentity, TEnvironmentB, TEnvironmentC>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>,
                    FSharpResult<
                        (ProfileInfo, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>),
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>>>
        {
            /// <summary>
            /// Inner Reader that is run on each Invoke; it yields the same Result shape as
            /// ProfileEntityReader's field.
            /// </summary>
            public Reader<
                ViewEnvironment<AppState, TEnvironmentA, AuthenticatedIdentity, TEnvironmentB, TEnvironmentC>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>,
                    FSharpResult<ProfileInfo, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>>> ma;

            internal ProfileListenReader(
                Reader<
                    ViewEnvironment<AppState, TEnvironmentA, AuthenticatedIdentity, TEnvironmentB, TEnvironmentC>,
                    Writer<
                        ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>,
                        FSharpResult<ProfileInfo, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>>> ma)
            {
                this.ma = ma;
            }

            /// <summary>
            /// Each call runs ma again against the environment it is given; nothing is cached
            /// between calls.
            /// </summary>
            public override Writer<
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>,
                FSharpResult<
                    (ProfileInfo, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>),
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>> Invoke(
                ViewEnvironment<AppState, TEnvironmentA, AuthenticatedIdentity, TEnvironmentB, TEnvironmentC> environment)
            {
                // ma.Reader is the underlying function; the Writer it returns has as its Output
                // only what this single run wrote.
                var written = ma.Reader.Invoke(environment);
                var output = written.Output;
                // Builds a Writer whose value pairs the inner Result with the output object, and
                // whose log is that same object, so the output appears once as data and once as
                // the log.
                var listened = new Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>,
                    (FSharpResult<ProfileInfo, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>,
                     ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>)>(
                    (written.Value, output), output);

                // Splits that pair back apart so the Result can be examined and the collected
                // output attached to its success value.
                var (result, collected) = listened.Value;

                // An error keeps its ErrorValue and leaves the output out of the Result, although
                // the output still travels as the log; on success, Ok(info) with log L becomes
                // Ok((info, L)) with log L.
                var paired = result.IsError
                    ? FSharpResult<
                        (ProfileInfo, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>),
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>.NewError(result.ErrorValue)
                    : FSharpResult<
                        (ProfileInfo, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>),
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>.NewOk((result.ResultValue, collected));

                // The log returned here is the run's own output, so this step neither clears the
                // log nor appends to it.
                return new Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>,
                    FSharpResult<
                        (ProfileInfo, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>),
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>>(paired, listened.Output);
            }
        }

        /// <summary>
        /// Runs a Reader over the listen step's pair-shaped Result and drops whatever it logged,
        /// keeping the Result unchanged.
        /// </summary>
        internal sealed class ProfileClearOutputReader<TEnvironmentA, TEnvironmentB, TEnvironmentC, TErrorA, TErrorB, TOutput, TOutputValueA, TOutputValueB>
            : FSharpFunc<
                ViewEnvironment<AppState, TEnvironmentA, AuthenticatedIdentity, TEnvironmentB, TEnvironmentC>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>,
                    FSharpResult<
                        (ProfileInfo, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>),
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>>>
        {
            /// <summary>
            /// The Reader to run; its success value is the (ProfileInfo, ViewOutput) pair that
            /// ProfileListenReader produces.
            /// </summary>
            public Reader<
                ViewEnvironment<AppState, TEnvironmentA, AuthenticatedIdentity, TEnvironmentB, TEnvironmentC>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>,
                    FSharpResult<
                        (ProfileInfo, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>),
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>>> ma;

            /// <summary>
            /// Stores the Reader without a null check; nothing runs until Invoke is called.
            /// </summary>
            internal ProfileClearOutputReader(
                Reader<
                    ViewEnvironment<AppState, TEnvironmentA, AuthenticatedIdentity, TEnvironmentB, TEnvironmentC>,
                    Writer<
                        ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>,
                        FSharpResult<
                            (ProfileInfo, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>),
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>>> ma)
            {
                this.ma = ma;
            }

            /// <summary>
            /// Returns the inner Result as is, whether it is Ok or Error, and only the log changes.
            /// </summary>
            public override Writer<
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>,
                FSharpResult<
                    (ProfileInfo, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>),
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>> Invoke(
                ViewEnvironment<AppState, TEnvironmentA, AuthenticatedIdentity, TEnvironmentB, TEnvironmentC> environment)
            {
                // The inner Reader runs in full first, so any work it does to build its value
                // still happens even though its output is thrown away.
                var written = ma.Reader.Invoke(environment);
                // Monoid.Empty supplies the identity value for ViewOutput, so whatever ma wrote is
                // discarded on both the success and the error path; after a listen step, a success
                // value still holds that output inside its pair.
                return new Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>,
                    FSharpResult<
                        (ProfileInfo, ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>),
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>>(
                    written.Value,
                    Monoid.Empty<ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>>());
            }
        }

        internal sealed partial class ProfileConstantReader<TEnvironmentA, TEnvironmentB, TEnvironmentC, TErrorA, TErrorB, TOutput, TOutputValueA, TOutputValueB>
            : FSharpFunc<
                ViewEnvironment<AppState, TEnvironmentA, AuthenticatedIdentity, TEnvironmentB, TEnvironmentC>,
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>,
                    FSharpResult<ProfileState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>>>
        {
            /// <summary>
            /// A finished Writer passed in ready-made, so its Result and log are fixed when the
            /// object is built and cannot depend on any environment given later.
            /// </summary>
            public Writer<
                ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>,
                FSharpResult<ProfileState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>> writer;

            /// <summary>
            /// Takes the Writer value itself rather than a function that builds it, which is why
            /// the held result stays the same from one call to the next.
            /// </summary>
            internal ProfileConstantReader(
                Writer<
                    ViewOutput<EntityTarget, TOutput, AppViewOutputValue<TOutputValueA, TOutputValueB>>,
                    FSharpResult<ProfileState, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorA, TErrorB, Unit>>> writer)
            {
                this.writer = writer;
            }
        }
    }
}
