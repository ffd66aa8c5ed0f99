/*
 * Adapts steps that run against a ViewEnvironment and write ViewOutput, for reading the mobile
 * user session in the phone-number entry view. SessionEntityWithOutput runs one step and, on
 * success, pairs the session entity with the output that step wrote, while also keeping that
 * output in the writer channel. WithoutOutput takes a step whose success value already has that
 * paired shape and clears the writer channel on success, so the output is carried only inside the
 * Ok value. The three Return classes are constant functions that ignore the environment and hand
 * back a prebuilt Writer, so a finished result can be used wherever a step of that type is
 * expected.
 */
namespace GarteNex.Mobile.App.WhenNotAuthenticated.PhoneNumberEntry;

using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using Microsoft.FSharp.Core;
using T = GarteNex.T;
using Shared = GarteNex.Shared;

public static partial class ViewModule
{
    internal sealed partial class SessionEntityWithOutput<a, b, c, d, e, f> : FSharpFunc<
        ViewEnvironment<State, a, Identity, b, c>,
        Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
            FSharpResult<(EntityInfo<string, Versioned<Int64Version, T.MobileUserSession.State<
                    Unit, Shared.MobileUserSession.Token>>>,
    ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>), ViewError<
                object, object, object, object, Unit>>>>
    {
        /// <summary>
        /// Runs the wrapped step once with the given environment and turns its
        /// Result&lt;EntityInfo, error&gt; into Result&lt;(EntityInfo, output), error&gt;. Example:
        /// if the step yields Ok(info) and writes O, this returns Ok((info, O)) and still writes O.
        /// If the step yields Error(err) and writes O, this returns Error(err) and writes O.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
            FSharpResult<(EntityInfo<string, Versioned<Int64Version, T.MobileUserSession.State<
                    Unit, Shared.MobileUserSession.Token>>>,
    ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>), ViewError<object, object,
                object, object, Unit>>> Invoke(
            ViewEnvironment<State, a, Identity, b, c> environment)
        {
            // ma is the Writer the step produced: its Value is the Result and its Output is what
            // the step wrote.
            var ma = this.ma.Reader.Invoke(environment);
            var output = ma.Output;
            // Pairs the Result with the written output as the value and keeps the same output as
            // the writer output, so the branching below can read both from one tuple.
            var worst = new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, (FSharpResult<
                EntityInfo<string,
                        Versioned<Int64Version,
                            T.MobileUserSession.State<Unit, Shared.MobileUserSession.Token>>>,
                    ViewError<object, object, object, object, Unit>>,
                    ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>)>(
                (ma.Value, output), output);
            var ms = worst.Value;
            var y = ms.Item1;
            var o = ms.Item2;
            FSharpResult<(EntityInfo<string, Versioned<Int64Version, T.MobileUserSession.State<Unit,
                Shared.MobileUserSession.Token>>>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>),
                    ViewError<
                        object, object, object, object, Unit
                    >>
                p;
            // FSharpResult tags Ok as 0 and Error as 1, so Tag 1 means the step failed. The error
            // value is rewrapped unchanged in the wider Result type, and no output is added to it.
            if (y.Tag == 1)
                p = FSharpResult<(
                    EntityInfo<string,
                    Versioned<Int64Version,
                        T.MobileUserSession.State<Unit, Shared.MobileUserSession.Token>>>,
                    ViewOutput<
                        EntityTarget, d, AppViewOutputValue<e, f>>),
                    ViewError<object, object, object, object, Unit>>.NewError(y.ErrorValue);
            else
            {
                // On success the entity is paired with o, the output the step wrote, so a caller
                // can read that output from the value as well as from the writer channel.
                var entityInfo = y.ResultValue;
                p = FSharpResult<(EntityInfo<string, Versioned<Int64Version, T.MobileUserSession
                    .State<Unit, Shared.MobileUserSession.Token>>>, ViewOutput<EntityTarget, d,
                        AppViewOutputValue<e, f>>),
                    ViewError<object, object, object, object, Unit>>.NewOk((entityInfo, o));
            }

            // worst.Output is the step's own output, so both branches report it unchanged in the
            // writer channel.
            return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
                FSharpResult<(EntityInfo<string, Versioned<Int64Version, T.MobileUserSession.State<Unit,
                        Shared.MobileUserSession.Token>>>,
                    ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>), ViewError<object, object,
                object, object, Unit>>>(p, worst.Output);
        }
    }

