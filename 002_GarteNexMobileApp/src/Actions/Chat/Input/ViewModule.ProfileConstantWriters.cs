/*
 * Wraps fixed Writer values as F# function objects of a view environment, so an already computed
 * profile result can be passed where the view pipeline expects a function from environment to
 * Writer. Each of the three constant types stores one Writer at construction and returns that same
 * instance from every Invoke, whatever environment is passed, and none of them reads the
 * environment. ProfileOfEntityInfo instead keeps a ViewEnvironment captured at construction, and
 * its function type maps an entity info holding a versioned mobile user state to the same Writer
 * shape. No state is shared between instances.
 */
using System;
using Microsoft.FSharp.Core;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using GarteNex.Shared;
using GarteNex.Mobile.App.Shared;
using AppState = GarteNex.Mobile.App.Shared.State;
using MobileUser = GarteNex.P.MobileUser;

namespace GarteNex.Mobile.App.Actions.Chat.Input
{
  public static partial class ViewModule
  {
    internal sealed partial class ConstantProfileWriter<f, g, h, T3, b, c, d, e> : FSharpFunc<ViewEnvironment<AppState, T3, AuthenticatedIdentity, b, c>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> where e : IMonoid<e>
    {
      /// <summary>
      /// The writer is supplied once here; every later Invoke hands back this same value.
      /// </summary>
      internal ConstantProfileWriter(Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> writer)
      {
        // Stored in a, the field that Invoke returns.
        this.a = writer;
      }

      /// <summary>
      /// The environment is ignored, so two calls with different environments yield the same Writer
      /// object, and its accumulated output is not recomputed.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>> Invoke(ViewEnvironment<AppState, T3, AuthenticatedIdentity, b, c> environment)
      {
        return a;
      }
    }

    /// <summary>
    /// Behaves like ConstantProfileWriter but exposes the writer as a public field; it is marked
    /// Serializable, so it can be serialized only if the stored writer can be as well.
    /// </summary>
    [Serializable]
    internal sealed class ConstantWriter<TException, TValidation, TUnknown, TContext, TActions, TFeedback, TMessage, TOutput> : FSharpFunc<ViewEnvironment<AppState, TContext, AuthenticatedIdentity, TActions, TFeedback>, Writer<ViewOutput<EntityTarget, TMessage, TOutput>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TException, TValidation, TUnknown>>>> where TOutput : IMonoid<TOutput>
    {
      /// <summary>
      /// Public and mutable, so reassigning it changes what every later Invoke returns.
      /// </summary>
      public Writer<ViewOutput<EntityTarget, TMessage, TOutput>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TException, TValidation, TUnknown>>> writer;

      internal ConstantWriter(Writer<ViewOutput<EntityTarget, TMessage, TOutput>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TException, TValidation, TUnknown>>> writer)
      {
        this.writer = writer;
      }

      /// <summary>
      /// The environment argument is unused; the result depends only on the writer field.
      /// </summary>
      public override Writer<ViewOutput<EntityTarget, TMessage, TOutput>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TException, TValidation, TUnknown>>> Invoke(ViewEnvironment<AppState, TContext, AuthenticatedIdentity, TActions, TFeedback> environment)
      {
        return writer;
      }
    }

    /// <summary>
    /// Structurally identical to ConstantWriter: an instance returns exactly the writer it holds,
    /// so the two behave alike while remaining distinct types.
    /// </summary>
    [Serializable]
    internal sealed class OtherConstantWriter<TException, TValidation, TUnknown, TContext, TActions, TFeedback, TMessage, TOutput> : FSharpFunc<ViewEnvironment<AppState, TContext, AuthenticatedIdentity, TActions, TFeedback>, Writer<ViewOutput<EntityTarget, TMessage, TOutput>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TException, TValidation, TUnknown>>>> where TOutput : IMonoid<TOutput>
    {
      /// <summary>
      /// As with ConstantWriter, changing this field changes the result of every later call.
      /// </summary>
      public Writer<ViewOutput<EntityTarget, TMessage, TOutput>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TException, TValidation, TUnknown>>> writer;

      internal OtherConstantWriter(Writer<ViewOutput<EntityTarget, TMessage, TOutput>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TException, TValidation, TUnknown>>> writer)
      {
        this.writer = writer;
      }

      public override Writer<ViewOutput<EntityTarget, TMessage, TOutput>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TException, TValidation, TUnknown>>> Invoke(ViewEnvironment<AppState, TContext, AuthenticatedIdentity, TActions, TFeedback> environment)
      {
        return writer;
      }
    }

    [Serializable]
    internal sealed partial class ProfileOfEntityInfo<f, g, h, a, b, c, d, e> : FSharpFunc<EntityInfo<string, Versioned<Int64Version, MobileUser.State<GeorgianAddress>>>, Writer<ViewOutput<EntityTarget, d, e>, FSharpResult<Versioned<Int64Version, MobileUser.State<GeorgianAddress>>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, f, g, h>>>> where e : IMonoid<e>
    {
      /// <summary>
      /// Captured environment; the type parameter named a fills the same position that TContext
      /// fills in the constant writers.
      /// </summary>
      public ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c> environment;

      /// <summary>
      /// The constructor only captures the environment and does no other work.
      /// </summary>
      internal ProfileOfEntityInfo(ViewEnvironment<AppState, a, AuthenticatedIdentity, b, c> environment)
      {
        this.environment = environment;
      }
    }
  }
}
