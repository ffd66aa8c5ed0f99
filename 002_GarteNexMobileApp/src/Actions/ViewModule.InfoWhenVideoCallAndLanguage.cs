/*
 * Builds view descriptions for the video-call and language screens. Each result is a ViewInfo
 * around a Reader over an environment that yields a Writer pairing an effect value with an
 * Ok-or-Error result. okView supplies the base case, which ignores its environment and adds no
 * effect. infoWhenVideoCall picks a calling-progress view or an in-call view from the started
 * state, wraps it as a VideoCall case and then as a top-level View case. infoWhenLanguage reuses
 * the language module's info and wraps it as the Language case.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using GarteNex.Mobile.App.Shared;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using MainPage = GarteNex.Mobile.App.Shared.MainPage;

namespace GarteNex.Mobile.App.Actions;

public static partial class ViewModule
{
	/// <summary>
	/// Lifts a ready view into a ViewInfo whose result is always Ok with no effects; the Reader
	/// discards its DomainInfo argument and returns the same Writer every time.
	/// </summary>
	private static ViewInfo<DomainInfo, Effect, Error, T>
	okView<DomainInfo, Effect, Error, T>(T view)
		where Effect : IMonoid<Effect>
	{
		// The writer is built once and shared by every call of the Reader; Monoid.Empty gives the
		// effect identity, so combining this writer with others adds no effect.
		var writer =
			new Writer<Effect, FSharpResult<T, Error>>(
				FSharpResult<T, Error>.NewOk(view),
				Monoid.Empty<Effect>()
			);

		return new ViewInfo<DomainInfo, Effect, Error, T>(
			new Reader<DomainInfo, Writer<Effect, FSharpResult<T, Error>>>(
				FuncConvert.FromFunc<DomainInfo, Writer<Effect, FSharpResult<T, Error>>>(_ => writer)
			)
		);
	}

	public static ViewInfo<DomainInfo, Effect, Error, View>
	infoWhenVideoCall<DomainInfo, Effect, Error>(
		MainPage.VideoCallCommand.StartedState startedState
	)
		where Effect : IMonoid<Effect>
	{
		ViewInfo<DomainInfo, Effect, Error, VideoCall.View> videoCallInfo;

		// Calling cases show three steps (get location, send location, call), shifted by how far
		// the call has got; connecting and in-call states switch to the in-call view instead.
		switch (startedState) {
			case MainPage.VideoCallCommand.StartedState.AcquiringLocation _:
			// Any state not listed below falls through with AcquiringLocation to the first step:
			// no past steps, two steps still ahead, and skipping allowed.
			default: {
				var result =
					okView<
						DomainInfo,
						Effect,
						Error,
						VideoCall.Calling.View
					>(new VideoCall.Calling.View(
						previousSteps: ListModule.Empty<VideoCall.Calling.Step<VideoCall.Calling.PastStepState>>(),
						currentStep: new VideoCall.Calling.Step<Unit>(maybeState: null, label: "getLocationLabel"),
						nextSteps: ListModule.OfSeq(new VideoCall.Calling.Step<Unit>[] {
							new(maybeState: null, label: "sendingLocationStatusLabel"),
							new(maybeState: null, label: "calling")
						}),
						canSkip: true
					));

				videoCallInfo = new ViewInfo<DomainInfo, Effect, Error, VideoCall.View>(NewCalling<DomainInfo, Effect, Error>(result.ViewInfo));
				break;
			}
			// Second step: location was acquired, so the first step shows Completed and only
			// calling remains ahead.
			case MainPage.VideoCallCommand.StartedState.SendingLocation _: {
				var result =
					okView<
						DomainInfo,
						Effect,
						Error,
						VideoCall.Calling.View
					>(new VideoCall.Calling.View(
						previousSteps:
							ListModule.OfSeq(new[] {
								new VideoCall.Calling.Step<VideoCall.Calling.PastStepState>(
									maybeState: VideoCall.Calling.PastStepState.Completed,
									label: "getLocationLabel"
								)
							}),
						currentStep: new VideoCall.Calling.Step<Unit>(null, "sendingLocationStatusLabel"),
						nextSteps: ListModule.OfSeq(new[] {
							new VideoCall.Calling.Step<Unit>(maybeState: null, label: "calling")
						}),
						canSkip: true
					));

				videoCallInfo = new ViewInfo<DomainInfo, Effect, Error, VideoCall.View>(NewCalling<DomainInfo, Effect, Error>(result.ViewInfo));
				break;
			}
			// Last step: both earlier steps are past, their shown outcome depends on how this step
			// was reached, and skipping is no longer offered.
			case MainPage.VideoCallCommand.StartedState.Calling ms: {
				// For example, skipping while still acquiring shows location Failed and sending
				// Skipped; skipping while sending shows location Completed and sending Failed; a
				// normal send shows both Completed.
				var (getLocationState, sendingLocationState) =
					ms.Item.Previous switch {
						_ when ms.Item.Previous.IsSkippedFromAcquiringLocation =>
							(
								VideoCall.Calling.PastStepState.Failed,
								VideoCall.Calling.PastStepState.Skipped
							),
						_ when ms.Item.Previous.IsSkippedFromSendingLocation =>
							(
								VideoCall.Calling.PastStepState.Completed,
								VideoCall.Calling.PastStepState.Failed
							),
						_ when ms.Item.Previous.IsSendingLocation =>
							(
								VideoCall.Calling.PastStepState.Completed,
								VideoCall.Calling.PastStepState.Completed
							)
					};

				var result =
					okView<
						DomainInfo,
						Effect,
						Error,
						VideoCall.Calling.View
					>(new VideoCall.Calling.View(
						previousSteps:
							ListModule.OfSeq(new[] {
								new VideoCall.Calling.Step<VideoCall.Calling.PastStepState>(
									getLocationState,
									"getLocationLabel"
								),
								new VideoCall.Calling.Step<VideoCall.Calling.PastStepState>(
									sendingLocationState,
									"sendingLocationStatusLabel"
								)
							}),
						currentStep: new VideoCall.Calling.Step<Unit>(maybeState: null, "calling"),
						nextSteps: ListModule.Empty<VideoCall.Calling.Step<Unit>>(),
						canSkip: false
					));

				videoCallInfo = new ViewInfo<DomainInfo, Effect, Error, VideoCall.View>(NewCalling<DomainInfo, Effect, Error>(result.ViewInfo));
				break;
			}
			// Connecting has no start time yet, so the in-call view gets ValueNone.
			case MainPage.VideoCallCommand.StartedState.CallConnecting _: {
				var result =
					okView<
						DomainInfo,
						Effect,
						Error,
						VideoCall.InCall.View
					>(
						new VideoCall.InCall.View(FSharpValueOption<DateTimeOffset>.ValueNone)
					);

				videoCallInfo = new ViewInfo<DomainInfo, Effect, Error, VideoCall.View>(NewInCall<DomainInfo, Effect, Error>(result.ViewInfo));
				break;
			}
			// Once in the call, the view carries the start time recorded in the state.
			case MainPage.VideoCallCommand.StartedState.InCall ms: {
				var result =
					okView<
						DomainInfo,
						Effect,
						Error,
						VideoCall.InCall.View
					>(
						new VideoCall.InCall.View(FSharpValueOption<DateTimeOffset>.NewValueSome(ms.Item.StartedAt))
					);

				videoCallInfo = new ViewInfo<DomainInfo, Effect, Error, VideoCall.View>(NewInCall<DomainInfo, Effect, Error>(result.ViewInfo));
				break;
			}
		}

		// Lifts the chosen VideoCall case into the top-level View union.
		return new ViewInfo<DomainInfo, Effect, Error, View>(NewVideoCall<DomainInfo, Effect, Error>(videoCallInfo.ViewInfo));
	}

	public static ViewInfo<ViewEnvironment<DomainInfo, Model, Path, Host, AppViewEnvironmentValue<AppInfo>>, Effect, Error, View>
	infoWhenLanguage<DomainInfo, Model, Path, Host, AppInfo, Effect, Error>()
		where Effect : IMonoid<Effect>
	{
		// Language info is requested with Unit as its model type, then wrapped by NewLanguage as
		// the View's Language case under the typed view environment.
		return
			new ViewInfo<ViewEnvironment<DomainInfo, Model, Path, Host, AppViewEnvironmentValue<AppInfo>>, Effect, Error, View>(NewLanguage<DomainInfo, Model, Path, Host, AppInfo, Effect, Error>(
			Language.ViewModule
				.info<DomainInfo, Unit, Path, Host, AppInfo, Effect, Error>()
				.ViewInfo));
	}
}
