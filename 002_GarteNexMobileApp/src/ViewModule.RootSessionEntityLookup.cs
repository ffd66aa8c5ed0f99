/*
 * Wraps view steps as F# function objects that take the view environment (root State, Location,
 * Identity, a DateTimeOffset and an app-specific value) and return a Writer that pairs view output
 * with a Result holding either a success value or a ViewError. Three of the classes are constant
 * functions: Invoke discards its environment argument and returns a Writer fixed at construction,
 * so a result already in hand can stand wherever a function over the environment is expected. The
 * other two only store what their constructors receive: a step whose success value is Unit, a
 * second step yielding session or root state, and in one case a session key. Instances keep their
 * inputs in public fields and run nothing when constructed.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Actions;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App
{
    public static partial class ViewModule
    {
        /// <summary>
        /// A constant reader whose Writer carries either a versioned MobileUserSession state or a
        /// ViewError. The stored value is not rebuilt, so every Invoke hands back that one Writer
        /// instance whatever environment it is given.
        /// </summary>
        [Serializable]
        internal sealed class RootSessionValueBesideFailureForEntityLookup : FSharpFunc<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, 
            Writer<
                ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                FSharpResult<
                    Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>, 
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
        {
            /// <summary>
            /// The answer fixed at construction. Being public and not readonly, it can be
            /// reassigned, and any later assignment changes what all subsequent Invoke calls
            /// return.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<
                ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                FSharpResult<
                    Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>, 
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> result;
            /// <summary>
            /// Stores the Writer without inspecting it. A null argument is not rejected; Invoke
            /// would simply return null.
            /// </summary>
            internal RootSessionValueBesideFailureForEntityLookup(
                Writer<
                    ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                    FSharpResult<
                        Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>, 
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> result) 
            {
              this.result = result;
                }

            /// <summary>
            /// _arg1 is never read, so the environment contributes nothing. Invoking with two
            /// environments that differ, say in Location or in the DateTimeOffset, yields the same
            /// Writer object.
            /// </summary>
            public override 
                Writer<
                    ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                    FSharpResult<
                        Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>, 
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>
                Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> _arg1)
            {
                return result;
            }
        }

        /// <summary>
        /// Same shape as RootSessionValueBesideFailureForEntityLookup, but the success value is Unit: a reader that yields a step already
        /// computed, used where only its output and success or failure matter.
        /// </summary>
        [Serializable]
        internal sealed class RootSessionStaleFlagForEntityLookup : FSharpFunc<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, 
            Writer<
                ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                FSharpResult<
                    Unit, 
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
        {
            /// <summary>
            /// Holds a step whose success value is Unit. On success, only the Writer's output
            /// carries information; the Result itself says only whether the step failed.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<
                ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                FSharpResult<
                    Unit, 
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> result;
            /// <summary>
            /// Accepts the finished Writer as given and performs no evaluation, so any output it
            /// holds was produced before this object existed.
            /// </summary>
            internal RootSessionStaleFlagForEntityLookup(
                Writer<
                    ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                    FSharpResult<
                        Unit, 
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> result) 
            {
              this.result = result;
                }

            /// <summary>
            /// Ignores the environment like the other constant readers. Whether the Result is Ok
            /// with Unit or Error with a ViewError was decided when the object was built.
            /// </summary>
            public override 
                Writer<
                    ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                    FSharpResult<
                        Unit, 
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>
                Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> _arg1)
            {
                return result;
            }
        }

        [Serializable]
        internal sealed partial class RootSessionUnitStepThenState : FSharpFunc<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, 
            Writer<
                ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                FSharpResult<
                    Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>, 
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
        {
            /// <summary>
            /// A step whose success carries no value. Its Writer has the same type as the one
            /// RootSessionStaleFlagForEntityLookup returns.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, 
                Writer<
                    ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                    FSharpResult<
                        Unit, 
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> ma;
            /// <summary>
            /// A step whose success value is the versioned MobileUserSession state. Its Writer type
            /// is exactly this class's own return type, unlike ma's.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Reader<
                ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, 
                Writer<
                    ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                    FSharpResult<
                        Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>, 
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> mb;
            /// <summary>
            /// Captures both steps as given, ma first and then mb. Neither is invoked here, so
            /// constructing the object produces no view output and cannot fail on a ViewError.
            /// </summary>
            internal RootSessionUnitStepThenState(
                Reader<
                    ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, 
                    Writer<
                        ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                        FSharpResult<
                            Unit, 
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> ma, 
                Reader<
                    ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, 
                    Writer<
                        ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                        FSharpResult<
                            Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>, 
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> mb) 
            {
              this.ma = ma;
              this.mb = mb;
                }
        }

        /// <summary>
        /// Identical in shape to RootSessionValueBesideFailureForEntityLookup: a constant reader over a finished session-state result.
        /// Nothing in this class tells the two apart, so they can be swapped only where the same
        /// Writer is supplied.
        /// </summary>
        [Serializable]
        internal sealed class RootSessionValueWithoutFailureForEntityLookup : FSharpFunc<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, 
            Writer<
                ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                FSharpResult<
                    Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>, 
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
        {
            /// <summary>
            /// Plays the same role as the field in RootSessionValueBesideFailureForEntityLookup: it
            /// is the single Writer that every Invoke returns.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Writer<
                ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                FSharpResult<
                    Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>, 
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> result;
            /// <summary>
            /// Stores the Writer as is; nothing here checks whether its Result is Ok or Error.
            /// </summary>
            internal RootSessionValueWithoutFailureForEntityLookup(
                Writer<
                    ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                    FSharpResult<
                        Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>, 
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> result) 
            {
              this.result = result;
                }

            /// <summary>
            /// Returns the stored Writer for any environment. The Ok or Error outcome was settled
            /// by whoever built it, not by this call.
            /// </summary>
            public override 
                Writer<
                    ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                    FSharpResult<
                        Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>, 
                        ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>
                Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> _arg1)
            {
                return result;
            }
        }

        internal sealed partial class RootSessionEntityInfoLookup : FSharpFunc<
            ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, 
            Writer<
                ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                FSharpResult<
                    EntityInfo<string, Versioned<Int64Version, GarteNex.T.MobileUserSession.State<Unit, GarteNex.Shared.MobileUserSession.Token>>>, 
                    ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
        {
            /// <summary>
            /// Builds a function whose success result is an EntityInfo that pairs a string with the
            /// versioned MobileUserSession state. The constructor only records a MobileUserSession
            /// key, a Unit-result step ma and a step mb; nothing is run or validated here.
            /// </summary>
            internal RootSessionEntityInfoLookup(
                GarteNex.Shared.MobileUserSession.Key key, 
                Reader<
                    ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, 
                    Writer<
                        ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                        FSharpResult<
                            Unit, 
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> ma, 
                Reader<
                    ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, 
                    Writer<
                        ViewOutput<EntityTarget, Location, AppViewOutputValue<Actions.View, MVOption<Never>>>, 
                        FSharpResult<
                            State, 
                            ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>> mb) 
            {
              // The key is kept exactly as passed; no comparison or lookup happens at
              // construction.
              this.key = key;
              this.ma = ma;
              // Here mb succeeds with the root State, the same State type that heads the
              // ViewEnvironment. In RootSessionUnitStepThenState, mb succeeds with the versioned
              // session state instead.
              this.mb = mb;
                }
        }
    }
}
