/*
 * Adapts view steps so they fit F# function shapes where each step maps a view environment to a
 * Domain.Writer that pairs a view output with a Result whose error side is Mvu.ViewError.
 * ActionReaderAsOptionalForValueViewInfo runs a wrapped reader and lifts its successful
 * Actions.View into ValueSome through the shared PickedActionAsValueSome instance. The Constant
 * classes ignore the environment and hand back a stored writer.
 * SignedOutViewAsErrorForPickedAction turns a signed-out view into the Error branch of a result
 * over identified OK views, and SignedOutReaderAsErrorForPickedAction holds a reader producing
 * such signed-out views. The singletons hold no fields, and each other class holds one field set
 * in its constructor.
 */
namespace GarteNex.Mobile.App;

using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

using Domain = GarteNex.Platform.Domain;
using Mvu = GarteNex.Platform.Mvu;

public static partial class ViewModule
{
    #region

    /// <summary>
    /// Mapper that wraps an action in ValueSome, so a required action can fill a slot typed as an
    /// optional one.
    /// </summary>
    [Serializable]
    internal sealed class PickedActionAsValueSome : FSharpFunc<Actions.View, FSharpValueOption<Actions.View>>
    {
        /// <summary>
        /// The class has no fields, so this one instance can serve every caller, including the
        /// Result mapping in ActionReaderAsOptionalForValueViewInfo.Invoke.
        /// </summary>
        internal static readonly PickedActionAsValueSome dal = new PickedActionAsValueSome();

        [DebuggerNonUserCode]
        internal PickedActionAsValueSome()
        {
        }

        /// <summary>
        /// Never yields ValueNone: an action X always comes back as ValueSome X.
        /// </summary>
        public override FSharpValueOption<Actions.View> Invoke(Actions.View Item)
        {
            return Microsoft.FSharp.Core.FSharpValueOption<Actions.View>.NewValueSome(Item);
        }
    }

    /// <summary>
    /// Runs a reader that yields a required Actions.View and gives back the same writer shape with
    /// the success value made optional.
    /// </summary>
    [System.Serializable]
    internal sealed class ActionReaderAsOptionalForValueViewInfo<d, e, f, a, b, c> : FSharpFunc<Mvu.ViewEnvironment<Shared.State,
            Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>,
        Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>,
            Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Wrapped step; on success its writer's Result holds a plain Actions.View.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                Shared.AppViewEnvironmentValue<a>>,
            Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View,
                Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>> ma;

        /// <summary>
        /// Only stores the reader; nothing runs until Invoke is called with an environment.
        /// </summary>
        [DebuggerNonUserCode]
        internal ActionReaderAsOptionalForValueViewInfo(
            Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                    Shared.AppViewEnvironmentValue<a>>,
                Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View,
                    Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>> ma)
        {
            this.ma = ma;
        }

