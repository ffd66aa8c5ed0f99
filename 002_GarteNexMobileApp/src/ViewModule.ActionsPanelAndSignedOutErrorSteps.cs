/*
 * Small function objects for the view layer, each mapping a view environment to a Writer that
 * pairs a Result value with accumulated view output. Some run a stored reader and reshape its
 * success value. SignedOutLocationAsOk lifts a bare Location into Ok with empty output, and
 * SignedOutActionsPanelAsSome wraps an Ok actions view in ValueSome while passing its output and
 * any ViewError through unchanged. Others ignore the environment and hand back a writer fixed at
 * construction. Two stateless singletons, deb and dec, do the per-value conversions: deb into an
 * optional view, and dec into the error branch of an inner Result.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    internal sealed partial class SignedOutLocationAsOk<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Location, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// The reader in ma yields a plain Location, not a writer, so there is no earlier output to
        /// keep. The location is always wrapped in Ok, and ViewError is never produced by this
        /// step.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Location, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            Location location;
            location = this.ma.Reader.Invoke(environment);
            // Monoid.Empty gives the identity ViewOutput, so when this writer's output is combined
            // with others' it adds no entries.
            return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Location, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>(FSharpResult<Location, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>.NewOk(location), Monoid.Empty<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>>());
        }
    }

    [global::System.Serializable]
    internal sealed class SignedOutActionsViewAsSome : FSharpFunc<Actions.View, FSharpValueOption<Actions.View>>
    {
        /// <summary>
        /// Invoke reads no fields, so this one shared instance serves every caller;
        /// SignedOutActionsPanelAsSome passes it to ResultModule.Map as the mapping function.
        /// </summary>
        internal static readonly SignedOutActionsViewAsSome deb = new SignedOutActionsViewAsSome();

        [DebuggerNonUserCode]
        internal SignedOutActionsViewAsSome()
        {
        }

        /// <summary>
        /// Always returns ValueSome of the given view and never ValueNone, so a panel that reaches
        /// this point is always reported as present.
        /// </summary>
        public override FSharpValueOption<Actions.View> Invoke(Actions.View Item)
        {
            FSharpValueOption<Actions.View> result;
            result = FSharpValueOption<Actions.View>.NewValueSome(Item);
            return result;
        }
    }

    [global::System.Serializable]
    internal sealed class SignedOutActionsPanelAsSome<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Reader whose Ok value is a bare Actions.View; Invoke widens that value to an optional
        /// view without touching the reader's output.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>> ma;

        [DebuggerNonUserCode]
        internal SignedOutActionsPanelAsSome(Reader<ViewEnvironment<State, Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>> ma)
        {
            this.ma = ma;
        }

        /// <summary>
        /// Runs the reader once against the environment, then maps only the result. For example,
        /// Ok(view) becomes Ok(ValueSome view), while Error(err) stays Error(err) with the same
        /// ViewError.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
        {
            Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Actions.View, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>> written;
            written = this.ma.Reader.Invoke(environment);
            // written.Output is reused as is, so any view output recorded by the reader survives
            // the conversion whether the result is Ok or Error.
            return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>(ResultModule.Map<Actions.View, FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>(SignedOutActionsViewAsSome.deb, written.Value), written.Output);
        }
    }

    [global::System.Serializable]
    internal sealed class SignedOutNoActionsPanel<d, e, f, T3, c, b> : FSharpFunc<ViewEnvironment<State, Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Writer returned verbatim on every call; it carries both the optional-panel result and
        /// the output to emit.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>> a;

        [DebuggerNonUserCode]
        internal SignedOutNoActionsPanel(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>> a)
        {
            this.a = a;
        }

        /// <summary>
        /// The environment argument is ignored, so every invocation yields the same writer instance
        /// with the same result and output, whatever the state, location or identity.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpValueOption<Actions.View>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<T3>> _arg1)
        {
            return this.a;
        }
    }

    [global::System.Serializable]
    internal sealed class SignedOutRecordedActionWriter<d, e, f, T3, c, b> : FSharpFunc<ViewEnvironment<State, Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Microsoft.FSharp.Core.Unit, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Writer with a Unit result, returned unchanged on each call, so its output is recorded
        /// once per invocation by whatever combines the results.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Microsoft.FSharp.Core.Unit, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>> a;

        [DebuggerNonUserCode]
        internal SignedOutRecordedActionWriter(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Microsoft.FSharp.Core.Unit, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>> a)
        {
            this.a = a;
        }

        /// <summary>
        /// Ignores the environment entirely. The result and output depend only on the writer passed
        /// to the constructor.
        /// </summary>
        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Microsoft.FSharp.Core.Unit, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<T3>> _arg1)
        {
            return this.a;
        }
    }

    /// <summary>
    /// Same shape as SignedOutRecordedActionWriter: a constant function returning the stored Unit-result writer for any
    /// environment.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SignedOutNoActionWriter<d, e, f, T3, c, b> : FSharpFunc<ViewEnvironment<State, Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Microsoft.FSharp.Core.Unit, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Microsoft.FSharp.Core.Unit, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>> a;

        [DebuggerNonUserCode]
        internal SignedOutNoActionWriter(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Microsoft.FSharp.Core.Unit, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>> a)
        {
            this.a = a;
        }

        public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<Microsoft.FSharp.Core.Unit, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<T3>> _arg1)
        {
            return this.a;
        }
    }

    [global::System.Serializable]
    internal sealed class SignedOutViewAsErrorView : FSharpFunc<WhenNotAuthenticated.View, FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>>
    {
        /// <summary>
        /// Shared stateless instance; Invoke keeps no state between calls, so one object is enough.
        /// </summary>
        internal static readonly SignedOutViewAsErrorView dec = new SignedOutViewAsErrorView();

        [DebuggerNonUserCode]
        internal SignedOutViewAsErrorView()
        {
        }

        /// <summary>
        /// Always builds the Error branch; the Ok branch holding an Identified OkView is never
        /// produced here. For example, a signed-out view v becomes
        /// Error(ErrorView.WhenNotAuthenticated v).
        /// </summary>
        public override FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView> Invoke(WhenNotAuthenticated.View _arg5)
        {
            WhenNotAuthenticated.View view;
            FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView> result;
            view = _arg5;
            // The view is wrapped in the WhenNotAuthenticated case of ErrorView, so the inner
            // Result's error side can tell this signed-out case apart from other error views.
            result = FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>.NewError(ErrorView.NewWhenNotAuthenticated(view));
            return result;
        }
    }

    [global::System.Serializable]
    internal sealed partial class SignedOutReaderAsErrorResult<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<FSharpResult<Identified<Shared.AuthenticatedIdentity, OkView>, ErrorView>, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>>
    {
        /// <summary>
        /// Reader whose Ok value is a WhenNotAuthenticated.View. This class's own result type nests
        /// the inner Result of Identified OkView or ErrorView, the same shape dec produces, inside
        /// the outer ViewError result. That keeps a view-evaluation failure separate from the
        /// signed-out error view.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Reader<ViewEnvironment<State, Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<WhenNotAuthenticated.View, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>> ma;

        /// <summary>
        /// Stores the reader without running it, so no environment is read and no output is
        /// produced until the function is invoked.
        /// </summary>
        [DebuggerNonUserCode]
        internal SignedOutReaderAsErrorResult(Reader<ViewEnvironment<State, Location, Shared.Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<WhenNotAuthenticated.View, ViewError<EntityStatusView<Microsoft.FSharp.Core.Unit>, EntityStatusView<string>, d, e, f>>>> ma)
        {
            this.ma = ma;
        }
    }
}
