/*
 * Turns a view computation, which reads a view environment and writes a view output, into
 * ViewContent, and lifts a plain location reader into that same result-and-output shape.
 * HeaderPairWithOutputValue runs its reader and, on success, pairs the header result with the
 * value held in the written output. MapToViewContent runs a reader of that paired shape and maps
 * the success through the shared ToViewContent instance. Errors pass through unchanged and the
 * written output is kept as produced, while LiftLocation wraps a location reader such as
 * GetLocation so it always succeeds with an empty output.
 */
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Mobile.App.Shared;
using System;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App
{
  public static partial class ViewModule
  {
    internal sealed partial class HeaderPairWithOutputValue<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<((Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>), AppViewOutputValue<Actions.View, c>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
      /// <summary>
      /// Runs the reader once and returns its output alongside a combined result, so callers get
      /// the same written output whether or not the header failed.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<((Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>), AppViewOutputValue<Actions.View, c>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
      {
        var result = ma.Reader.Invoke(environment);
        var output = result.Output;
        var header = result.Value;
        FSharpResult<((Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>), AppViewOutputValue<Actions.View, c>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>> combined;
        // An error from the header short-circuits: the error value is rewrapped into the wider
        // result type and the output's value is not placed into the result.
        if (header.IsError)
        {
          combined = FSharpResult<((Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>), AppViewOutputValue<Actions.View, c>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewError(header.ErrorValue);
        }
        else
        {
          // On success the header value, itself a pair of header view and inner body result, is
          // paired with output.Value, giving the nested tuple ToViewContent deconstructs. For
          // example, Ok (h, Ok body) with output value v becomes Ok ((h, Ok body), v).
          combined = FSharpResult<((Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>), AppViewOutputValue<Actions.View, c>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>.NewOk((header.ResultValue, output.Value));
        }
        // The output is returned on the error branch too, so anything written before the failure
        // is kept.
        return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<((Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>), AppViewOutputValue<Actions.View, c>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(combined, output);
      }
    }

    [Serializable]
    internal sealed class ToViewContent<c> : FSharpFunc<((Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>), AppViewOutputValue<Actions.View, c>), ViewContent>
    {
      /// <summary>
      /// Stateless shared instance, which MapToViewContent uses for every mapping instead of
      /// allocating a new function each call.
      /// </summary>
      public static readonly ToViewContent<c> Instance = new ToViewContent<c>();

      internal ToViewContent()
      {
      }

      public override ViewContent Invoke(((Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>), AppViewOutputValue<Actions.View, c>) value)
      {
        // The body stays a result, so ViewContent receives either the identified OK view or the
        // error view rather than an unwrapped value.
        var ((header, body), outputValue) = value;
        // Actions and IsPending are unwrapped through .Item before being handed to ViewContent.
        return new ViewContent(header, body, outputValue.Actions.Item, outputValue.IsPending.Item);
      }
    }

    [Serializable]
    internal sealed class MapToViewContent<d, e, f, a, c, b> : FSharpFunc<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<ViewContent, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>>
    {
      /// <summary>
      /// Reader whose success value has exactly the nested tuple shape that
      /// HeaderPairWithOutputValue produces.
      /// </summary>
      public Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<((Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>), AppViewOutputValue<Actions.View, c>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma { get; }

      internal MapToViewContent(Reader<ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>>, Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<((Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>), AppViewOutputValue<Actions.View, c>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>> ma)
      {
        this.ma = ma;
      }

      /// <summary>
      /// Runs ma once per call; only an Ok value is converted to ViewContent, an Error keeps its
      /// ViewError, and the output is forwarded as is.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<ViewContent, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>> Invoke(ViewEnvironment<State, Location, Identity, DateTimeOffset, AppViewEnvironmentValue<a>> environment)
      {
        var result = ma.Reader.Invoke(environment);
        return new Writer<ViewOutput<EntityTarget, b, AppViewOutputValue<Actions.View, c>>, FSharpResult<ViewContent, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>>(
          ResultModule.Map<((Header.View, FSharpResult<Identified<AuthenticatedIdentity, OkView>, ErrorView>), AppViewOutputValue<Actions.View, c>), ViewContent, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, d, e, f>>(ToViewContent<c>.Instance, result.Value),
          result.Output);
      }
    }

    [Serializable]
    internal sealed class GetLocation : FSharpFunc<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, FSharpValueOption<Location>>
    {
      public static readonly GetLocation Instance = new GetLocation();

      internal GetLocation()
      {
      }

      /// <summary>
      /// Returns the location exactly as stored, so an absent location stays ValueNone instead of
      /// causing a failure.
      /// </summary>
      public override FSharpValueOption<Location> Invoke(ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> viewEnvironment) => viewEnvironment.Location;
    }

    [Serializable]
    internal sealed partial class LiftLocation : FSharpFunc<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>, FSharpResult<FSharpValueOption<Location>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>>>
    {
      /// <summary>
      /// Reader of the same shape as GetLocation, producing an optional location from the
      /// environment.
      /// </summary>
      public Reader<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, FSharpValueOption<Location>> ma { get; }

      internal LiftLocation(Reader<ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>>, FSharpValueOption<Location>> ma)
      {
        this.ma = ma;
      }

      /// <summary>
      /// The result is always Ok, so this never yields a ViewError, and an absent location becomes
      /// Ok(ValueNone). The output is the monoid's empty value, so combining it with other outputs
      /// adds nothing to them.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>, FSharpResult<FSharpValueOption<Location>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>> Invoke(ViewEnvironment<State, FSharpValueOption<Location>, Identity, DateTimeOffset, AppViewEnvironmentValue<Unit>> environment) =>
        new(FSharpResult<FSharpValueOption<Location>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, EntityStatusView<string>, Unit, Unit>>.NewOk(ma.Reader.Invoke(environment)), Monoid.Empty<ViewOutput<EntityTarget, Location, AppViewOutputValue<MVOption<Never>, MVOption<Never>>>>());
    }
  }
}
