using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;

namespace GarteNex.Mobile.App.Actions.Chat.Messages.Item
{
    using AppState = GarteNex.Mobile.App.Shared.State;
    using Identity = GarteNex.Mobile.App.Shared.AuthenticatedIdentity;
    using Message = GarteNex.T.OnlineMessage.OnlineMessage<GarteNex.Shared.PhoneNumber, AddressView, GarteNex.Shared.Employee.Key>;
    using SentMessage = GarteNex.T.OnlineMessage.SentOnlineMessage<GarteNex.Shared.PhoneNumber, GarteNex.Shared.Employee.Key>;

    public static partial class ViewModule
    {
        /// <summary>
        /// Reader that never reads its environment and always returns the writer it was built with.
        /// This lifts an already known unit result, including its output and any error, into the
        /// reader pipeline.
        /// </summary>
        [Serializable]
        internal sealed class ReturnUnitResult<TDetail, TCode, TTime, TInput, TFlag, TNow, TKey, TModel, TValue> : FSharpFunc<ViewEnvironment<AppState, TInput, Identity, TFlag, TNow>, Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>>>
        {
            public Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>> writer;

            internal ReturnUnitResult(Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>> writer)
            {
                this.writer = writer;
            }

            public override Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>> Invoke(ViewEnvironment<AppState, TInput, Identity, TFlag, TNow> environment)
            {
                return writer;
            }
        }

        /// <summary>
        /// Behaves exactly like ReturnUnitResult: the environment is ignored and the stored writer
        /// is returned on every call.
        /// </summary>
        [Serializable]
        internal sealed class ReturnOtherUnitResult<TDetail, TCode, TTime, TInput, TFlag, TNow, TKey, TModel, TValue> : FSharpFunc<ViewEnvironment<AppState, TInput, Identity, TFlag, TNow>, Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>>>
        {
            public Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>> writer;

            internal ReturnOtherUnitResult(Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>> writer)
            {
                this.writer = writer;
            }

            public override Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>> Invoke(ViewEnvironment<AppState, TInput, Identity, TFlag, TNow> environment)
            {
                return writer;
            }
        }

        [Serializable]
        internal sealed class NewSentMessage : FSharpFunc<Unit, Message>
        {
            public SentMessage sent;

            internal NewSentMessage(SentMessage sent)
            {
                this.sent = sent;
            }

            public override Message Invoke(Unit unit)
            {
                // The unit argument carries nothing. Each call builds a new Sent case around the
                // same captured value.
                return Message.NewSent(sent);
            }
        }

        /// <summary>
        /// Reader step that turns a unit result into the sent message. The message is built from
        /// the captured sent value, not from the environment, so it does not depend on the state or
        /// identity being viewed.
        /// </summary>
        [Serializable]
        internal sealed class MapToSentMessage<TDetail, TCode, TTime, TInput, TFlag, TNow, TKey, TModel, TValue> : FSharpFunc<ViewEnvironment<AppState, TInput, Identity, TFlag, TNow>, Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<Message, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>>>
        {
            public SentMessage sent;

            public Reader<ViewEnvironment<AppState, TInput, Identity, TFlag, TNow>, Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>>> ma;

            internal MapToSentMessage(SentMessage sent, Reader<ViewEnvironment<AppState, TInput, Identity, TFlag, TNow>, Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>>> ma)
            {
                this.sent = sent;
                this.ma = ma;
            }

            public override Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<Message, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>> Invoke(ViewEnvironment<AppState, TInput, Identity, TFlag, TNow> environment)
            {
                // Runs the inner reader exactly once with the caller's environment. Its view
                // output is then reused as it stands, so mapping the value never adds, drops or
                // reorders output.
                Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<Unit, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>> written = ma.Reader.Invoke(environment);
                // Only an Ok unit is replaced by the sent message. An Error keeps its ViewError
                // untouched, because Result.map never calls the mapping function on Error.
                return new Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<Message, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>>(
                    ResultModule.Map<Unit, Message, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>(new NewSentMessage(sent), written.Value),
                    written.Output);
            }
        }

