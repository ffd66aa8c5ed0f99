/*
 * Flattens a choice entry's three-part option storage back into one ordered sequence: the options
 * before the selection, then the selected option, then the options after. It works on either an
 * entry or a context wrapping one. Each list is walked lazily while IsCons holds, so the sequence
 * always has at least one item, the selected option.
 */
using GarteNex.Platform.Domain;
using System.Collections.Generic;

namespace GarteNex.Platform.Mvu
{
	public static class FormChoiceExtensions
	{
		public static IEnumerable<Identified<TKey, TValue>> Options<TKey, TValue, TError, TResult>(this FormChoiceEntry<TKey, TValue, TError, TResult> entry)
		{
			var options = entry.OptionsBefore;
			while (options.IsCons)
			{
				yield return options.Head;
				options = options.Tail;
			}

			yield return entry.OptionSelected;

			options = entry.OptionsAfter;
			while (options.IsCons)
			{
				yield return options.Head;
				options = options.Tail;
			}
		}

		/// <summary>
		/// Same walk as the entry overload, reading the entry through context.Entry.
		/// </summary>
		public static IEnumerable<Identified<TKey, TValue>> Options<TArg, TInputValue, TKey, TValue, TError, TResult>(this FormChoiceEntry<TArg, TInputValue, TKey, TValue, TError, TResult>.Context context)
		{
			var entry = context.Entry;

			var options = entry.OptionsBefore;
			while (options.IsCons)
			{
				yield return options.Head;
				options = options.Tail;
			}

			yield return entry.OptionSelected;

			options = entry.OptionsAfter;
			while (options.IsCons)
			{
				yield return options.Head;
				options = options.Tail;
			}
		}
	}
}
