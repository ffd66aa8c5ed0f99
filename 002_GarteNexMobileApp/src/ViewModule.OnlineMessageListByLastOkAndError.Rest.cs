/*
 * Declares the steps the message list view is built from, all keyed on the same AppEnvironment
 * alias. Four steps wrap a prebuilt StateWriter: MessageListLastOkValue,
 * MessageListValueWithoutError, MessageListFailure and MessageListAbsence. A StateWriter's result
 * is either the versioned result-set state of message keys or an AppError. MessageListLoadingMark
 * wraps a UnitWriter, whose result is Unit or the same AppError. MessageListLoadingMarkThenValue
 * is the only step that composes others: it takes a reader of a UnitWriter and a reader of a
 * StateWriter, whose result types match the constant steps, and its SequenceStep base is typed to
 * yield MessagesState. The version inside MessagesState is DynamicVersion over Int64Version, the
 * same shape the entity info files use for the list.
 */
using System;
using Microsoft.FSharp.Core;
using AppEnvironment = GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, Microsoft.FSharp.Core.Unit, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, System.DateTimeOffset, GarteNex.Mobile.App.Shared.AppViewEnvironmentValue<Microsoft.FSharp.Core.Unit>>;
using AppOutput = GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>;
using AppError = GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>;
using MessagesState = GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>;
using StateWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.DynamicVersion<GarteNex.Platform.Domain.Int64Version>, GarteNex.Platform.Domain.ResultSet.State<GarteNex.Shared.OnlineMessage.Key>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;
using UnitWriter = GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, GarteNex.Mobile.App.Shared.Location, GarteNex.Mobile.App.Shared.AppViewOutputValue<GarteNex.Mobile.App.Actions.View, GarteNex.Platform.Domain.MVOption<GarteNex.Platform.Domain.Never>>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, GarteNex.Platform.Mvu.EntityStatusView<string>, Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.Unit>>>;

namespace GarteNex.Mobile.App
{
	public static partial class ViewModule
	{
		[Serializable]
		internal sealed partial class MessageListViewOfEntityInfo
		{
			/// <summary>
			/// The environment this view is built with. Its type is the same AppEnvironment alias
			/// every step below takes, with Unit rather than Location as the second argument of
			/// ViewEnvironment, so it can be handed straight to their readers.
			/// </summary>
			public AppEnvironment environment;
		}

		/// <summary>
		/// The data, the same writer in every environment.
		/// </summary>
		internal sealed class MessageListLastOkValue(StateWriter written) : ConstantStep<AppEnvironment, StateWriter>(written);

		/// <summary>
		/// The loading mark, the same writer in every environment.
		/// </summary>
		internal sealed class MessageListLoadingMark(UnitWriter written) : ConstantStep<AppEnvironment, UnitWriter>(written);

		/// <summary>
		/// Writes the loading mark, then the data.
		/// </summary>
		internal sealed class MessageListLoadingMarkThenValue(GarteNex.Platform.Domain.Reader<AppEnvironment, UnitWriter> reader, GarteNex.Platform.Domain.Reader<AppEnvironment, StateWriter> next) : SequenceStep<AppEnvironment, AppOutput, AppError, MessagesState>(reader, next);

		/// <summary>
		/// The data without an error, the same writer in every environment.
		/// </summary>
		internal sealed class MessageListValueWithoutError(StateWriter written) : ConstantStep<AppEnvironment, StateWriter>(written);

		/// <summary>
		/// The entity's failure, the same writer in every environment.
		/// </summary>
		internal sealed class MessageListFailure(StateWriter written) : ConstantStep<AppEnvironment, StateWriter>(written);

		/// <summary>
		/// The entity's absence, the same writer in every environment.
		/// </summary>
		internal sealed class MessageListAbsence(StateWriter written) : ConstantStep<AppEnvironment, StateWriter>(written);
	}
}
