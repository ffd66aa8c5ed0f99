/*
 * Builds the chat messages view for an authenticated identity as F# function objects (FSharpFunc
 * subclasses), each keeping its inputs in public fields. InitiatorMessagesForIdentity is the entry
 * point shown in full. It holds a ViewInfo.Builder and a view environment. Given an identity, it
 * takes the initiator key, composes a time step from NowSelector and NowReader, passes both to
 * InitiatorMessagesAtNow, and runs the composed reader against the stored environment. Every step
 * returns a Writer of ViewOutput paired with an FSharpResult whose error side is ViewError.
 * InitiatorMessagesViewAsOk and InitiatorMessagesReaderAsOk deal with the extra result layer whose
 * error side is MessagesErrorView.
 */
#nullable enable
namespace GarteNex.Mobile.App;
public static partial class ViewModule
{
    [global::System.Serializable]
    internal sealed partial class InitiatorMessagesAtNow<b, e, f, g, c, d> : global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>,global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
    {
        /// <summary>
        /// Kept exactly as passed to the constructor; InitiatorMessagesForIdentity supplies its own
        /// builder here, so the time step and the messages step share one builder value.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::GarteNex.Platform.Mvu.ViewInfo.Builder builder;
        /// <summary>
        /// Initiator key copied from the identity's ctu member by
        /// InitiatorMessagesForIdentity.Invoke; it stays fixed for this object's lifetime, so a
        /// different identity needs a new instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::GarteNex.Shared.Initiator.Key initiator;
        /// <summary>
        /// Reader over the same view environment type that yields a DateTimeOffset inside a Writer,
        /// or a ViewError. InitiatorMessagesForIdentity passes nowInfo.ViewInfo here, which is the
        /// time step itself rather than a computed time.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>,global::Microsoft.FSharp.Core.FSharpResult<global::System.DateTimeOffset, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> reader;
        /// <summary>
        /// Stores the three arguments with no null or range checks; the builder, key and reader are
        /// kept together so that one environment argument is all the step needs when it is invoked.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal InitiatorMessagesAtNow(global::GarteNex.Platform.Mvu.ViewInfo.Builder builder, global::GarteNex.Shared.Initiator.Key initiator, global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>,global::Microsoft.FSharp.Core.FSharpResult<global::System.DateTimeOffset, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> reader)
        {
            // The three assignments are independent, so their order does not matter.
            this.builder = builder;
            this.initiator = initiator;
            this.reader = reader;
        }
    }
    /// <summary>
    /// Function from an AuthenticatedIdentity to the messages view result, with the builder and
    /// environment fixed when the object is built. The identity therefore decides only which
    /// initiator key is used, while state and time both come from the captured environment.
    /// </summary>
    [global::System.Serializable]
    internal sealed class InitiatorMessagesForIdentity<b, e, f, g, c, d> : global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>,global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
    {
        /// <summary>
        /// Passed on unchanged into each InitiatorMessagesAtNow created by Invoke; this class reads
        /// nothing else from it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::GarteNex.Platform.Mvu.ViewInfo.Builder builder;
        /// <summary>
        /// The environment every Invoke call runs the composed reader against. Calling Invoke twice
        /// with different identities still evaluates both against this one environment, and so
        /// against the time NowSelector reads from it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>> environment;
        /// <summary>
        /// Only stores its arguments. Evaluation waits until Invoke supplies an identity, so
        /// building this object reads neither state nor time.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal InitiatorMessagesForIdentity(global::GarteNex.Platform.Mvu.ViewInfo.Builder builder, global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>> environment)
        {
            // Both fields are public, so code in the assembly can replace the builder or
            // environment between Invoke calls, and later calls will use the new values.
            this.builder = builder;
            this.environment = environment;
        }
        /// <summary>
        /// Builds two ViewInfo steps and runs the second. For an identity whose ctu is key K, now
        /// reads the time through NowSelector, nowInfo lifts it through NowReader, messagesInfo
        /// wraps InitiatorMessagesAtNow(builder, K, nowInfo's reader), and the final line invokes
        /// that reader with the stored environment. The Writer it returns is passed back unchanged.
        /// Each call builds new reader objects, and nothing is kept between calls.
        /// </summary>
        public override global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>,global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>> Invoke(global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity identity)
        {
            // ctu is the only member of identity this method reads. Identities that differ only in
            // other members therefore give the same key and the same inputs to the steps below.
            global::GarteNex.Shared.Initiator.Key initiator = identity.ctu;
            // Reader over the view environment that yields the current DateTimeOffset. It wraps a
            // shared selector (NowSelector) instead of reading a clock here. The time therefore
            // comes from the environment, and a view rebuilt from the same environment sees the
            // same time.
            global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::System.DateTimeOffset> now = new global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::System.DateTimeOffset>(global::GarteNex.Mobile.App.Actions.Chat.Messages.ViewModule.NowSelector<global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>.Instance);
            // Lifts the plain time reader into the view pipeline through NowReader. The step then returns
            // the same Writer and FSharpResult shape as every other view step. Other steps can
            // compose with it, and a time step that fails can report a ViewError.
            global::GarteNex.Platform.Mvu.ViewInfo<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>, global::System.DateTimeOffset> nowInfo = new global::GarteNex.Platform.Mvu.ViewInfo<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>, global::System.DateTimeOffset>(new global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>,global::Microsoft.FSharp.Core.FSharpResult<global::System.DateTimeOffset, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>(new global::GarteNex.Mobile.App.Actions.Chat.Messages.ViewModule.NowReader<global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>, c, global::GarteNex.Mobile.App.Actions.View, d, e, f, g>(now)));
            // Type arguments mirror nowInfo except that the value type is Messages.View instead of
            // DateTimeOffset. The time step is passed as its Reader (nowInfo.ViewInfo), not as a
            // DateTimeOffset, so up to this line only reader objects have been built and no
            // environment has been read.
            global::GarteNex.Platform.Mvu.ViewInfo<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>, global::GarteNex.Mobile.App.Actions.Chat.Messages.View> messagesInfo = new global::GarteNex.Platform.Mvu.ViewInfo<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>, global::GarteNex.Mobile.App.Actions.Chat.Messages.View>(new global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>,global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>(new global::GarteNex.Mobile.App.ViewModule.InitiatorMessagesAtNow<b, e, f, g, c, d>(this.builder, initiator, nowInfo.ViewInfo)));
            // Runs the composed step against the environment captured in the constructor rather
            // than one from the caller. The Writer it returns carries the accumulated ViewOutput
            // together with either Ok holding the messages View or Error holding a ViewError.
            return messagesInfo.ViewInfo.Reader.Invoke(this.environment);
        }
    }
    [global::System.Serializable]
    internal sealed partial class InitiatorMessagesForSignedInIdentity<b, e, f, g, c, d> : global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>,global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
    {
        /// <summary>
        /// Kept as passed to the constructor, like the builder in the other function objects in
        /// this file.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::GarteNex.Platform.Mvu.ViewInfo.Builder builder;
        /// <summary>
        /// Reader that, given the view environment, yields an AuthenticatedIdentity or a ViewError
        /// inside the same Writer shape. Its value type is exactly the input type of
        /// InitiatorMessagesForIdentity.Invoke, so the two share one Writer and one error type.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>,global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> reader;
        /// <summary>
        /// Stores the builder and identity reader with no checks; the environment is not captured
        /// here but arrives as the function argument, unlike InitiatorMessagesForIdentity.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal InitiatorMessagesForSignedInIdentity(global::GarteNex.Platform.Mvu.ViewInfo.Builder builder, global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>,global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> reader)
        {
            // Assignments are independent of each other; both fields stay public and can be read
            // by other code in the assembly.
            this.builder = builder;
            this.reader = reader;
        }
    }
    /// <summary>
    /// Stateless function that wraps a Messages.View as Ok in a result whose error side is
    /// MessagesErrorView. It never produces Error, so a failure on that side must come from some
    /// other step.
    /// </summary>
    [global::System.Serializable]
    internal sealed class InitiatorMessagesViewAsOk : global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, global::GarteNex.Mobile.App.Actions.Chat.MessagesErrorView>>
    {
        /// <summary>
        /// No fields to set; the constructor is internal, and the static czg instance below is the
        /// copy built in this file.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal InitiatorMessagesViewAsOk()
        {
        }
        /// <summary>
        /// Single shared instance; because the class holds no state, one object serves every caller
        /// and no allocation is needed per use.
        /// </summary>
        internal static readonly global::GarteNex.Mobile.App.ViewModule.InitiatorMessagesViewAsOk czg = new global::GarteNex.Mobile.App.ViewModule.InitiatorMessagesViewAsOk();
        /// <summary>
        /// The parameter is named ResultValue but is any Messages.View; no check is made on it, so
        /// a null view is wrapped like any other.
        /// </summary>
        public override global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, global::GarteNex.Mobile.App.Actions.Chat.MessagesErrorView> Invoke(global::GarteNex.Mobile.App.Actions.Chat.Messages.View ResultValue)
        {
            // For any view v this returns Ok v; for example, a view holding an empty message list
            // still becomes Ok, not Error.
            return global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, global::GarteNex.Mobile.App.Actions.Chat.MessagesErrorView>.NewOk(ResultValue);
        }
    }
    [global::System.Serializable]
    internal sealed partial class InitiatorMessagesReaderAsOk<b, e, f, g, c, d> : global::Microsoft.FSharp.Core.FSharpFunc<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>,global::Microsoft.FSharp.Core.FSharpResult<global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, global::GarteNex.Mobile.App.Actions.Chat.MessagesErrorView>, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>>
    {
        /// <summary>
        /// Reader that yields the messages View or a ViewError. The output type of this class nests
        /// a second result inside the Writer: the outer one keeps ViewError for pipeline failures,
        /// and the inner one carries the View or a MessagesErrorView, the same shape
        /// InitiatorMessagesViewAsOk produces.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>,global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> ma;
        /// <summary>
        /// Stores the reader with no checks; the environment is not captured here and arrives as
        /// the function argument.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal InitiatorMessagesReaderAsOk(global::GarteNex.Platform.Domain.Reader<global::GarteNex.Platform.Mvu.ViewEnvironment<global::GarteNex.Mobile.App.Shared.State, global::Microsoft.FSharp.Core.Unit, global::GarteNex.Mobile.App.Shared.AuthenticatedIdentity, global::System.DateTimeOffset, global::GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<b>>, global::GarteNex.Platform.Domain.Writer<global::GarteNex.Platform.Mvu.ViewOutput<global::GarteNex.Mobile.App.Shared.EntityTarget, c, global::GarteNex.Mobile.App.Shared.AppViewOutputValue<global::GarteNex.Mobile.App.Actions.View, d>>,global::Microsoft.FSharp.Core.FSharpResult<global::GarteNex.Mobile.App.Actions.Chat.Messages.View, global::GarteNex.Platform.Mvu.ViewError<global::GarteNex.Platform.Mvu.EntityStatusView<global::Microsoft.FSharp.Core.Unit>, global::GarteNex.Platform.Mvu.EntityStatusView<string>, e, f, g>>>> ma)
        {
            // ma is the only state this object holds, so two instances built from the same reader
            // hold identical state.
            this.ma = ma;
        }
    }
}
