/*
 * Adapts readers and writers that run over a view environment whose inner value is Unit. A stored
 * header environment can be swapped into that inner value so that a header-specific reader can run
 * on the same State, Location, Identity and Now. Other steps pull the inner value back out and
 * wrap it as an Ok writer result with empty output, or ignore the environment and return a writer
 * fixed at construction. All of these classes are function objects whose constructors capture the
 * state that Invoke needs. The actions-view builder class captures a builder and an environment
 * for later use.
 */
namespace GarteNex.Mobile.App
{
#pragma warning disable
    using System;
    using Microsoft.FSharp.Core;
    using GarteNex.Mobile.App.Shared;
    using GarteNex.Platform.Domain;
    using GarteNex.Platform.Mvu;
    using HeaderEnvironment = GarteNex.Mobile.App.Shared.Header.Environment;
    using ActionsView = GarteNex.Mobile.App.Actions.View;
    using UnitViewEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
    using HeaderViewEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<GarteNex.Mobile.App.Shared.Header.Environment>>;
    using AppViewOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
    using HeaderViewWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Header.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;
    using HeaderViewReader = GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<GarteNex.Mobile.App.Shared.Header.Environment>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Header.View, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>>;
    using EnvironmentValueReader = GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.Identity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
    using EnvironmentValueResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>;
    using EnvironmentValueWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;
    using UnitWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;

    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class ViewModule
    {
        /// <summary>
        /// Bridges a unit-valued environment to a reader that needs the header-valued one, and
        /// returns that reader's writer unchanged.
        /// </summary>
        [Serializable]
        internal sealed class ApplyHeaderEnvironment : FSharpFunc<UnitViewEnvironment, HeaderViewWriter>
        {
            /// <summary>
            /// Captured once at construction, and passed to ConstantHeaderEnvironment on every
            /// Invoke, so each call uses this same instance as its starting point.
            /// </summary>
            public HeaderEnvironment headerEnvironment;
            /// <summary>
            /// The reader's function only accepts the header-valued environment, which is why
            /// Invoke must rebuild the environment before calling it.
            /// </summary>
            public HeaderViewReader reader;

            internal ApplyHeaderEnvironment(HeaderEnvironment headerEnvironment, HeaderViewReader reader)
            {
                this.headerEnvironment = headerEnvironment;
                this.reader = reader;
            }

            public override HeaderViewWriter Invoke(UnitViewEnvironment environment)
            {
                // The function is taken out of the reader first. It is not run until the new
                // environment exists, because it cannot take the unit-valued one.
                FSharpFunc<HeaderViewEnvironment, HeaderViewWriter> run = reader.Reader;
                AppViewEnvironmentValue<Unit> value = environment.Value;
                // A new adapter is built on each call. The Unit it receives carries no
                // information, so the header environment it yields depends only on the captured
                // field.
                FSharpFunc<Unit, HeaderEnvironment> getHeaderEnvironment = new ConstantHeaderEnvironment<Unit>(headerEnvironment);
                // Only the inner value changes: Language, CanMakeVideoCall and
                // NotificationToken are passed through from the unit-valued context, and the new inner
                // value is what ConstantHeaderEnvironment gives for the old unit value.
                var headerValue = new AppViewEnvironmentValue<HeaderEnvironment>(value.Language, value.CanMakeVideoCall, value.NotificationToken, getHeaderEnvironment.Invoke(value.Value));
                // State, Location, Identity and Now are copied field by field, and only the value
                // slot differs. Any output or error in the returned writer comes from the header
                // reader alone, because nothing here adds to it.
                return run.Invoke(new HeaderViewEnvironment(environment.State, environment.Location, environment.Identity, environment.Now, headerValue));
            }
        }

        /// <summary>
        /// Projects the inner environment value. It holds no fields, so one shared instance serves
        /// every caller.
        /// </summary>
        [Serializable]
        internal sealed class GetEnvironmentValue : FSharpFunc<UnitViewEnvironment, AppViewEnvironmentValue<Unit>>
        {
            /// <summary>
            /// A single instance is enough, because Invoke reads only its argument.
            /// </summary>
            internal static readonly GetEnvironmentValue Instance = new GetEnvironmentValue();

            internal GetEnvironmentValue()
            {
            }

            public override AppViewEnvironmentValue<Unit> Invoke(UnitViewEnvironment viewEnvironment)
            {
                // Returns the whole inner value, so Language, CanMakeVideoCall and
                // NotificationToken come back along with the Unit payload.
                return viewEnvironment.Value;
            }
        }

        /// <summary>
        /// Turns a reader that yields a plain environment value into one that yields a writer, so
        /// it can be chained with the other writer-producing steps.
        /// </summary>
        [Serializable]
        internal sealed class LiftEnvironmentValue : FSharpFunc<UnitViewEnvironment, EnvironmentValueWriter>
        {
            /// <summary>
            /// Runs on each Invoke against the same environment that Invoke receives.
            /// </summary>
            public EnvironmentValueReader valueReader;

            internal LiftEnvironmentValue(EnvironmentValueReader valueReader)
            {
                this.valueReader = valueReader;
            }

            public override EnvironmentValueWriter Invoke(UnitViewEnvironment environment)
            {
                // Nothing here catches an exception, so a throwing reader fails the whole call
                // instead of giving an Error result.
                AppViewEnvironmentValue<Unit> value = valueReader.Reader.Invoke(environment);
                // The result is built with NewOk only, so this step never produces a ViewError.
                // Its output slot is Monoid.Empty<AppViewOutput>(), not anything read from the
                // environment.
                return new EnvironmentValueWriter(EnvironmentValueResult.NewOk(value), Monoid.Empty<AppViewOutput>());
            }
        }

        /// <summary>
        /// Ignores the environment and returns the same writer on every call, so both its result
        /// and its output are fixed when the object is built.
        /// </summary>
        [Serializable]
        internal sealed class FirstConstantWriter : FSharpFunc<UnitViewEnvironment, UnitWriter>
        {
            /// <summary>
            /// The stored writer is returned as the same reference on each Invoke, not rebuilt.
            /// </summary>
            public UnitWriter writer;

            internal FirstConstantWriter(UnitWriter writer)
            {
                this.writer = writer;
            }

            /// <summary>
            /// The argument is unused, so this step gives the same answer for any state, location,
            /// identity or time.
            /// </summary>
            public override UnitWriter Invoke(UnitViewEnvironment _arg1)
            {
                return writer;
            }
        }

        /// <summary>
        /// Has the same shape and behaviour as FirstConstantWriter: it returns its captured writer
        /// whatever environment it is given.
        /// </summary>
        [Serializable]
        internal sealed class SecondConstantWriter : FSharpFunc<UnitViewEnvironment, UnitWriter>
        {
            /// <summary>
            /// Set only by the constructor. Replacing the field afterwards changes what every later
            /// Invoke returns.
            /// </summary>
            public UnitWriter writer;

            internal SecondConstantWriter(UnitWriter writer)
            {
                this.writer = writer;
            }

            public override UnitWriter Invoke(UnitViewEnvironment _arg1)
            {
                return writer;
            }
        }

        [Serializable]
        internal sealed partial class BuildActionsView : FSharpFunc<ActionsView, UnitWriter>
        {
            /// <summary>
            /// Captured together with the environment, so that the function needs only an actions
            /// view as its argument.
            /// </summary>
            public ViewInfo.Builder builder;
            /// <summary>
            /// The unit-valued environment is fixed at construction rather than passed per call.
            /// The same environment applies to every actions view this instance is given.
            /// </summary>
            public UnitViewEnvironment environment;

            internal BuildActionsView(ViewInfo.Builder builder, UnitViewEnvironment environment)
            {
                this.builder = builder;
                this.environment = environment;
            }
        }
    }
}
