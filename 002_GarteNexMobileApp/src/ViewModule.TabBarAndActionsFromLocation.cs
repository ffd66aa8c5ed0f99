/*
 * Defines function objects, each an FSharpFunc, that carry captured values for composing the app's
 * view from a view environment (state, location, authenticated identity, a timestamp and
 * app-specific values). Most of them map that environment to a Writer, which pairs accumulated
 * view output with a result that is either a value or a ViewError, so steps can be chained
 * reader-writer style. The constructors shown only store their arguments in public fields. The two
 * constant-writer classes ignore the environment and return the writer they captured.
 * OkViewFactory, invoked with unit, builds the successful view result from a body, a tab bar and
 * an identity.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
    [Serializable]
    internal sealed partial class @ActionsFromLocation : FSharpFunc<ViewEnvironment<State,Location,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>>
    {
        /// <summary>
        /// Builder kept alongside the location reader; the constructor sets it once and nothing
        /// here changes it afterwards.
        /// </summary>
        public GarteNex.Platform.Mvu.@ViewInfo.Builder @builder;
        /// <summary>
        /// Given the environment, yields a Writer whose result is a Location or a ViewError. That
        /// differs from this class's own result, which carries an optional Actions.View, so the
        /// location has to be turned into actions before this function's output type is met.
        /// </summary>
        public Reader<ViewEnvironment<State,Location,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<Location,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>> @reader;
        internal @ActionsFromLocation(GarteNex.Platform.Mvu.@ViewInfo.Builder @builder,Reader<ViewEnvironment<State,Location,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<Location,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>> @reader)
        {
            this.@builder = @builder;
            this.@reader = @reader;
        }
    }
    [Serializable]
    internal sealed partial class @TabBarAndActions : FSharpFunc<ViewEnvironment<State,Location,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<ValueTuple<GarteNex.Mobile.App.TabBar.View,FSharpValueOption<GarteNex.Mobile.App.Actions.View>>,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>>
    {
        /// <summary>
        /// Reader for the tab bar. It shares its environment, ViewOutput and ViewError types with
        /// mb, so the two writers can be combined into the (TabBar.View, optional Actions.View)
        /// tuple that this class's signature declares.
        /// </summary>
        public Reader<ViewEnvironment<State,Location,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<GarteNex.Mobile.App.TabBar.View,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>> @ma;
        /// <summary>
        /// Reader for the actions view; ValueNone in its Ok case means there is no actions view,
        /// which is distinct from a ViewError failure.
        /// </summary>
        public Reader<ViewEnvironment<State,Location,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>> @mb;
        internal @TabBarAndActions(Reader<ViewEnvironment<State,Location,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<GarteNex.Mobile.App.TabBar.View,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>> @ma,Reader<ViewEnvironment<State,Location,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<FSharpValueOption<GarteNex.Mobile.App.Actions.View>,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>> @mb)
        {
            this.@ma = @ma;
            this.@mb = @mb;
        }
    }
    /// <summary>
    /// Environment-independent step: Invoke discards its argument and returns the writer captured
    /// at construction. Every call therefore yields the same output and result, which lets a fixed
    /// writer stand where a Reader over the view environment is required.
    /// </summary>
    [Serializable]
    internal sealed class @ConstantUnitWriterA : FSharpFunc<ViewEnvironment<State,Location,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>>
    {
        /// <summary>
        /// Fixed writer whose result is only unit or a ViewError, so it can contribute view output
        /// or a failure but no value.
        /// </summary>
        public Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>> @a;
        internal @ConstantUnitWriterA(Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>> a)
        {
            this.@a = a;
        }
        public override Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>> Invoke(ViewEnvironment<State,Location,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>> _arg1)
        {
            return @a;
        }
    }
    /// <summary>
    /// Behaves exactly like ConstantUnitWriterA, with the same signature, stored field and Invoke
    /// body; only the class identity differs.
    /// </summary>
    [Serializable]
    internal sealed class @ConstantUnitWriterB : FSharpFunc<ViewEnvironment<State,Location,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>>
    {
        public Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>> @a;
        internal @ConstantUnitWriterB(Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>> @a)
        {
            this.@a = @a;
        }
        public override Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>> Invoke(ViewEnvironment<State,Location,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>> _arg1)
        {
            return @a;
        }
    }
    /// <summary>
    /// Deferred construction of the successful result, run only when invoked with unit; the three
    /// captured values are fixed at construction.
    /// </summary>
    [Serializable]
    internal sealed class @OkViewFactory : FSharpFunc<Unit,FSharpResult<Identified<AuthenticatedIdentity,OkView>,ErrorView>>
    {
        public AuthenticatedIdentity @identity;
        public GarteNex.Mobile.App.Body.View @body;
        public GarteNex.Mobile.App.TabBar.View @tabBar;
        internal @OkViewFactory(AuthenticatedIdentity @identity,GarteNex.Mobile.App.Body.View @body,GarteNex.Mobile.App.TabBar.View @tabBar)
        {
            this.@identity = @identity;
            this.@body = @body;
            this.@tabBar = @tabBar;
        }
        public override FSharpResult<Identified<AuthenticatedIdentity,OkView>,ErrorView> Invoke(Unit _arg4)
        {
            // OkView pairs the body with the tab bar; the identity is kept outside it, in the
            // Identified wrapper.
            var a = new OkView(@body,@tabBar);
            // Always returns Ok: this function never produces an ErrorView, even though its result
            // type allows one.
            return FSharpResult<Identified<AuthenticatedIdentity,OkView>,ErrorView>.NewOk(new Identified<AuthenticatedIdentity,OkView>(@identity,a));
        }
    }
    [Serializable]
    internal sealed partial class @OkViewAfterRecordedAction : FSharpFunc<ViewEnvironment<State,Location,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<FSharpResult<Identified<AuthenticatedIdentity,OkView>,ErrorView>,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>>
    {
        /// <summary>
        /// Holds the same identity, body and tab bar as OkViewFactory, plus the reader in ma. Its
        /// result type nests FSharpResult&lt;Identified&lt;…&gt;, ErrorView&gt; inside the outer
        /// view result, so an ErrorView and a ViewError are separate failure levels that callers
        /// must check in turn.
        /// </summary>
        public AuthenticatedIdentity @identity;
        public GarteNex.Mobile.App.Body.View @body;
        public GarteNex.Mobile.App.TabBar.View @tabBar;
        /// <summary>
        /// Reader whose result is only unit or a ViewError; any value it produces is carried by its
        /// view output or by its failure.
        /// </summary>
        public Reader<ViewEnvironment<State,Location,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>> @ma;
        internal @OkViewAfterRecordedAction(AuthenticatedIdentity @identity,GarteNex.Mobile.App.Body.View @body,GarteNex.Mobile.App.TabBar.View @tabBar,Reader<ViewEnvironment<State,Location,AuthenticatedIdentity,DateTimeOffset,AppViewEnvironmentValue<Unit>>,Writer<ViewOutput<EntityTarget,Location,AppViewOutputValue<GarteNex.Mobile.App.Actions.View,MVOption<Never>>>,FSharpResult<Unit,ViewError<EntityStatusView<Unit>,EntityStatusView<string>,EntityStatusView<string>,Unit,Unit>>>> @ma)
        {
            this.@identity = @identity;
            this.@body = @body;
            this.@tabBar = @tabBar;
            // All four fields are public and mutable; nothing shown reassigns them after this
            // constructor.
            this.@ma = @ma;
        }
    }
}