        public override Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>,
            Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>> Invoke(
            Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                Shared.AppViewEnvironmentValue<a>>
                environment)
        {
            // The inner reader is run once per Invoke with the caller's environment, and nothing
            // is cached between calls.
            Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View,
                Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>> g =
                ma.Reader.Invoke(environment);

            // ResultModule.Map touches only the Ok case, so Ok v becomes Ok (ValueSome v) while
            // Error e passes through unchanged; g.Output is reused as is, so whatever output the
            // inner step wrote is kept.
            return new Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
                FSharpResult<FSharpValueOption<Actions.View>,
                    Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>(
                Microsoft.FSharp.Core.ResultModule.Map(PickedActionAsValueSome.dal, g.Value),
                g.Output);
        }
    }

    /// <summary>
    /// Step whose result does not depend on the environment: every call returns the writer given to
    /// the constructor.
    /// </summary>
    [System.Serializable]
    internal sealed class ConstantOptionalActionForValueViewInfo<d, e, f, T3, b, c> : FSharpFunc<Mvu.ViewEnvironment<Shared.State,
            Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<T3>>,
        Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>,
            Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Stored writer returned by every Invoke, with an already optional action in its Result.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public
            Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>,
                Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>> a;

        [DebuggerNonUserCode]
        internal ConstantOptionalActionForValueViewInfo(
            Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>,
                Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>> a)
        {
            this.a = a;
        }

        /// <summary>
        /// The environment argument is ignored, so two different environments get the same object,
        /// including the same view output.
        /// </summary>
        public override Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>,
            Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>> Invoke(
            Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                Shared.AppViewEnvironmentValue<T3>>
                _arg1)
        {
            return a;
        }
    }

    /// <summary>
    /// Constant step like ConstantOptionalActionForValueViewInfo, but its Result carries Unit, so
    /// it contributes output or an error and no value.
    /// </summary>
    [System.Serializable]
    internal sealed class ConstantPickedActionUnitStep<d, e, f, T3, b, c> : FSharpFunc<Mvu.ViewEnvironment<Shared.State,
            Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<T3>>,
        Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit,
            Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Writer returned unchanged by every Invoke.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
            FSharpResult<Unit, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>> a;

        [DebuggerNonUserCode]
        internal ConstantPickedActionUnitStep(
            Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
                FSharpResult<Unit, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f
                >>> a)
        {
            this.a = a;
        }

        /// <summary>
        /// Ignores the environment; the success value is Unit, so any effect lies in the writer's
        /// output or its Error case.
        /// </summary>
        public override Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
            FSharpResult<Unit, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>
            Invoke(
                Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                    Shared.AppViewEnvironmentValue<T3>>
                    _arg1)
        {
            return a;
        }
    }

    /// <summary>
    /// Same shape as ConstantPickedActionUnitStep: a constant Unit-result view that does not depend on the environment.
    /// </summary>
    [System.Serializable]
    internal sealed class ConstantPickedActionUnitStepForOptionalActionAndErrorView<d, e, f, T3,
            b, c> : FSharpFunc<Mvu.ViewEnvironment<Shared.State,
            Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<T3>>,
        Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<Unit,
            Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Writer handed back by every Invoke, set once in the constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
            FSharpResult<Unit, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>> a;

        [DebuggerNonUserCode]
        internal ConstantPickedActionUnitStepForOptionalActionAndErrorView(
            Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
                FSharpResult<Unit, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f
                >>> a)
        {
            this.a = a;
        }

        public override Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
            FSharpResult<Unit, Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>
            Invoke(
                Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                    Shared.AppViewEnvironmentValue<T3>>
                    _arg1)
        {
            // The same instance comes back each time, whatever environment is passed.
            return a;
        }
    }

    /// <summary>
    /// Turns a signed-out view into the Error branch of a result whose Ok branch would be an
    /// identified authenticated OK view.
    /// </summary>
    [System.Serializable]
    internal sealed class SignedOutViewAsErrorForPickedAction : FSharpFunc<WhenNotAuthenticated.View,
        FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>
    {
        /// <summary>
        /// Holds no fields, so one shared instance is enough.
        /// </summary>
        internal static readonly SignedOutViewAsErrorForPickedAction dam = new SignedOutViewAsErrorForPickedAction();

        [DebuggerNonUserCode]
        internal SignedOutViewAsErrorForPickedAction()
        {
        }

        /// <summary>
        /// Always builds an Error and never an Ok; the type of the Ok branch only has to match the
        /// surrounding result type.
        /// </summary>
        public override FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>
            Invoke(WhenNotAuthenticated.View _arg5)
        {
            // The view is taken as given, without inspection or checks.
            WhenNotAuthenticated.View a = _arg5;
            // The signed-out view is placed in the WhenNotAuthenticated case of ErrorView, so
            // later code can tell this error apart from other ErrorView cases.
            return Microsoft.FSharp.Core.FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>,
                ErrorView>.NewError(ErrorView.NewWhenNotAuthenticated(a));
        }
    }

    [System.Serializable]
    internal sealed partial class SignedOutReaderAsErrorForPickedAction<d, e, f, a, b, c> : FSharpFunc<Mvu.ViewEnvironment<Shared.State,
            Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<a>>,
        Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>,
            FSharpResult<FSharpResult<Domain.Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>,
                Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Wrapped reader whose Ok value is a signed-out view; the outer Result of this function
        /// type nests the same Result that SignedOutViewAsErrorForPickedAction builds from such a
        /// view, beneath the ViewError layer.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                Shared.AppViewEnvironmentValue<a>>,
            Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<WhenNotAuthenticated.View,
                Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>> ma;

        /// <summary>
        /// Only stores the reader; the environment is supplied later when the function is invoked.
        /// </summary>
        [DebuggerNonUserCode]
        internal SignedOutReaderAsErrorForPickedAction(
            Domain.Reader<Mvu.ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset,
                    Shared.AppViewEnvironmentValue<a>>,
                Domain.Writer<Mvu.ViewOutput<Shared.EntityTarget, b, Shared.AppViewOutputValue<Actions.View, c>>, FSharpResult<WhenNotAuthenticated.View,
                    Mvu.ViewError<Mvu.EntityStatusView<Unit>, Mvu.EntityStatusView<string>, d, e, f>>>> ma)
        {
            // Set once here and not reassigned.
            this.ma = ma;
        }
    }

    #endregion
}
