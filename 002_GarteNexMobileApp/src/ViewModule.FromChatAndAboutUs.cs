/*
 * Adapts view readers so their results fit the single Actions.View type and the environment with a
 * location in it. fromView lets a reader written for the unit-located environment run on one that
 * carries an ActionsLocation. It does this by rebuilding the environment through fromValue and
 * then calling the reader. fromChat and fromAboutUs run a reader whose success value is a
 * page-specific view. They lift that value into the matching Actions.View case through the cached
 * F# functions chatView and aboutUsView, and leave errors and writer output untouched.
 */
using System;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
   /// <summary>
   /// Built once as a static F# function value so it can be handed straight to ResultModule.Map. It
   /// wraps a chat view in the Chat case of Actions.View.
   /// </summary>
   private static readonly FSharpFunc<Actions.Chat.View, Actions.View> chatView =
      FuncConvert.FromFunc((Actions.Chat.View item) => Actions.View.NewChat(item));

   /// <summary>
   /// Counterpart of chatView for the AboutUs case, used by fromAboutUs in the same way.
   /// </summary>
   private static readonly FSharpFunc<Actions.AboutUs.View, Actions.View> aboutUsView =
      FuncConvert.FromFunc((Actions.AboutUs.View item) => Actions.View.NewAboutUs(item));

   /// <summary>
   /// Copies state, identity, now and value into a new environment and passes null as the second
   /// constructor argument, which is how F# represents unit. The ActionsLocation carried in that
   /// position is dropped rather than converted.
   /// </summary>
   private static ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<ValueType>>
      fromValue<ValueType>(ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity,
         DateTimeOffset, AppViewEnvironmentValue<ValueType>> environment) =>
          new (environment.State, null, environment.Identity, environment.Now, environment.Value);

   /// <summary>
   /// Returns an F# function over the ActionsLocation environment that forwards to a reader
   /// expecting the unit environment. The reader's Writer, both result and output, is returned
   /// exactly as produced.
   /// </summary>
   internal static FSharpFunc<ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<ValueType>>,
       Writer<ViewOutput<EntityTarget, RefreshmentType, AppViewOutputValue<Actions.View, ViewType>>,
           FSharpResult<
               Actions.View,
               ViewError<EntityStatusView<Unit>, EntityStatusView<string>, StatusViewType, ActorViewType, ViewErrorType>>>>
      fromView<ValueType, StatusViewType, ActorViewType, ViewErrorType, RefreshmentType, ViewType>(
         Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<ValueType>>,
             Writer<ViewOutput<EntityTarget, RefreshmentType, AppViewOutputValue<Actions.View, ViewType>>,
                 FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, StatusViewType,
                     ActorViewType, ViewErrorType>>>> reader) =>
      FuncConvert.FromFunc(
         (ViewEnvironment<State, ActionsLocation, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<ValueType>> environment) =>
         {
            var currentEnvironment = environment;
            // Rebuilding the environment here is what lets the reader's type ask for Unit in the
            // location slot while callers still supply a location.
            var newEnvironment = fromValue(currentEnvironment);
            return reader.Reader.Invoke(newEnvironment);
         });

   /// <summary>
   /// Both the input environment and the Writer output stay as they are; only the success type
   /// changes, from Actions.Chat.View to Actions.View.
   /// </summary>
   internal static FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<ValueType>>,
       Writer<ViewOutput<EntityTarget, RefreshmentType, AppViewOutputValue<Actions.View, ViewType>>,
           FSharpResult<
               Actions.View,
               ViewError<EntityStatusView<Unit>, EntityStatusView<string>, StatusViewType, ActorViewType, ViewErrorType>>>>
      fromChat<ValueType, StatusViewType, ActorViewType, ViewErrorType, RefreshmentType, ViewType>(
         Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<ValueType>>,
             Writer<ViewOutput<EntityTarget, RefreshmentType, AppViewOutputValue<Actions.View, ViewType>>,
                 FSharpResult<Actions.Chat.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, StatusViewType,
                     ActorViewType, ViewErrorType>>>> reader) =>
      FuncConvert.FromFunc(
         (ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<ValueType>> environment) =>
         {
            // The reader is invoked once, and its Writer is taken apart into result value and
            // output so the value can be remapped.
            var result = reader.Reader.Invoke(environment);
            // Result.Map applies chatView only to an Ok value, so Ok(chat) becomes
            // Ok(Actions.View.Chat chat) while an Error passes through with the same ViewError.
            // result.Output is passed on so refreshments and other view output from the reader are
            // kept.
            return new Writer<ViewOutput<EntityTarget, RefreshmentType, AppViewOutputValue<Actions.View, ViewType>>,
               FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, StatusViewType, ActorViewType, ViewErrorType>>>(
               ResultModule.Map(chatView, result.Value),
               result.Output);
         });

   /// <summary>
   /// Same as fromChat but for AboutUs. A reader yielding Ok(aboutUs) gives Ok(Actions.View.AboutUs
   /// aboutUs), with errors and output unchanged.
   /// </summary>
   internal static FSharpFunc<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<ValueType>>,
       Writer<ViewOutput<EntityTarget, RefreshmentType, AppViewOutputValue<Actions.View, ViewType>>,
           FSharpResult<
               Actions.View,
               ViewError<EntityStatusView<Unit>, EntityStatusView<string>, StatusViewType, ActorViewType, ViewErrorType>>>>
      fromAboutUs<ValueType, StatusViewType, ActorViewType, ViewErrorType, RefreshmentType, ViewType>(
         Reader<ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<ValueType>>,
             Writer<ViewOutput<EntityTarget, RefreshmentType, AppViewOutputValue<Actions.View, ViewType>>,
                 FSharpResult<Actions.AboutUs.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, StatusViewType,
                     ActorViewType, ViewErrorType>>>> reader) =>
      FuncConvert.FromFunc(
         (ViewEnvironment<State, Unit, AuthenticatedIdentity, DateTimeOffset, AppViewEnvironmentValue<ValueType>> environment) =>
         {
            var result = reader.Reader.Invoke(environment);
            // The mapping runs through aboutUsView, so an Error value and the reader's output
            // reach the caller unmodified.
            return new Writer<ViewOutput<EntityTarget, RefreshmentType, AppViewOutputValue<Actions.View, ViewType>>,
               FSharpResult<Actions.View, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, StatusViewType, ActorViewType, ViewErrorType>>>(
               ResultModule.Map(aboutUsView, result.Value),
               result.Output);
         });
}
