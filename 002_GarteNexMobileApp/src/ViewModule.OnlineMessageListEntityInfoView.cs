/*
 * Defines function objects for a view over a versioned result set of online-message keys. Two of
 * them ignore the view environment they are called with and return a result fixed when they were
 * built. The third carries a view environment and takes entity info over that same versioned
 * result set. All three produce the same kind of result: a Writer that pairs view output (entity
 * targets, locations and app view actions) with either the versioned result set or a view error.
 * The constant views are built once with their result and can then be invoked any number of times.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using OnlineMessageKey = GarteNex.Shared.OnlineMessage.Key;
using ResultSet = GarteNex.Platform.Domain.ResultSet;

namespace GarteNex.Mobile.App
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class ViewModule
    {
        /// <summary>
        /// Calling this with any environment yields the same Writer, because the result is fixed
        /// when the object is constructed and the environment is never read.
        /// </summary>
        [Serializable]
        internal sealed class FirstConstantView : FSharpFunc<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<Shared.EntityTarget, Shared.Location, Shared.AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessageKey>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
        {
            /// <summary>
            /// Hidden from the debugger's variable view, this holds the Writer returned by every
            /// call. It is public and mutable, so assigning it changes what later calls return.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<Shared.EntityTarget, Shared.Location, Shared.AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessageKey>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> result;

            /// <summary>
            /// Stores the given Writer without checking it, so a null passed here is what Invoke
            /// later returns.
            /// </summary>
            [DebuggerNonUserCode]
            internal FirstConstantView(Writer<ViewOutput<Shared.EntityTarget, Shared.Location, Shared.AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessageKey>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> result)
            {
                this.result = result;
            }

            /// <summary>
            /// The environment parameter is accepted only to match the function signature and plays
            /// no part in the result.
            /// </summary>
            public override Writer<ViewOutput<Shared.EntityTarget, Shared.Location, Shared.AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessageKey>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<Unit>> environment)
            {
                return result;
            }
        }

        /// <summary>
        /// Has the same input type, output type and behavior as FirstConstantView, so either can be
        /// used wherever a view with this signature is expected.
        /// </summary>
        [Serializable]
        internal sealed class SecondConstantView : FSharpFunc<ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<Shared.EntityTarget, Shared.Location, Shared.AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessageKey>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
        {
            /// <summary>
            /// The only state this object holds; each call to Invoke hands it back unchanged.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<ViewOutput<Shared.EntityTarget, Shared.Location, Shared.AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessageKey>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> result;

            [DebuggerNonUserCode]
            internal SecondConstantView(Writer<ViewOutput<Shared.EntityTarget, Shared.Location, Shared.AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessageKey>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> result)
            {
                this.result = result;
            }

            /// <summary>
            /// Returns the stored Writer; repeated calls give the same instance and build no new
            /// output.
            /// </summary>
            public override Writer<ViewOutput<Shared.EntityTarget, Shared.Location, Shared.AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessageKey>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<Unit>> environment)
            {
                return result;
            }
        }

        [Serializable]
        internal sealed partial class EntityInfoView : FSharpFunc<EntityInfo<string, Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessageKey>>>, Writer<ViewOutput<Shared.EntityTarget, Shared.Location, Shared.AppViewOutputValue<Actions.View, MVOption<Never>>>, FSharpResult<Versioned<DynamicVersion<Int64Version>, ResultSet.State<OnlineMessageKey>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
        {
            /// <summary>
            /// The view environment supplied at construction. The function's own input is only the
            /// entity info, so this field is where the environment comes from.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<Unit>> environment;

            [DebuggerNonUserCode]
            internal EntityInfoView(ViewEnvironment<Shared.State, Unit, Shared.AuthenticatedIdentity, DateTimeOffset, Shared.AppViewEnvironmentValue<Unit>> environment)
            {
                // Keeps the environment exactly as given, with no copy or validation.
                this.environment = environment;
            }
        }
    }
}
