/*
 * Defines, inside the partial ViewModule, function objects that produce a Writer pairing
 * ViewOutput entries with a result that is either versioned ResultSet state of OnlineMessage keys
 * or a ViewError. Three of them are constant functions: each stores one Writer at construction,
 * and its Invoke returns that same value whatever ViewEnvironment it receives, so a fixed outcome
 * can be passed wherever an environment-taking view function is expected. The fourth,
 * MessageListResultSetOfEntityInfo, takes an EntityInfo with a string key and the same versioned
 * state in place of an environment, and keeps the environment handed to its constructor. Nothing
 * is computed at construction; each class only stores its argument.
 */
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using System;
using System.Diagnostics;
using GarteNex.Mobile.App.Shared;
using ResultSet = GarteNex.Platform.Domain.ResultSet;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        /// <summary>
        /// Constant function from a view environment to a Writer result. Type parameters d, e and f
        /// fill the last three ViewError slots, b and c fill the ViewOutput and AppViewOutputValue
        /// slots, and T3 only types the ignored environment. Because it is marked Serializable,
        /// serializing an instance also requires the stored Writer to be serializable.
        /// </summary>
        [Serializable]
        internal sealed class ConstantLastOkMessageKeys<d, e, f, T3, b, c> : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
        FSharpResult<
            Versioned<
                DynamicVersion<Int64Version>,
                ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// The value every Invoke call returns. It is a public mutable field, so assigning it
            /// after construction changes what later calls return; the debugger attribute hides it
            /// from variable windows.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
        FSharpResult<
            Versioned<
                DynamicVersion<Int64Version>,
                ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> output;
            /// <summary>
            /// The attribute makes the debugger step over this constructor when only user code is
            /// being debugged.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConstantLastOkMessageKeys(Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
        FSharpResult<
            Versioned<
                DynamicVersion<Int64Version>,
                ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> output)
            {
                // Stores the Writer as given, with no validation; this is the only work done
                // before Invoke can be called.
                this.output = output;
            }
            /// <summary>
            /// Ignores _arg1 entirely. For example, after construction with Writer w, Invoke on one
            /// environment and then on another returns w both times, so the result never depends on
            /// the State, AuthenticatedIdentity or DateTimeOffset carried by the environment.
            /// </summary>
            public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
        FSharpResult<
            Versioned<
                DynamicVersion<Int64Version>,
                ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>,
            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>> _arg1)
            {
                // Returns the current field value, so it reflects any reassignment made since
                // construction.
                return this.output;
            }
        }
        /// <summary>
        /// Same shape and behaviour as ConstantLastOkMessageKeys: a constant function over the same environment and result
        /// types.
        /// </summary>
        [Serializable]
        internal sealed class ConstantFailedMessageKeys<d, e, f, T3, b, c> : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>>, Writer<
            ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
            FSharpResult<
                Versioned<
                    DynamicVersion<Int64Version>,
                    ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Holds the Writer returned by every Invoke. Like the field in
            /// ConstantLastOkMessageKeys, it is public and can be reassigned, which changes later
            /// results.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<
            ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
            FSharpResult<
                Versioned<
                    DynamicVersion<Int64Version>,
                    ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> output;
            /// <summary>
            /// Takes the Writer to return later; nothing is checked or transformed here.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConstantFailedMessageKeys(Writer<
            ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
            FSharpResult<
                Versioned<
                    DynamicVersion<Int64Version>,
                    ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> output)
            {
                // Single assignment; the field is not read until Invoke is called.
                this.output = output;
            }
            public override Writer<
            ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
            FSharpResult<
                Versioned<
                    DynamicVersion<Int64Version>,
                    ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>> _arg1)
            {
                // Ignores the environment, as in ConstantLastOkMessageKeys.
                return this.output;
            }
        }
        /// <summary>
        /// Same shape and behaviour as ConstantLastOkMessageKeys and ConstantFailedMessageKeys.
        /// </summary>
        [Serializable]
        internal sealed class ConstantAbsentMessageKeys<d, e, f, T3, b, c> : FSharpFunc<ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>>, Writer<
            ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
            FSharpResult<
                Versioned<
                    DynamicVersion<Int64Version>,
                    ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Holds the fixed Writer result. Because the field is public, any code that can reach
            /// the instance can replace it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<
            ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
            FSharpResult<
                Versioned<
                    DynamicVersion<Int64Version>,
                    ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> output;
            /// <summary>
            /// Stores the output unchanged; constructing an instance has no other effect.
            /// </summary>
            [DebuggerNonUserCode]
            internal ConstantAbsentMessageKeys(Writer<
            ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
            FSharpResult<
                Versioned<
                    DynamicVersion<Int64Version>,
                    ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> output)
            {
                // After this assignment, every Invoke yields this Writer until the field is
                // reassigned.
                this.output = output;
            }
            public override Writer<
            ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
            FSharpResult<
                Versioned<
                    DynamicVersion<Int64Version>,
                    ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<T3>> _arg1)
            {
                // Ignores the environment, as in ConstantLastOkMessageKeys.
                return this.output;
            }
        }
        [Serializable]
        internal sealed partial class MessageListResultSetOfEntityInfo<d, e, f, a, b, c> : FSharpFunc<EntityInfo<string,
            Versioned<
                DynamicVersion<Int64Version>,
                ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>>,
                Writer<
                    ViewOutput<EntityTarget, b, AppViewOutputValue<GarteNex.Mobile.App.Actions.View, c>>,
                FSharpResult<
                Versioned<
                    DynamicVersion<Int64Version>,
                    ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>,
                ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
        {
            /// <summary>
            /// Environment supplied at construction. Unlike the constant classes, this class keeps
            /// an environment instead of a fixed result. Its function input is an EntityInfo whose
            /// versioned ResultSet state has the same type as the success value of the Writer it
            /// produces. Type parameter a fills the AppViewEnvironmentValue slot of this
            /// environment.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment;
            /// <summary>
            /// Records the environment only, with no validation. The debugger steps over this
            /// constructor under just-my-code settings.
            /// </summary>
            [DebuggerNonUserCode]
            internal MessageListResultSetOfEntityInfo(ViewEnvironment<GarteNex.Mobile.App.Shared.State, Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<a>> environment)
            {
                // The field is public, so it can be replaced after this assignment.
                this.environment = environment;
            }
        }
    }
}
