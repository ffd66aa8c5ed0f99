/*
 * Wraps readers of the view environment as F# function objects. Each one returns a Writer that
 * pairs the view output gathered so far with a result, which is either a value or a ViewError.
 * StatusFromRead runs a read of the versioned mobile user state and, on success, swaps that state
 * for a fixed command status through ConstantStatus, passing errors and output through.
 * ConstantWriterA, B and C ignore the environment and hand back a writer built earlier, so an
 * already known result can stand where an environment function is expected. VersionCheckedRead and
 * CommandStateRead hold a captured version or command state together with a reader.
 */
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.Pages;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppState = GarteNex.Mobile.App.Shared.State;
using MobileUserState = GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>;

namespace GarteNex.Mobile.App.Pages.Profile
{
public static partial class ViewModule
{
	internal sealed partial class VersionCheckedRead<TUpdate, TCache, TCommand, TErrorTarget, TErrorIdentity, TIdentity, TEntity, TRequest> : FSharpFunc<ViewEnvironment<AppState, TUpdate, AuthenticatedIdentity, TCache, TCommand>, Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<Versioned<Int64Version, MobileUserState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>>>
	{
		/// <summary>
		/// Version value captured alongside the reader, kept here so a later step can compare the
		/// state the reader yields against it.
		/// </summary>
		public Int64Version expectedVersion;

		/// <summary>
		/// Reader whose successful result is a tuple: entity info wrapping the versioned mobile
		/// user state, plus a view output of its own, separate from the output the Writer
		/// accumulates.
		/// </summary>
		public Reader<ViewEnvironment<AppState, TUpdate, AuthenticatedIdentity, TCache, TCommand>, Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<(EntityInfo<string, Versioned<Int64Version, MobileUserState>>, ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>>> reader;

		/// <summary>
		/// Stores both captured values as they are given, with no checks, so either may be null if
		/// the caller passes null.
		/// </summary>
		internal VersionCheckedRead(Int64Version expectedVersion, Reader<ViewEnvironment<AppState, TUpdate, AuthenticatedIdentity, TCache, TCommand>, Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<(EntityInfo<string, Versioned<Int64Version, MobileUserState>>, ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>), ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>>> reader)
		{
			this.expectedVersion = expectedVersion;
			this.reader = reader;
		}
	}

	/// <summary>
	/// Function from versioned state to a command status that discards its argument. Used as the
	/// mapping for ResultModule.Map, so a successful read only tells the next step that it
	/// succeeded, not what it read.
	/// </summary>
	internal sealed class ConstantStatus : FSharpFunc<Versioned<Int64Version, MobileUserState>, CommandStatus<UpdateMobileUserCommandRequest, string>>
	{
		/// <summary>
		/// Status returned for every input.
		/// </summary>
		public CommandStatus<UpdateMobileUserCommandRequest, string> status;

		internal ConstantStatus(CommandStatus<UpdateMobileUserCommandRequest, string> status)
		{
			this.status = status;
		}

		/// <summary>
		/// The argument is never inspected, so any version or state, including a default one, gives
		/// the same status.
		/// </summary>
		public override CommandStatus<UpdateMobileUserCommandRequest, string> Invoke(Versioned<Int64Version, MobileUserState> _arg1)
		{
			return status;
		}
	}

	/// <summary>
	/// Turns a read of the versioned mobile user state into a command status read, keeping the same
	/// environment, output and error types. Only the success branch changes type; the error type is
	/// shared, so a failed read comes out as a failed status read.
	/// </summary>
	internal sealed class StatusFromRead<TUpdate, TCache, TCommand, TErrorTarget, TErrorIdentity, TIdentity, TEntity, TRequest> : FSharpFunc<ViewEnvironment<AppState, TUpdate, AuthenticatedIdentity, TCache, TCommand>, Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>>>
	{
		/// <summary>
		/// Status reported when the state read succeeds; the state itself is dropped.
		/// </summary>
		public CommandStatus<UpdateMobileUserCommandRequest, string> status;

		/// <summary>
		/// Reader run on each Invoke; it is evaluated again on every call, not cached.
		/// </summary>
		public Reader<ViewEnvironment<AppState, TUpdate, AuthenticatedIdentity, TCache, TCommand>, Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<Versioned<Int64Version, MobileUserState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>>> stateReader;

		internal StatusFromRead(CommandStatus<UpdateMobileUserCommandRequest, string> status, Reader<ViewEnvironment<AppState, TUpdate, AuthenticatedIdentity, TCache, TCommand>, Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<Versioned<Int64Version, MobileUserState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>>> stateReader)
		{
			this.status = status;
			this.stateReader = stateReader;
		}

