/*
 * Composes reader steps that take a view environment and give a writer, which pairs a view output
 * with an F# result, for the step that checks the session version for a new code. SequenceReaders
 * chains two steps that return Unit. MapReaderToState runs one such step and swaps its Unit
 * success for a captured versioned session state, using ReturnState as the mapping function.
 * NewCodeSessionVersionGuard holds an expected version, a view output and an environment for a
 * function over a versioned session state.
 */
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using static GarteNex.Shared.MobileUserSession;

namespace GarteNex.Mobile.App.WhenNotAuthenticated.VerificationCodeEntry
{
    using MobileUserSession = GarteNex.T.MobileUserSession;

    public static partial class ViewModule
    {
        /// <summary>
        /// An F# function value, so it can be passed wherever the library expects a curried
        /// function over the environment.
        /// </summary>
        internal sealed class SequenceReaders<TPathPart, TIdentity, TContext, TKey, TValue, TError> : FSharpFunc<ViewEnvironment<State, TPathPart, Identity, TIdentity, TContext>, Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TValue, TError>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>>
        {
            /// <summary>
            /// Runs first; its result decides whether mb runs at all.
            /// </summary>
            public Reader<ViewEnvironment<State, TPathPart, Identity, TIdentity, TContext>, Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TValue, TError>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> ma;

            /// <summary>
            /// Runs only when ma succeeds; its result becomes the combined result.
            /// </summary>
            public Reader<ViewEnvironment<State, TPathPart, Identity, TIdentity, TContext>, Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TValue, TError>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> mb;

            [DebuggerNonUserCode]
            internal SequenceReaders(Reader<ViewEnvironment<State, TPathPart, Identity, TIdentity, TContext>, Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TValue, TError>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> ma, Reader<ViewEnvironment<State, TPathPart, Identity, TIdentity, TContext>, Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TValue, TError>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> mb)
            {
                this.ma = ma;
                this.mb = mb;
            }

            /// <summary>
            /// Runs ma, then mb, both for their output; an error of ma skips mb.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TValue, TError>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> Invoke(ViewEnvironment<State, TPathPart, Identity, TIdentity, TContext> environment)
            {
                // Both steps get the same environment, so mb cannot see anything ma produced
                // except through the combined output.
                var first = ma.Reader.Invoke(environment);
                if (first.Value.IsError)
                {
                    // ma's writer is returned as it is, so its output is kept and no output from
                    // mb appears.
                    return first;
                }
                var second = mb.Reader.Invoke(environment);
                // Output order follows run order: if ma writes [a] and mb writes [b], the result
                // carries Append([a], [b]) together with mb's value, whether that value is Ok or
                // Error.
                return new Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TValue, TError>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>(second.Value, ViewOutput<EntityTarget, TKey, AppViewOutputValue<TValue, TError>>.Append(first.Output, second.Output));
            }
        }

        /// <summary>
        /// A function that ignores its argument and gives back a captured value, used as the mapper
        /// for ResultModule.Map.
        /// </summary>
        internal sealed class ReturnState : FSharpFunc<Unit, Versioned<Int64Version, MobileUserSession.State<Unit, Token>>>
        {
            public Versioned<Int64Version, MobileUserSession.State<Unit, Token>> item;

            [DebuggerNonUserCode]
            internal ReturnState(Versioned<Int64Version, MobileUserSession.State<Unit, Token>> item)
            {
                this.item = item;
            }

            /// <summary>
            /// The Unit argument carries no data; the same item is returned on every call.
            /// </summary>
            public override Versioned<Int64Version, MobileUserSession.State<Unit, Token>> Invoke(Unit _arg3)
            {
                return item;
            }
        }

        /// <summary>
        /// Runs the Unit step in ma, then on success replaces its Unit value with item.
        /// </summary>
        internal sealed class MapReaderToState<TPathPart, TIdentity, TContext, TKey, TValue, TError> : FSharpFunc<ViewEnvironment<State, TPathPart, Identity, TIdentity, TContext>, Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TValue, TError>>, FSharpResult<Versioned<Int64Version, MobileUserSession.State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>>
        {
            public Versioned<Int64Version, MobileUserSession.State<Unit, Token>> item;

            public Reader<ViewEnvironment<State, TPathPart, Identity, TIdentity, TContext>, Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TValue, TError>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> ma;

            [DebuggerNonUserCode]
            internal MapReaderToState(Versioned<Int64Version, MobileUserSession.State<Unit, Token>> item, Reader<ViewEnvironment<State, TPathPart, Identity, TIdentity, TContext>, Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TValue, TError>>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>> ma)
            {
                this.item = item;
                this.ma = ma;
            }

            public override Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TValue, TError>>, FSharpResult<Versioned<Int64Version, MobileUserSession.State<Unit, Token>>, ViewError<object, object, object, object, Unit>>> Invoke(ViewEnvironment<State, TPathPart, Identity, TIdentity, TContext> environment)
            {
                // The environment goes straight to ma; item plays no part in running it.
                var fsRes = ma.Reader.Invoke(environment);
                // ResultModule.Map changes only the Ok case, so Ok () becomes Ok item and an Error
                // passes through unchanged; ma's output is kept in both cases.
                return new Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TValue, TError>>, FSharpResult<Versioned<Int64Version, MobileUserSession.State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>(ResultModule.Map<Unit, Versioned<Int64Version, MobileUserSession.State<Unit, Token>>, ViewError<object, object, object, object, Unit>>(new ReturnState(item), fsRes.Value), fsRes.Output);
            }
        }

        internal sealed partial class NewCodeSessionVersionGuard<a, b, c, d, e, f> : FSharpFunc<Versioned<Int64Version, MobileUserSession.State<Unit, Token>>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version, MobileUserSession.State<Unit, Token>>, ViewError<object, object, object, object, Unit>>>>
        {
            /// <summary>
            /// The version the session state is checked against.
            /// </summary>
            public Int64Version expectedVersion;

            /// <summary>
            /// A view output captured when the guard is built.
            /// </summary>
            public ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>> output;

            /// <summary>
            /// The environment captured when the guard is built, not supplied at each call.
            /// </summary>
            public ViewEnvironment<State, a, Identity, b, c> environment;

            /// <summary>
            /// Only stores the three captured values; no check runs here.
            /// </summary>
            [DebuggerNonUserCode]
            internal NewCodeSessionVersionGuard(Int64Version expectedVersion, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>> output, ViewEnvironment<State, a, Identity, b, c> environment)
            {
                this.expectedVersion = expectedVersion;
                this.output = output;
                this.environment = environment;
            }
        }
    }
}
