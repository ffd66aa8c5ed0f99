/*
 * Function objects over a ViewEnvironment, each taking the environment and returning either its
 * State or a Writer that pairs an FSharpResult with ViewOutput. GetState projects the State out of
 * the environment. ReadState runs a Reader over the environment and lifts the State it gets into
 * an Ok result with empty output. The Return classes hand back a Writer fixed at construction,
 * whatever environment they receive. LoadMessage and BindMessageState carry an OnlineMessage key
 * and Readers as fields set once by their constructors. All result types share one ViewError
 * shape, so any step's Error has the same type as any other's.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App.Actions.Chat.Messages.Item;

public static partial class ViewModule
{
    /// <summary>
    /// Constant step with a Unit result. Whatever environment it is applied to, it returns the
    /// Writer it was built with, so its Ok or Error and its output are fixed at construction.
    /// Serializable marks the type for .NET serialization, and the captured Writer is its only
    /// instance state.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnit<g, h, i, T3, b, c, d, e, f> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, T3, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>>>
    {
        /// <summary>
        /// This is the Writer that Invoke hands back, and DebuggerBrowsable hides it from debugger
        /// variable windows. The field is public and not readonly, so assigning it after
        /// construction changes what every later call returns.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>> result;

        /// <summary>
        /// DebuggerNonUserCode lets the debugger step over this constructor. It stores the argument
        /// as given, without any check.
        /// </summary>
        [DebuggerNonUserCode]
        internal ReturnUnit(GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// The environment parameter is ignored. Two calls with different states both return the
        /// one stored Writer, so this step reads nothing from the view state.
        /// </summary>
        public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, T3, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c> _arg1)
        {
            return result;
        }
    }

    /// <summary>
    /// Projection from a ViewEnvironment to its State, written as an FSharpFunc so it can be passed
    /// wherever an F# function value is expected. It captures nothing, so one shared instance per
    /// set of type arguments serves every call.
    /// </summary>
    [Serializable]
    internal sealed class GetState<a, b, c> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Mobile.App.Shared.State>
    {
        /// <summary>
        /// This is the shared instance. Static readonly fields of a generic class exist once per
        /// closed type, so GetState&lt;A,B,C&gt; and GetState&lt;A,B,D&gt; each get their own
        /// Instance.
        /// </summary>
        internal static readonly GetState<a, b, c> Instance = new GetState<a, b, c>();

        /// <summary>
        /// The constructor is empty because the type has no fields to set. Instance is created with
        /// it once per closed type.
        /// </summary>
        [DebuggerNonUserCode]
        internal GetState()
        {
        }

        /// <summary>
        /// Returns the environment's State property directly, with no result wrapper and no output.
        /// ReadState below instead lifts a State into the Writer-and-result form.
        /// </summary>
        public override GarteNex.Mobile.App.Shared.State Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c> viewEnvironment)
        {
            return viewEnvironment.State;
        }
    }

    /// <summary>
    /// Lifts a plain State-reading Reader into the Writer-and-result form the other steps here use.
    /// This puts a State read in the same shape as steps that can end in Error or carry output.
    /// </summary>
    [Serializable]
    internal sealed class ReadState<g, h, i, a, b, c, d, e, f> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.State, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>>>
    {
        /// <summary>
        /// Reader whose Reader property maps the environment to its State. GetState.Instance has
        /// exactly that function signature.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Mobile.App.Shared.State> ma;

        /// <summary>
        /// Keeps the Reader for later Invoke calls. Nothing is evaluated here, so the state is read
        /// at call time, not at construction.
        /// </summary>
        [DebuggerNonUserCode]
        internal ReadState(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Mobile.App.Shared.State> ma)
        {
            this.ma = ma;
        }

        /// <summary>
        /// Each call reads the State, wraps it in Ok and pairs it with empty output. This step
        /// therefore never yields an Error and never adds output.
        /// </summary>
        public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.State, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c> environment)
        {
            // The Reader is evaluated against the environment passed in now. A later call with a
            // newer State in its environment returns that newer State.
            GarteNex.Mobile.App.Shared.State state = ma.Reader.Invoke(environment);
            // The result is always Ok, since no branch in this method builds an Error. The
            // ViewError type arguments g, h and i only fix the result's type so it matches the
            // other steps.
            Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.State, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>> okState = Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.State, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>.NewOk(state);
            // This is the monoid's identity element for ViewOutput. Combining it with any other
            // output leaves that output unchanged, so this step contributes nothing when outputs
            // are appended.
            GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>> noOutput = GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>>();
            // The constructor takes the result first and the output second. The two types differ,
            // so swapping them would not compile.
            return new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.State, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>>(okState, noOutput);
        }
    }

    [Serializable]
    internal sealed partial class LoadMessage<g, h, i, a, b, c, d, e, f> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Mvu.EntityInfo<string, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>>>
    {
        /// <summary>
        /// This step's result is an EntityInfo over a string and the OnlineMessage state versioned
        /// by Int64Version. It keeps the message key and two Readers over one environment type as
        /// public fields, hidden from debugger windows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public GarteNex.Shared.OnlineMessage.Key key;

        /// <summary>
        /// Reader that ends in a Unit result. When run it yields a Writer whose result is Ok of
        /// Unit or a ViewError, so it reports success or failure and carries no value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>>> ma;

        /// <summary>
        /// Reader that ends in a State result, the same shape ReadState produces.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.State, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>>> mb;

        /// <summary>
        /// Assigns the key and both Readers as given. Both Readers share the environment type
        /// arguments a, b and c and the output type arguments d, e and f. So they can be run
        /// against one environment and their outputs combined into one ViewOutput type.
        /// </summary>
        [DebuggerNonUserCode]
        internal LoadMessage(GarteNex.Shared.OnlineMessage.Key key, GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>>> ma, GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.State, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>>> mb)
        {
            this.key = key;
            this.ma = ma;
            this.mb = mb;
        }
    }

    /// <summary>
    /// Constant step for the versioned message state, following the same pattern as ReturnUnit. Its
    /// Ok value is Versioned of Int64Version over the OnlineMessage state rather than Unit. Invoke
    /// returns the Writer given to the constructor and ignores the environment.
    /// </summary>
    [Serializable]
    internal sealed class ReturnMessageState<g, h, i, T3, b, c, d, e, f> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, T3, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>>>
    {
        /// <summary>
        /// This is the fixed Writer. Whether it holds Ok or Error, and what output it carries, is
        /// decided by whoever constructs the object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>> result;

        /// <summary>
        /// Stores the Writer without inspecting its result or output.
        /// </summary>
        [DebuggerNonUserCode]
        internal ReturnMessageState(GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// Returns the stored Writer for every environment and never reads the argument. The State
        /// inside the environment has no effect on the message state returned.
        /// </summary>
        public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, T3, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c> _arg1)
        {
            return result;
        }
    }

    /// <summary>
    /// Same shape and behaviour as ReturnUnit. A Unit-result Writer is fixed at construction and
    /// returned for any environment it is applied to.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnitThen<g, h, i, T3, b, c, d, e, f> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, T3, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>>>
    {
        /// <summary>
        /// The captured Writer, public and hidden from debugger windows like the other fields in
        /// this file.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>> result;

        /// <summary>
        /// Takes the Writer as is; the debugger steps over this constructor.
        /// </summary>
        [DebuggerNonUserCode]
        internal ReturnUnitThen(GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>> result)
        {
            this.result = result;
        }

        /// <summary>
        /// Ignores the environment and returns the stored Writer, so its Ok or Error and its output
        /// are the same on every call.
        /// </summary>
        public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>> Invoke(GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, T3, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c> _arg1)
        {
            return result;
        }
    }

    [Serializable]
    internal sealed partial class BindMessageState<g, h, i, a, b, c, d, e, f> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>>>
    {
        /// <summary>
        /// This step has a versioned message-state result and keeps two Readers over one
        /// environment type. This field, ma, ends in a Unit result that only signals success or a
        /// ViewError.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>>> ma;

        /// <summary>
        /// Reader whose Ok value has the same Versioned Int64Version OnlineMessage state type as
        /// this class's own result. It also shares this class's ViewError type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>>> mb;

        /// <summary>
        /// The constructor only assigns the two Readers; neither of them is run here.
        /// </summary>
        [DebuggerNonUserCode]
        internal BindMessageState(GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>>> ma, GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>>> mb)
        {
            this.ma = ma;
            this.mb = mb;
        }
    }

    [Serializable]
    internal sealed partial class ReturnMessageStateThen<g, h, i, T3, b, c, d, e, f> : FSharpFunc<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, T3, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>>>
    {
        /// <summary>
        /// Holds a Writer with a versioned OnlineMessage state result, the same type
        /// ReturnMessageState returns. Its environment's second type argument is named T3, as in
        /// the Return classes, rather than a.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>> result;

        /// <summary>
        /// Assigns the Writer as given, with no check on whether it holds Ok or Error.
        /// </summary>
        [DebuggerNonUserCode]
        internal ReturnMessageStateThen(GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, i>>> result)
        {
            this.result = result;
        }
    }
}