		/// <summary>
		/// For example, if stateReader gives Ok(state at some version) with output O, the result is
		/// Ok(status) with O unchanged. If it gives Error e with output O, the result is Error e
		/// with O, and ConstantStatus is never called.
		/// </summary>
		public override Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>> Invoke(ViewEnvironment<AppState, TUpdate, AuthenticatedIdentity, TCache, TCommand> environment)
		{
			// Runs the wrapped reader against the same environment this function received, so both
			// see the same app state and identity.
			Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<Versioned<Int64Version, MobileUserState>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>> written = stateReader.Reader.Invoke(environment);
			// Rebuilds the Writer with the mapped result first and the original Output second. The
			// output written by the read is carried forward rather than dropped or replaced.
			return new Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>>(ResultModule.Map<Versioned<Int64Version, MobileUserState>, CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>(new ConstantStatus(status), written.Value), written.Output);
		}
	}

	/// <summary>
	/// Environment function that always yields the same prepared Writer, result and output alike,
	/// whatever environment it is given.
	/// </summary>
	internal sealed class ConstantWriterA<TUpdate, TCache, TCommand, TErrorTarget, TErrorIdentity, TIdentity, TEntity, TRequest> : FSharpFunc<ViewEnvironment<AppState, TUpdate, AuthenticatedIdentity, TCache, TCommand>, Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>>>
	{
		/// <summary>
		/// Prepared Writer handed back on every call; it may hold either a success or an error.
		/// </summary>
		public Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>> result;

		internal ConstantWriterA(Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>> result)
		{
			this.result = result;
		}

		/// <summary>
		/// The environment argument is ignored, so nothing here reads state, identity or cache, and
		/// repeated calls return the same instance.
		/// </summary>
		public override Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>> Invoke(ViewEnvironment<AppState, TUpdate, AuthenticatedIdentity, TCache, TCommand> _arg1)
		{
			return result;
		}
	}

	/// <summary>
	/// Same behaviour as ConstantWriterA: a fixed Writer returned for any environment, with
	/// identical type parameters and result type.
	/// </summary>
	internal sealed class ConstantWriterB<TUpdate, TCache, TCommand, TErrorTarget, TErrorIdentity, TIdentity, TEntity, TRequest> : FSharpFunc<ViewEnvironment<AppState, TUpdate, AuthenticatedIdentity, TCache, TCommand>, Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>>>
	{
		public Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>> result;

		internal ConstantWriterB(Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>> result)
		{
			this.result = result;
		}

		/// <summary>
		/// Returns the stored Writer without looking at the environment.
		/// </summary>
		public override Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>> Invoke(ViewEnvironment<AppState, TUpdate, AuthenticatedIdentity, TCache, TCommand> _arg1)
		{
			return result;
		}
	}

	internal sealed partial class CommandStateRead<TUpdate, TCache, TCommand, TErrorTarget, TErrorIdentity, TIdentity, TEntity, TRequest> : FSharpFunc<ViewEnvironment<AppState, TUpdate, AuthenticatedIdentity, TCache, TCommand>, Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>>>
	{
		/// <summary>
		/// Command state for the mobile user update, with its request, string and response type
		/// arguments, captured for use together with the reader below.
		/// </summary>
		public CommandState<UpdateMobileUserCommandRequest, string, UpdateMobileUserCommandResponse> commandState;

		/// <summary>
		/// Reader that already produces a command status result in the shared Writer shape.
		/// </summary>
		public Reader<ViewEnvironment<AppState, TUpdate, AuthenticatedIdentity, TCache, TCommand>, Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>>> reader;

		/// <summary>
		/// Stores the command state and reader exactly as passed.
		/// </summary>
		internal CommandStateRead(CommandState<UpdateMobileUserCommandRequest, string, UpdateMobileUserCommandResponse> commandState, Reader<ViewEnvironment<AppState, TUpdate, AuthenticatedIdentity, TCache, TCommand>, Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>>> reader)
		{
			this.commandState = commandState;
			this.reader = reader;
		}
	}

	/// <summary>
	/// A third constant environment function of the same shape as ConstantWriterA and
	/// ConstantWriterB, returning its stored Writer for any environment.
	/// </summary>
	internal sealed class ConstantWriterC<TUpdate, TCache, TCommand, TErrorTarget, TErrorIdentity, TIdentity, TEntity, TRequest> : FSharpFunc<ViewEnvironment<AppState, TUpdate, AuthenticatedIdentity, TCache, TCommand>, Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>>>
	{
		public Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>> result;

		internal ConstantWriterC(Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>> result)
		{
			this.result = result;
		}

		/// <summary>
		/// No work happens per call; the stored Writer, with its output and result, is returned as
		/// is.
		/// </summary>
		public override Writer<ViewOutput<EntityTarget, TIdentity, AppViewOutputValue<TEntity, TRequest>>, FSharpResult<CommandStatus<UpdateMobileUserCommandRequest, string>, ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TErrorTarget, TErrorIdentity, Unit>>> Invoke(ViewEnvironment<AppState, TUpdate, AuthenticatedIdentity, TCache, TCommand> _arg1)
		{
			return result;
		}
	}
}
}
