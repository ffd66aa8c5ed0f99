/*
 * Builds the steps that turn a reader of the in-call video view into a reader of an optional
 * action view. Each step is an F# function object that takes a view environment and returns a
 * writer pairing collected view output with a result. Each Map class runs the reader it holds
 * against the environment, then maps only an Ok value through a shared single-instance converter,
 * so Error values and the writer's output pass through unchanged. Chained in order, they lift
 * InCall into VideoCall, VideoCall into ActionView, and ActionView into ValueSome. The Return
 * classes are constant readers that ignore the environment, and WriteVideoCallActionView keeps a
 * view builder together with an environment.
 */
using System;
using System.Collections.Immutable;
using GarteNex.Mobile.App.Actions;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;
using AppShared = GarteNex.Mobile.App.Shared;
using ActionView = GarteNex.Mobile.App.Actions.View;
using VideoCall = GarteNex.Mobile.App.Actions.VideoCall.View;
using VideoCallInCall = GarteNex.Mobile.App.Actions.VideoCall.InCall.View;

namespace GarteNex.Mobile.App.Pages.Main {
public static partial class ViewModule
{
    /// <summary>
    /// Constant reader for the in-call view. The environment is ignored and the same writer
    /// instance is returned on every call, so its output and result are fixed when the object is
    /// built.
    /// </summary>
    [Serializable]
    internal sealed class ReturnInCall<TA, TB, TC, TD, TE, TF, TG, TError>
        : FSharpFunc<ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>>,
                     Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<VideoCallInCall, TError>>>
    {
        /// <summary>
        /// Writer that Invoke hands back unchanged; it already holds both the output and the Ok or
        /// Error result.
        /// </summary>
        public Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<VideoCallInCall, TError>> writer;

        internal ReturnInCall(Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<VideoCallInCall, TError>> writer)
        {
            this.writer = writer;
        }

        public override Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<VideoCallInCall, TError>> Invoke(
            ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>> _)
        {
            return writer;
        }
    }

    /// <summary>
    /// Stateless converter that wraps an in-call view as the InCall case of the video call view;
    /// the shared Instance spares each mapping step from allocating a new function.
    /// </summary>
    [Serializable]
    internal sealed class ToVideoCall : FSharpFunc<VideoCallInCall, VideoCall>
    {
        internal ToVideoCall()
        {
        }

        public override VideoCall Invoke(VideoCallInCall item)
        {
            return VideoCall.NewInCall(item);
        }

        internal static readonly ToVideoCall Instance = new ToVideoCall();
    }

    /// <summary>
    /// First lift in the chain: it runs the stored in-call reader, then converts an Ok value to a
    /// video call view.
    /// </summary>
    [Serializable]
    internal sealed class MapInCallToVideoCall<TA, TB, TC, TD, TE, TF, TG, TError>
        : FSharpFunc<ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>>,
                     Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<VideoCall, TError>>>
    {
        public Reader<ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>>,
                      Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<VideoCallInCall, TError>>> reader;

        internal MapInCallToVideoCall(
            Reader<ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>>,
                   Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<VideoCallInCall, TError>>> reader)
        {
            this.reader = reader;
        }

        public override Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<VideoCall, TError>> Invoke(
            ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>> environment)
        {
            // The inner reader must run first, because its writer supplies both the value to
            // convert and the output that has to survive the conversion.
            Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<VideoCallInCall, TError>> inner = reader.Reader.Invoke(environment);
            // Result mapping applies ToVideoCall only to Ok; an Error of type TError is carried
            // over as is. Reusing inner.Output means this step adds no output of its own.
            return new Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<VideoCall, TError>>(
                ResultModule.Map<VideoCallInCall, VideoCall, TError>(ToVideoCall.Instance, inner.Value),
                inner.Output);
        }
    }

    /// <summary>
    /// Wraps a video call view as the VideoCall case of the action view, the second conversion in
    /// the chain.
    /// </summary>
    [Serializable]
    internal sealed class ToActionView : FSharpFunc<VideoCall, ActionView>
    {
        internal ToActionView()
        {
        }

        public override ActionView Invoke(VideoCall item)
        {
            return ActionView.NewVideoCall(item);
        }

        internal static readonly ToActionView Instance = new ToActionView();
    }

    /// <summary>
    /// Same shape as MapInCallToVideoCall, one level up: it takes a reader yielding a VideoCall
    /// result and lifts that result to an ActionView.
    /// </summary>
    [Serializable]
    internal sealed class MapVideoCallToAction<TA, TB, TC, TD, TE, TF, TG, TError>
        : FSharpFunc<ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>>,
                     Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<ActionView, TError>>>
    {
        public Reader<ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>>,
                      Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<VideoCall, TError>>> reader;

        internal MapVideoCallToAction(
            Reader<ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>>,
                   Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<VideoCall, TError>>> reader)
        {
            this.reader = reader;
        }

        public override Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<ActionView, TError>> Invoke(
            ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>> environment)
        {
            Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<VideoCall, TError>> inner = reader.Reader.Invoke(environment);
            // For example, an inner Ok(InCall x) becomes Ok(VideoCall(InCall x)), while Error e
            // stays Error e with the same output.
            return new Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<ActionView, TError>>(
                ResultModule.Map<VideoCall, ActionView, TError>(ToActionView.Instance, inner.Value),
                inner.Output);
        }
    }