    /// <summary>
    /// Wraps a step whose success value is already an (EntityInfo, ViewOutput) pair, the shape
    /// SessionEntityWithOutput returns, and controls whether that step's written output stays in
    /// the writer channel.
    /// </summary>
    internal sealed class WithoutOutput<a, b, c, d, e, f> : FSharpFunc<
        ViewEnvironment<State, a, Identity, b, c>,
        Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
            FSharpResult<(EntityInfo<string, Versioned<Int64Version, T.MobileUserSession.State<
                    Unit, Shared.MobileUserSession.Token>>>,
    ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>), ViewError<object, object, object, object,
                Unit>>>>
    {
        /// <summary>
        /// Only stores the step. The step runs on each Invoke, not at construction.
        /// </summary>
        internal WithoutOutput(Reader<ViewEnvironment<State, a, Identity, b,
                c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
            FSharpResult<(EntityInfo<string, Versioned<Int64Version, T.MobileUserSession.State<
                    Unit, Shared.MobileUserSession.Token>>>,
    ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>), ViewError<object, object, object, object, Unit>>>> ma)
        {
            this.ma = ma;
        }

        /// <summary>
        /// Example: a step result of Ok((info, O)) that wrote O becomes Ok((info, O)) with an empty
        /// output. A step result of Error(err) that wrote O passes through with O still written.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
            FSharpResult<(EntityInfo<string, Versioned<Int64Version, T.MobileUserSession.State<
                    Unit, Shared.MobileUserSession.Token>>>,
    ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>), ViewError<object, object, object, object,
                Unit>>> Invoke(
            ViewEnvironment<State, a, Identity, b, c> environment)
        {
            var ma = this.ma.Reader.Invoke(environment);
            // On Ok the output channel is emptied, but the Ok value still holds whatever ViewOutput
            // the step paired into it, so that output stays available to the caller without being
            // emitted again. An error keeps its written output.
            return new Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
                FSharpResult<(EntityInfo<string, Versioned<Int64Version, T.MobileUserSession.State<
                        Unit, Shared.MobileUserSession.Token>>>,
    ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>), ViewError<object, object, object, object, Unit>>>(
                ma.Value, ma.Value.IsError ? ma.Output : Monoid.Empty<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>());
        }

        private readonly Reader<ViewEnvironment<State, a, Identity, b,
                c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
            FSharpResult<(EntityInfo<string, Versioned<Int64Version, T.MobileUserSession.State<
                    Unit, Shared.MobileUserSession.Token>>>,
    ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>), ViewError<object, object, object, object, Unit>>>> ma;
    }

    /// <summary>
    /// A constant function. Invoke ignores the environment and returns the stored Writer, both its
    /// session result and its output, on every call. It lifts an already computed session result
    /// into a step of the environment-reading type.
    /// </summary>
    internal sealed class ReturnSession<T0, b, c, d, e, f> : FSharpFunc<ViewEnvironment<State, T0, Identity, b,
        c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
            FSharpResult<Versioned<Int64Version,
                T.MobileUserSession.State<Unit, Shared.MobileUserSession.Token>>, ViewError<
                    object, object, object, object, Unit>>>>
    {
        internal ReturnSession(Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
            FSharpResult<Versioned<Int64Version,
                    T.MobileUserSession.State<Unit, Shared.MobileUserSession.Token>>,
                ViewError<object, object, object, object, Unit>>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// The environment parameter is present only to match the FSharpFunc signature and is never
        /// read.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version
            ,
            T.MobileUserSession.State<Unit, Shared.MobileUserSession.Token>
        >, ViewError<object, object, object, object,
            Unit>>> Invoke(
            ViewEnvironment<State, T0, Identity, b, c> environment) =>
            result;

        private readonly Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
            FSharpResult<Versioned<Int64Version,
                    T.MobileUserSession.State<Unit, Shared.MobileUserSession.Token>>,
                ViewError<object, object, object, object, Unit>>> result;
    }

    /// <summary>
    /// Like ReturnSession, but the stored result carries Unit on success. It fits a step that only
    /// signals success or an error, together with whatever output the stored Writer holds.
    /// </summary>
    internal sealed class ReturnUnit<T0, b, c, d, e, f> : FSharpFunc<ViewEnvironment<State, T0, Identity, b,
        c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
            FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>>
    {
        internal ReturnUnit(Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
            FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// Every call returns the same stored Writer, so any output it holds is reported again each
        /// time this step is invoked.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
            FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> Invoke(
            ViewEnvironment<State, T0, Identity, b, c> environment) =>
            result;

        private readonly Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
            FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> result;
    }

    /// <summary>
    /// Has the same type parameters, stored field and Invoke behaviour as ReturnSession. It returns
    /// the stored session Writer unchanged whatever environment is passed.
    /// </summary>
    internal sealed class ReturnSessionResult<T0, b, c, d, e, f> : FSharpFunc<ViewEnvironment<State, T0, Identity, b,
        c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
            FSharpResult<Versioned<Int64Version,
                T.MobileUserSession.State<Unit, Shared.MobileUserSession.Token>>, ViewError<
                    object, object, object, object, Unit>>>>
    {
        /// <summary>
        /// The Writer is fixed at construction. A different result or output needs a new instance.
        /// </summary>
        internal ReturnSessionResult(Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
            FSharpResult<Versioned<Int64Version,
                    T.MobileUserSession.State<Unit, Shared.MobileUserSession.Token>>,
                ViewError<object, object, object, object, Unit>>> result)
        {
            this.result = result;
        }

        public override Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<Versioned<Int64Version
            ,
            T.MobileUserSession.State<Unit, Shared.MobileUserSession.Token>
        >, ViewError<object, object, object, object,
            Unit>>> Invoke(
            ViewEnvironment<State, T0, Identity, b, c> environment) =>
            result;

        private readonly Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>,
            FSharpResult<Versioned<Int64Version,
                    T.MobileUserSession.State<Unit, Shared.MobileUserSession.Token>>,
                ViewError<object, object, object, object, Unit>>> result;
    }
}
