/*
 * Checks a versioned mobile user session against an expected version inside the view pipeline for
 * verification code entry. VersionCheck.Invoke compares the session's version with an expected
 * version and builds a reader-writer step from the result. If the session is new enough, the step
 * succeeds and writes nothing. If not, a step that writes a prepared view output is chained with a
 * step that fails with a not-supported error. That step is then mapped to carry the session itself
 * and run against a held view environment. VersionCheckReader and EntityVersionCheck only capture
 * the values they are constructed with.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using AppState = GarteNex.Mobile.App.Shared.State;
using VersionedSession = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>;
using SessionViewError = GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>;
using UnitResult = Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>>;
using ItemResult = Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.T.MobileUserSession.State<Microsoft.FSharp.Core.Unit, GarteNex.Shared.MobileUserSession.Token>>, GarteNex.Platform.Mvu.ViewError<object, object, object, object, Microsoft.FSharp.Core.Unit>>;

namespace GarteNex.Mobile.App.WhenNotAuthenticated
{
	namespace VerificationCodeEntry
	{
		public static partial class ViewModule
		{
			internal sealed partial class VersionCheck<TLocation, TExternalState, TInternalState, TOutMessage, TValidationStatus, TRequestStatus>
				: FSharpFunc<VersionedSession, Writer<ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, ItemResult>>
			{
				/// <summary>
				/// Takes the session read by an earlier step and returns a writer holding either
				/// the session or a view error, plus any view output written along the way.
				/// </summary>
				public override Writer<ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, ItemResult> Invoke(VersionedSession item)
				{
					// Holds the unit-valued check step chosen by the branch below; both branches
					// assign it before it is wrapped at the end.
					ViewInfo<ViewEnvironment<AppState, TLocation, Identity, TExternalState, TInternalState>, ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, SessionViewError, Unit> check;
					// Uses F# structural comparison and passes when expectedVersion <=
					// item.Version. For example, expected 5 with session version 7 passes, while
					// session version 3 takes the else branch.
					if (LanguagePrimitives.HashCompare.GenericLessOrEqualIntrinsic<Int64Version>(expectedVersion, item.Version))
					{
						// On the passing path the check succeeds with unit and the monoid's empty
						// output, so nothing is added to the view output.
						var ok = new Writer<ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, UnitResult>(
							UnitResult.NewOk(null),
							Monoid.Empty<ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>>());
						// Wraps the ready-made writer in a reader so it fits the same
						// reader-over-environment shape as the failing path.
						check = new ViewInfo<ViewEnvironment<AppState, TLocation, Identity, TExternalState, TInternalState>, ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, SessionViewError, Unit>(
							new Reader<ViewEnvironment<AppState, TLocation, Identity, TExternalState, TInternalState>, Writer<ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, UnitResult>>(
								new ReturnUnit2<TLocation, TExternalState, TInternalState, TOutMessage, TValidationStatus, TRequestStatus>(ok)));
					}
					else
					{
						// Starts the failing path by pairing the unit value (null in F#) with the
						// output captured for this check, so that output is what gets written.
						var written = new Writer<ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, Unit>(null, output);
						// Lifts the written unit into an Ok result and keeps the same output,
						// turning a plain write into a step of the result-carrying type.
						var writeOutput = new Writer<ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, UnitResult>(
							UnitResult.NewOk(written.Value),
							written.Output);
						// The first of the two chained steps: it contributes the output and
						// succeeds.
						var writeStep = new ViewInfo<ViewEnvironment<AppState, TLocation, Identity, TExternalState, TInternalState>, ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, SessionViewError, Unit>(
							new Reader<ViewEnvironment<AppState, TLocation, Identity, TExternalState, TInternalState>, Writer<ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, UnitResult>>(
								new ReturnUnit3<TLocation, TExternalState, TInternalState, TOutMessage, TValidationStatus, TRequestStatus>(writeOutput)));
						// The second step yields a NotSupported error with a unit payload and
						// empty output, so only the earlier step adds output.
						var notSupported = new Writer<ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, UnitResult>(
							UnitResult.NewError(SessionViewError.NewNotSupported(null)),
							Monoid.Empty<ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>>());
						// Wraps the failing writer as a reader step so it can be chained after the
						// write step.
						var failStep = new ViewInfo<ViewEnvironment<AppState, TLocation, Identity, TExternalState, TInternalState>, ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, SessionViewError, Unit>(
							new Reader<ViewEnvironment<AppState, TLocation, Identity, TExternalState, TInternalState>, Writer<ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, UnitResult>>(
								new ReturnUnit4<TLocation, TExternalState, TInternalState, TOutMessage, TValidationStatus, TRequestStatus>(notSupported)));
						// Chains the write step before the fail step, keeping that order, so the
						// failing check is combined from writing the output and then reporting
						// NotSupported.
						check = new ViewInfo<ViewEnvironment<AppState, TLocation, Identity, TExternalState, TInternalState>, ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, SessionViewError, Unit>(
							new Reader<ViewEnvironment<AppState, TLocation, Identity, TExternalState, TInternalState>, Writer<ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, UnitResult>>(
								new CombineReaders<TLocation, TExternalState, TInternalState, TOutMessage, TValidationStatus, TRequestStatus>(writeStep.ViewInfo, failStep.ViewInfo)));
					}
					// Maps the unit check to the session-valued result type, giving
					// MapToVersionedState both the incoming item and the chosen check.
					var result = new ViewInfo<ViewEnvironment<AppState, TLocation, Identity, TExternalState, TInternalState>, ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, SessionViewError, VersionedSession>(
						new Reader<ViewEnvironment<AppState, TLocation, Identity, TExternalState, TInternalState>, Writer<ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, ItemResult>>(
							new MapToVersionedState<TLocation, TExternalState, TInternalState, TOutMessage, TValidationStatus, TRequestStatus>(item, check.ViewInfo)));
					// Runs the composed reader right away against the environment field, so Invoke
					// returns a finished writer rather than a deferred reader.
					return result.ViewInfo.Reader.Invoke(environment);
				}
			}

			[Serializable]
			internal sealed partial class VersionCheckReader<TLocation, TExternalState, TInternalState, TOutMessage, TValidationStatus, TRequestStatus>
				: FSharpFunc<ViewEnvironment<AppState, TLocation, Identity, TExternalState, TInternalState>, Writer<ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, ItemResult>>
			{
				/// <summary>
				/// Version the session is checked against; it is stored as passed to the
				/// constructor.
				/// </summary>
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				public Int64Version expectedVersion;
				/// <summary>
				/// View output captured alongside the expected version.
				/// </summary>
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				public ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>> output;
				/// <summary>
				/// Reader producing a session-or-error writer, stored with the version and output
				/// it was constructed with.
				/// </summary>
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				public Reader<ViewEnvironment<AppState, TLocation, Identity, TExternalState, TInternalState>, Writer<ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, ItemResult>> reader;

				/// <summary>
				/// Stores its three arguments unchanged and runs no other logic.
				/// </summary>
				[DebuggerNonUserCode]
				internal VersionCheckReader(
					Int64Version expectedVersion,
					ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>> output,
					Reader<ViewEnvironment<AppState, TLocation, Identity, TExternalState, TInternalState>, Writer<ViewOutput<EntityTarget, TOutMessage, AppViewOutputValue<TValidationStatus, TRequestStatus>>, ItemResult>> reader)
				{
					// Assigned straight from the argument with no check, so a default version is
					// kept as given.
					this.expectedVersion = expectedVersion;
					this.output = output;
					this.reader = reader;
				}
			}

			[Serializable]
			internal sealed partial class EntityVersionCheck<a, b, c, d, e, f>
				: FSharpFunc<ValueTuple<EntityInfo<string, VersionedSession>, ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>>, Writer<ViewOutput<EntityTarget, d, AppViewOutputValue<e, f>>, ItemResult>>
			{
				/// <summary>
				/// Expected version held by this function object, alongside the environment below.
				/// </summary>
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				public Int64Version expectedVersion;
				/// <summary>
				/// View environment captured when the object is built.
				/// </summary>
				[DebuggerBrowsable(DebuggerBrowsableState.Never)]
				public ViewEnvironment<AppState, a, Identity, b, c> environment;

				/// <summary>
				/// Only stores the expected version and environment; no comparison is made during
				/// construction.
				/// </summary>
				[DebuggerNonUserCode]
				internal EntityVersionCheck(
					Int64Version expectedVersion,
					ViewEnvironment<AppState, a, Identity, b, c> environment)
				{
					this.expectedVersion = expectedVersion;
					this.environment = environment;
				}
			}
		}
	}
}
