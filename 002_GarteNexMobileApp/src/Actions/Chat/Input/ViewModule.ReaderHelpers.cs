/*
 * Lifts environment reads and precomputed results into the Reader-over-Writer shape that the views
 * in this module compose. Every helper returns a Reader over the same ViewEnvironment; the
 * Writer-producing ones pair an FSharpResult with a ViewOutput, and the E : IMonoid<E> constraint
 * makes an empty output available through Monoid.Empty. getState and loadOutgoingMessages read
 * from the environment, constant ignores it, and listen runs another view and exposes that view's
 * own output next to its value. No helper keeps state, so results depend only on the environment
 * passed when the Reader is invoked.
 */
using Microsoft.FSharp.Core;

using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;

namespace GarteNex.Mobile.App.Actions.Chat.Input;

public static partial class ViewModule
{
	/// <summary>
	/// Returns the environment's State as a bare value, with no Writer or result around it.
	/// </summary>
	public static Reader<ViewEnvironment<State, A, AuthenticatedIdentity, B, C>, State>
		getState<A, B, C>()
	=>
		new(FSharpFunc<ViewEnvironment<State, A, AuthenticatedIdentity, B, C>, State>.FromConverter(
			environment
				=> environment.State));
	
	/// <summary>
	/// Runs the given store reader on the environment and never produces an Error. The value is
	/// wrapped in Ok and the output is Monoid.Empty, so this step adds nothing to any output it is
	/// combined with. Exceptions from the store reader propagate instead of becoming a ViewError.
	/// </summary>
	public static Reader<ViewEnvironment<State, A, AuthenticatedIdentity, B, C>, Writer<ViewOutput<EntityTarget, D, E>, FSharpResult<GarteNex.Mobile.App.Shared.State, ViewError<object, object, object, object, Unit>>>>
		loadOutgoingMessages<A, B, C, D, E>(Reader<ViewEnvironment<State, A, AuthenticatedIdentity, B, C>, GarteNex.Mobile.App.Shared.State> store) where E : IMonoid<E>
	{
		return
			new(FSharpFunc<ViewEnvironment<State, A, AuthenticatedIdentity, B, C>, Writer<ViewOutput<EntityTarget, D, E>, FSharpResult<GarteNex.Mobile.App.Shared.State, ViewError<object, object, object, object, Unit>>>>.FromConverter(
				environment => new Writer<ViewOutput<EntityTarget, D, E>, FSharpResult<GarteNex.Mobile.App.Shared.State, ViewError<object, object, object, object, Unit>>>(
					FSharpResult<GarteNex.Mobile.App.Shared.State, ViewError<object, object, object, object, Unit>>.NewOk(store.Reader.Invoke(environment)),
					Monoid.Empty<ViewOutput<EntityTarget, D, E>>()
				)));
	}
	
	/// <summary>
	/// Returns the same precomputed Writer for every environment. Its output and result, including
	/// an Error, are reproduced unchanged each time.
	/// </summary>
	public static Reader<ViewEnvironment<State, A, AuthenticatedIdentity, B, C>, Writer<ViewOutput<EntityTarget, D, E>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>>
		constant<A, B, C, D, E>(Writer<ViewOutput<EntityTarget, D, E>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>> written) where E : IMonoid<E>
	{
		return
			new(FSharpFunc<ViewEnvironment<State, A, AuthenticatedIdentity, B, C>, Writer<ViewOutput<EntityTarget, D, E>, FSharpResult<Unit, ViewError<object, object, object, object, Unit>>>>.FromConverter(
				_ => written));
	}
	
	public static Reader<ViewEnvironment<State, A, AuthenticatedIdentity, B, C>, Writer<ViewOutput<EntityTarget, D, E>, FSharpResult<(EntityInfo<string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>, ViewOutput<EntityTarget, D, E>), ViewError<object, object, object, object, Unit>>>>
		listen<A, B, C, D, E>(Reader<ViewEnvironment<State, A, AuthenticatedIdentity, B, C>, Writer<ViewOutput<EntityTarget, D, E>, FSharpResult<EntityInfo<string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>, ViewError<object, object, object, object, Unit>>>> view)
	where E : IMonoid<E>
	{
		return
			new(FSharpFunc<ViewEnvironment<State, A, AuthenticatedIdentity, B, C>, Writer<ViewOutput<EntityTarget, D, E>, FSharpResult<(EntityInfo<string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>, ViewOutput<EntityTarget, D, E>), ViewError<object, object, object, object, Unit>>>>.FromConverter(
				environment =>
				{
					// The inner view runs exactly once per invocation, and its output is used
					// twice below.
					var written = view.Reader.Invoke(environment);
					var output = written.Output;
					var result = written.Value;
					// On Error, the error value passes through and the output is still kept, so
					// logged output survives a failure. On Ok, the value is paired with the
					// output. For example, an Ok entity with output O becomes Ok((entity, O)), and
					// O is also this Writer's output, so callers can inspect what the view
					// produced without merging it again.
					return new Writer<ViewOutput<EntityTarget, D, E>, FSharpResult<(EntityInfo<string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>, ViewOutput<EntityTarget, D, E>), ViewError<object, object, object, object, Unit>>>(
						result.IsError
							? FSharpResult<(EntityInfo<string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>, ViewOutput<EntityTarget, D, E>), ViewError<object, object, object, object, Unit>>.NewError(result.ErrorValue)
							: FSharpResult<(EntityInfo<string, Versioned<Int64Version, GarteNex.T.OnlineMessage.State<GarteNex.Shared.PhoneNumber, GarteNex.Shared.MobileUser.AddressKey, GarteNex.Shared.Employee.Key>>>, ViewOutput<EntityTarget, D, E>), ViewError<object, object, object, object, Unit>>.NewOk((result.ResultValue, output)),
						output
					);
				}));
	}
}