    /// <summary>
    /// Always produces ValueSome, so any result mapped through it is never ValueNone.
    /// </summary>
    [Serializable]
    internal sealed class ToSomeAction : FSharpFunc<ActionView, FSharpValueOption<ActionView>>
    {
        internal ToSomeAction()
        {
        }

        public override FSharpValueOption<ActionView> Invoke(ActionView item)
        {
            return FSharpValueOption<ActionView>.NewValueSome(item);
        }

        internal static readonly ToSomeAction Instance = new ToSomeAction();
    }

    /// <summary>
    /// Last lift in the chain: an Ok action becomes ValueSome of that action, which gives the same
    /// result type that ReturnOptionalAction yields as a constant.
    /// </summary>
    [Serializable]
    internal sealed class MapActionToSome<TA, TB, TC, TD, TE, TF, TG, TError>
        : FSharpFunc<ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>>,
                     Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<FSharpValueOption<ActionView>, TError>>>
    {
        public Reader<ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>>,
                      Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<ActionView, TError>>> reader;

        internal MapActionToSome(
            Reader<ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>>,
                   Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<ActionView, TError>>> reader)
        {
            this.reader = reader;
        }

        public override Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<FSharpValueOption<ActionView>, TError>> Invoke(
            ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>> environment)
        {
            Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<ActionView, TError>> inner = reader.Reader.Invoke(environment);
            return new Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<FSharpValueOption<ActionView>, TError>>(
                ResultModule.Map<ActionView, FSharpValueOption<ActionView>, TError>(ToSomeAction.Instance, inner.Value),
                inner.Output);
        }
    }

    /// <summary>
    /// Constant reader with the optional-action result type. Unlike MapActionToSome it runs no
    /// reader, so whatever the stored writer holds, ValueNone included, is returned as is.
    /// </summary>
    [Serializable]
    internal sealed class ReturnOptionalAction<TA, TB, TC, TD, TE, TF, TG, TError>
        : FSharpFunc<ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>>,
                     Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<FSharpValueOption<ActionView>, TError>>>
    {
        public Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<FSharpValueOption<ActionView>, TError>> writer;

        internal ReturnOptionalAction(Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<FSharpValueOption<ActionView>, TError>> writer)
        {
            this.writer = writer;
        }

        public override Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<FSharpValueOption<ActionView>, TError>> Invoke(
            ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>> _)
        {
            return writer;
        }
    }

    /// <summary>
    /// Constant reader with a unit result that ignores the environment; the only information it
    /// carries is the stored output and whether the result is Ok or Error.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnit<TA, TB, TC, TD, TE, TF, TG, TError>
        : FSharpFunc<ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>>,
                     Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<Unit, TError>>>
    {
        public Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<Unit, TError>> writer;

        internal ReturnUnit(Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<Unit, TError>> writer)
        {
            this.writer = writer;
        }

        public override Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<Unit, TError>> Invoke(
            ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>> _)
        {
            return writer;
        }
    }

    /// <summary>
    /// Behaves the same as ReturnUnit: it returns a fixed writer and leaves the environment unused.
    /// </summary>
    [Serializable]
    internal sealed class ReturnUnitOther<TA, TB, TC, TD, TE, TF, TG, TError>
        : FSharpFunc<ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>>,
                     Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<Unit, TError>>>
    {
        public Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<Unit, TError>> writer;

        internal ReturnUnitOther(Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<Unit, TError>> writer)
        {
            this.writer = writer;
        }

        public override Writer<ViewOutput<TE, TF, AppShared.AppViewOutputValue<ActionView, TG>>, FSharpResult<Unit, TError>> Invoke(
            ViewEnvironment<AppShared.State, TA, TB, TC, AppShared.AppViewEnvironmentValue<TD>> _)
        {
            return writer;
        }
    }

    [Serializable]
    internal sealed partial class WriteVideoCallActionView<a, b, c, d, e, f, g, h>
        : FSharpFunc<FSharpValueOption<ActionView>,
                     Writer<ViewOutput<e, f, AppShared.AppViewOutputValue<ActionView, g>>, FSharpResult<Unit, h>>>
    {
        /// <summary>
        /// Builder received by the constructor, kept together with the captured environment.
        /// </summary>
        public ViewInfo.Builder dvm;

        /// <summary>
        /// Environment captured at construction. The function's own argument is the optional
        /// action, not an environment, so the environment has to come from this field.
        /// </summary>
        public ViewEnvironment<AppShared.State, a, b, c, AppShared.AppViewEnvironmentValue<d>> environment;

        internal WriteVideoCallActionView(ViewInfo.Builder builder, ViewEnvironment<AppShared.State, a, b, c, AppShared.AppViewEnvironmentValue<d>> environment)
        {
            this.dvm = builder;
            this.environment = environment;
        }
    }
}
}
