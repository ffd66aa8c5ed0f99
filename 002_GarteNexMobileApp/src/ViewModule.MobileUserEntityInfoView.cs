/*
 * Turns a mobile user's entity info into the writer a view expects: a result holding either the
 * versioned user state or a view error, paired with view output. Invoke reads the optional last
 * successful value and the optional last error, each with a time. The four combinations of present
 * and absent choose one of four branches. Each branch builds a ViewInfo around fixed writers, and
 * the chosen ViewInfo's reader is then run on environment. Output other than Monoid.Empty is added
 * in only one case: when an error exists that is not older than the ok value.
 */
using System;
using GarteNex.Platform.Domain;
using GarteNex.Platform.Mvu;
using Microsoft.FSharp.Core;

namespace GarteNex.Mobile.App;

public static partial class ViewModule
{
	internal sealed partial class ViewEntityInfoFunction<TClientInputErr, TServerOutputErr, TAppActionErr, TAppActionViewEnvironmentValue, TAppActionViewOutputValue, TAppActionViewOutputTarget>
		: FSharpFunc<
			EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>,
			Writer<
				ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
				FSharpResult<
					Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
					ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>>>
	{
		/// <summary>
		/// Entry point when the F# function is applied. The entityInfo argument is dereferenced
		/// straight away, so it must not be null. Its Status is read only in the two branches that
		/// have no ok value.
		/// </summary>
		public override Writer<
			ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
			FSharpResult<
				Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
				ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>>
			Invoke(EntityInfo<string, Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>> entityInfo)
		{
			// LastOk and LastError are F# options, each carrying a Time and an Item. Whether each
			// one is present selects the branch below.
			var section = entityInfo.LastOk;
			var section2 = entityInfo.LastError;

			// Every branch assigns result exactly once, so the compiler's definite-assignment
			// check holds before result is used at the end.
			ViewInfo<
				ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TAppActionViewEnvironmentValue>>,
				ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
				ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>,
				Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>> result;

			// Branch on whether a successful value has ever been recorded. If one has, the result
			// is always Ok with that value, whatever errors exist.
			if (section.IsSome)
			{
				var stamp = section.Item;

				// Both an ok value and an error exist, so their times decide whether the error is
				// still relevant.
				if (section2.IsSome)
				{
					var stamp2 = section2.Item;

					// Built before the time comparison because both outcomes below reuse it: it is
					// an Ok result with the last good value and empty output.
					var writer = new Writer<
						ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
						FSharpResult<
							Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
							ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>>(
						FSharpResult<
							Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
							ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>.NewOk(stamp.Item),
						Monoid.Empty<ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>>());

					// Wraps the fixed Ok writer in a reader-based ViewInfo through
					// ConstantVersionedMobileUser. It serves as the whole result when the ok value
					// is newer, and as okReader otherwise.
					var viewInfo2 = new ViewInfo<
						ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TAppActionViewEnvironmentValue>>,
						ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
						ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>,
						Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>(
						new Reader<
							ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TAppActionViewEnvironmentValue>>,
							Writer<
								ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
								FSharpResult<
									Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
									ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>>>(
							new ViewModule.ConstantVersionedMobileUser<TClientInputErr,
								TServerOutputErr, TAppActionErr, TAppActionViewEnvironmentValue, TAppActionViewOutputValue, TAppActionViewOutputTarget>
								(writer)));

					// A strict greater-than means a tie goes to the else branch. For example, if
					// the ok time and the error time are equal, the error side is taken and the
					// extra output is added.
					if (stamp.Time.CompareTo(stamp2.Time) > 0)
					{
						// The ok value is newer than the last error, so the error is dropped and
						// no extra output is produced.
						result = viewInfo2;
					}
					else
					{
						// The error is as new as or newer than the ok value. The Ok value is still
						// returned, but it is combined with a step whose output differs from
						// empty.
						var output2 = Monoid.Empty<ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>>();

						// Copies every field of the empty output except the third, which is set to
						// OrBool true. This flag is the only thing this step contributes.
						var output3 = new ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>(
							output2.Expiration, output2.EntityTargets, OrBool.NewOrBool(true),
							output2.RedirectLocation, output2.Value);

						// The value is null, which is how the F# unit value is represented at
						// runtime, and the output is the flagged output3.
						var writer2 = new Writer<
							ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
							Unit>(
							null,
							output3);

						// Moves the unit value into an Ok result while keeping writer2's output
						// unchanged, so the step matches the reader shape that ViewInfo needs.
						var writer3 = new Writer<
							ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
							FSharpResult<
								Unit,
								ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>>(
							FSharpResult<
								Unit,
								ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>.NewOk(writer2.Value),
							writer2.Output);

						// Wraps the unit step through ConstantUnitForMobileUserEntityInfo, so it
						// can be paired with the Ok reader built above.
						var viewInfo3 = new ViewInfo<
							ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TAppActionViewEnvironmentValue>>,
							ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
							ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>,
							Unit>(
							new Reader<
								ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TAppActionViewEnvironmentValue>>,
								Writer<
									ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
									FSharpResult<
										Unit,
										ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>>>(
								new ViewModule.ConstantUnitForMobileUserEntityInfo<TClientInputErr,
									TServerOutputErr, TAppActionErr, TAppActionViewEnvironmentValue, TAppActionViewOutputValue, TAppActionViewOutputTarget>
									(writer3)));

						// Takes the raw readers out of both ViewInfo wrappers, because
						// CombineFunctionZ is constructed from readers rather than from ViewInfo
						// values.
						var refreshReader = viewInfo3.ViewInfo;
						var okReader = viewInfo2.ViewInfo;

						// The combined ViewInfo keeps the versioned user state as its value type.
						// It is built from refreshReader first and okReader second.
						result = new ViewInfo<
							ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TAppActionViewEnvironmentValue>>,
							ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
							ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>,
							Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>(
							new Reader<
								ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TAppActionViewEnvironmentValue>>,
								Writer<
									ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
									FSharpResult<
										Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
										ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>>>(
								new ViewModule.CombineFunctionZ<TClientInputErr,
									TServerOutputErr, TAppActionErr, TAppActionViewEnvironmentValue, TAppActionViewOutputValue, TAppActionViewOutputTarget>
									(refreshReader, okReader)));
					}
				}
				else
				{
					// Only an ok value exists, so no error time needs to be checked. The result is
					// Ok with empty output, the same shape as viewInfo2.
					var value = stamp.Item;

					var writer = new Writer<
						ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
						FSharpResult<
							Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
							ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>>(
						FSharpResult<
							Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
							ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>.NewOk(value),
						Monoid.Empty<ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>>());

					// Same construction as viewInfo2, but assigned directly because no error can
					// compete with the ok value.
					result = new ViewInfo<
						ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TAppActionViewEnvironmentValue>>,
						ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
						ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>,
						Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>(
						new Reader<
							ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TAppActionViewEnvironmentValue>>,
							Writer<
								ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
								FSharpResult<
									Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
									ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>>>(
							new ViewModule.ConstantVersionedMobileUser<TClientInputErr,
								TServerOutputErr, TAppActionErr, TAppActionViewEnvironmentValue, TAppActionViewOutputValue, TAppActionViewOutputTarget>
								(writer)));
				}
			}
			else if (section2.IsSome)
			{
				// No ok value exists but an error does, so the outcome is an Error rather than a
				// stale or default state.
				var stamp2 = section2.Item;

				// The Failed case carries the entity's Status together with the stored error item,
				// so the view can show both.
				var viewError = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>
					.NewFailed(new EntityStatusView<string>(
						entityInfo.Status,
						stamp2.Item));

				// An Error result with empty output: a failure adds no output of its own.
				var writer = new Writer<
					ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
					FSharpResult<
						Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
						ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>>(
					FSharpResult<
						Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
						ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>.NewError(viewError),
					Monoid.Empty<ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>>());

				// The error writer is wrapped the same way as the Ok writers, so all branches give
				// the same ViewInfo type.
				result = new ViewInfo<
					ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TAppActionViewEnvironmentValue>>,
					ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
					ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>,
					Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>(
					new Reader<
						ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TAppActionViewEnvironmentValue>>,
						Writer<
							ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
							FSharpResult<
								Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
								ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>>>(
						new ViewModule.ConstantVersionedMobileUser<TClientInputErr,
							TServerOutputErr, TAppActionErr, TAppActionViewEnvironmentValue, TAppActionViewOutputValue, TAppActionViewOutputTarget>
							(writer)));
			}
			else
			{
				// Neither a value nor an error has been recorded. Absent carries the Status with
				// the F# unit payload, which is null at runtime.
				var viewError3 = ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>
					.NewAbsent(new EntityStatusView<Unit>(
						entityInfo.Status,
						null));

				// Like the Failed branch, the Absent error is returned with empty output.
				var writer = new Writer<
					ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
					FSharpResult<
						Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
						ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>>(
					FSharpResult<
						Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
						ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>.NewError(viewError3),
					Monoid.Empty<ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>>());

				// The same wrapping as the other branches, so the unwrap below does not depend on
				// which case was chosen.
				result = new ViewInfo<
					ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TAppActionViewEnvironmentValue>>,
					ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
					ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>,
					Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>(
					new Reader<
						ViewEnvironment<Shared.State, Shared.Location, Shared.Identity, DateTimeOffset, Shared.AppViewEnvironmentValue<TAppActionViewEnvironmentValue>>,
						Writer<
							ViewOutput<Shared.EntityTarget, TAppActionViewOutputTarget, Shared.AppViewOutputValue<Actions.View, TAppActionViewOutputValue>>,
							FSharpResult<
								Versioned<Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>,
								ViewError<EntityStatusView<Unit>, EntityStatusView<string>, TClientInputErr, TServerOutputErr, TAppActionErr>>>>(
						new ViewModule.ConstantVersionedMobileUser<TClientInputErr,
							TServerOutputErr, TAppActionErr, TAppActionViewEnvironmentValue, TAppActionViewOutputValue, TAppActionViewOutputTarget>
							(writer)));
			}

			// Unwraps the ViewInfo that was chosen. The wrappers built above are used only to be
			// unwrapped here, not stored.
			var reader = result.ViewInfo;
			// Runs the chosen reader on environment and returns the writer it produces, as the
			// result of this F# function.
			return reader.Reader.Invoke(environment);
		}
	}
}
