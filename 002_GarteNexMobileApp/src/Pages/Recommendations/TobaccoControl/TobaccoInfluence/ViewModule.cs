/*
 * Produces the same constant view description as the Prohibition page, differing only in the
 * header string "tobaccoControl3". It uses an empty view output and app value, sets the header,
 * holds an Ok result, and has a reader that ignores its environment and yields View.Default with
 * that output.
 */
using Microsoft.FSharp.Core;
using GarteNex.Platform.Mvu;
using GarteNex.Platform.Domain;
using GarteNex.Mobile.App.Shared;
using GarteNex.Mobile.App.Shared.Header;

namespace GarteNex.Mobile.App.Pages.Recommendations.TobaccoControl.TobaccoInfluence
{
	[CompilationMapping(SourceConstructFlags.Module)]
	public static class ViewModule
	{
		public static ViewInfo<a, ViewOutput<b, c, AppViewOutputValue<d, e>>, f, View> info<a, b, c, d, e, f>()
		{
			Output emptyHeader = OutputModule.empty;
			// Only the string option is set to a present value; Back keeps the empty header's
			// value.
			Output header = new Output(emptyHeader.Back, MVOption<string>.NewMVOption(FSharpValueOption<string>.NewValueSome("tobaccoControl3")));
			AppViewOutputValue<d, e> emptyValue = AppViewOutputValue.empty<d, e>();
			AppViewOutputValue<d, e> value = new AppViewOutputValue<d, e>(emptyValue.IsPending, emptyValue.NavigationItem, header, emptyValue.Actions, emptyValue.NotificationTokenUpdate, emptyValue.UnreadOnlineMessages, emptyValue.Toasts);
			ViewOutput<b, c, AppViewOutputValue<d, e>> emptyOutput = Monoid.Empty<ViewOutput<b, c, AppViewOutputValue<d, e>>>();
			// Expiration, entity targets, connectivity issues and redirect stay at the monoid's
			// empty values; only the app value carries the header.
			ViewOutput<b, c, AppViewOutputValue<d, e>> output = new ViewOutput<b, c, AppViewOutputValue<d, e>>(emptyOutput.Expiration, emptyOutput.EntityTargets, emptyOutput.ConnectivityIssues, emptyOutput.RedirectLocation, value);
			Writer<ViewOutput<b, c, AppViewOutputValue<d, e>>, Unit> unitWriter = new Writer<ViewOutput<b, c, AppViewOutputValue<d, e>>, Unit>(null, output);
			// Wrapping in Ok gives the result type the ViewInfo needs; no Error case can arise
			// here.
			Writer<ViewOutput<b, c, AppViewOutputValue<d, e>>, FSharpResult<Unit, f>> writer = new Writer<ViewOutput<b, c, AppViewOutputValue<d, e>>, FSharpResult<Unit, f>>(FSharpResult<Unit, f>.NewOk(unitWriter.Value), unitWriter.Output);
			ViewInfo<a, ViewOutput<b, c, AppViewOutputValue<d, e>>, f, Unit> unitInfo = new ViewInfo<a, ViewOutput<b, c, AppViewOutputValue<d, e>>, f, Unit>(new Reader<a, Writer<ViewOutput<b, c, AppViewOutputValue<d, e>>, FSharpResult<Unit, f>>>(FSharpFunc<a, Writer<ViewOutput<b, c, AppViewOutputValue<d, e>>, FSharpResult<Unit, f>>>.FromConverter(_arg1 => writer)));
			// The returned closure captures this reader and runs it on each call.
			Reader<a, Writer<ViewOutput<b, c, AppViewOutputValue<d, e>>, FSharpResult<Unit, f>>> reader = unitInfo.ViewInfo;
			return new ViewInfo<a, ViewOutput<b, c, AppViewOutputValue<d, e>>, f, View>(new Reader<a, Writer<ViewOutput<b, c, AppViewOutputValue<d, e>>, FSharpResult<View, f>>>(FSharpFunc<a, Writer<ViewOutput<b, c, AppViewOutputValue<d, e>>, FSharpResult<View, f>>>.FromConverter(environment =>
			{
				// Invoking with any environment returns the same writer built above.
				Writer<ViewOutput<b, c, AppViewOutputValue<d, e>>, FSharpResult<Unit, f>> result = reader.Reader.Invoke(environment);
				// Map replaces Ok unit with View.Default, while result.Output is reused unchanged
				// as the writer's output.
				return new Writer<ViewOutput<b, c, AppViewOutputValue<d, e>>, FSharpResult<View, f>>(ResultModule.Map<Unit, View, f>(FSharpFunc<Unit, View>.FromConverter(_arg2 => View.Default), result.Value), result.Output);
			})));
		}
	}
}