        [Serializable]
        internal sealed class WrapValueSome : FSharpFunc<Message, FSharpValueOption<Message>>
        {
            internal WrapValueSome()
            {
            }

            public override FSharpValueOption<Message> Invoke(Message message)
            {
                return FSharpValueOption<Message>.NewValueSome(message);
            }

            /// <summary>
            /// Holds no state, so a single shared instance serves every call.
            /// </summary>
            internal static readonly WrapValueSome Instance = new WrapValueSome();
        }

        /// <summary>
        /// Reader step that lifts a found message into an optional one, so it can share the
        /// optional-message path used to build the view.
        /// </summary>
        [Serializable]
        internal sealed class MapToOptionalMessage<TDetail, TCode, TTime, TInput, TFlag, TNow, TKey, TModel, TValue> : FSharpFunc<ViewEnvironment<AppState, TInput, Identity, TFlag, TNow>, Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<FSharpValueOption<Message>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>>>
        {
            public Reader<ViewEnvironment<AppState, TInput, Identity, TFlag, TNow>, Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<Message, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>>> ma;

            internal MapToOptionalMessage(Reader<ViewEnvironment<AppState, TInput, Identity, TFlag, TNow>, Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<Message, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>>> ma)
            {
                this.ma = ma;
            }

            public override Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<FSharpValueOption<Message>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>> Invoke(ViewEnvironment<AppState, TInput, Identity, TFlag, TNow> environment)
            {
                // Same rule as the sent-message step: one run of the inner reader, with its output
                // handed on unchanged.
                Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<Message, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>> written = ma.Reader.Invoke(environment);
                // An Ok message becomes ValueSome and an Error stays an Error, so this step never
                // produces ValueNone.
                return new Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<FSharpValueOption<Message>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>>(
                    ResultModule.Map<Message, FSharpValueOption<Message>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>(WrapValueSome.Instance, written.Value),
                    written.Output);
            }
        }

        /// <summary>
        /// Lifts a fixed optional-message result into the reader pipeline. Every call returns the
        /// same stored writer, whatever the environment.
        /// </summary>
        [Serializable]
        internal sealed class ReturnOptionalMessageResult<TDetail, TCode, TTime, TInput, TFlag, TNow, TKey, TModel, TValue> : FSharpFunc<ViewEnvironment<AppState, TInput, Identity, TFlag, TNow>, Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<FSharpValueOption<Message>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>>>
        {
            public Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<FSharpValueOption<Message>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>> writer;

            internal ReturnOptionalMessageResult(Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<FSharpValueOption<Message>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>> writer)
            {
                this.writer = writer;
            }

            public override Writer<ViewOutput<EntityTarget, TKey, AppViewOutputValue<TModel, TValue>>, FSharpResult<FSharpValueOption<Message>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TDetail, TCode, TTime>>> Invoke(ViewEnvironment<AppState, TInput, Identity, TFlag, TNow> environment)
            {
                return writer;
            }
        }

        [Serializable]
        internal sealed class CreateView : FSharpFunc<FSharpValueOption<Message>, View>
        {
            internal CreateView()
            {
            }

            /// <summary>
            /// ValueNone is not rejected here. The View receives whichever option it is given.
            /// </summary>
            public override View Invoke(FSharpValueOption<Message> message)
            {
                View view = new View(message);
                return view;
            }

            /// <summary>
            /// Holds no state, so a single shared instance serves every call.
            /// </summary>
            internal static readonly CreateView Instance = new CreateView();
        }

        [Serializable]
        internal sealed partial class MapToView<g, h, i, a, b, c, d, e, f> : FSharpFunc<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>>
        {
            /// <summary>
            /// Reader that yields the optional message this step turns into a view. Its output and
            /// any error are meant to pass through alongside the view.
            /// </summary>
            public Reader<ViewEnvironment<AppState, a, Identity, b, c>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, FSharpResult<FSharpValueOption<Message>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, g, h, i>>>> ma;
        }
    }
}
