/*
 * Numbers a choice entry's options in display order and routes a selection back to the context
 * that owns it. IndexedOptions walks the options before the selection, the selected option and the
 * options after, giving each a running index and marking only the selected one. The
 * IndexedOptionUpdate families take either an int index or nullableStringIndex and hand it to
 * UpdateCore along with one of three structs. That struct decides whether context.Update,
 * UpdateNonTransient or UpdateTransient is called with a key. The structs implement a static
 * abstract interface method, so the choice is fixed by a type argument rather than by an object or
 * delegate.
 */
using Fills;
using GarteNex.Platform.Domain;
using System.Collections.Generic;

namespace GarteNex.Platform.Mvu
{
	public static partial class FormChoiceIndexedOptionExtensions
	{
		/// <summary>
		/// Indices run from 0 across all three parts: with two options before, the selection and
		/// one after, the yields are 0 and 1 unselected, 2 selected and 3 unselected.
		/// </summary>
		public static IEnumerable<FormChoiceIndexedOption<TKey, TValue>> IndexedOptions<TKey, TValue, TError, TResult>(this FormChoiceEntry<TKey, TValue, TError, TResult> entry)
		{
			var i = 0;

			var options = entry.OptionsBefore;
			while (options.IsCons)
			{
				var option = options.Head;
				yield return new FormChoiceIndexedOption<TKey, TValue>(i, option.Key, option.Value, false);
				i++;
				options = options.Tail;
			}

			// The selected option is yielded unconditionally, so its index always equals the count
			// of options before it.
			var eoption = entry.OptionSelected;
			yield return new FormChoiceIndexedOption<TKey, TValue>(i, eoption.Key, eoption.Value, true);
			i++;

			options = entry.OptionsAfter;
			while (options.IsCons)
			{
				var option = options.Head;
				yield return new FormChoiceIndexedOption<TKey, TValue>(i, option.Key, option.Value, false);
				i++;
				options = options.Tail;
			}
		}

		/// <summary>
		/// The context's input value type is fixed to TKey, which lets the chosen option's key feed
		/// straight into the context's update methods; the walk matches the entry overload.
		/// </summary>
		public static IEnumerable<FormChoiceIndexedOption<TKey, TValue>> IndexedOptions<TArg, TKey, TValue, TError, TResult>(this FormChoiceEntry<TArg, TKey, TKey, TValue, TError, TResult>.Context context)
		{
			var entry = context.Entry;
			var i = 0;

			var options = entry.OptionsBefore;
			while (options.IsCons)
			{
				var option = options.Head;
				yield return new FormChoiceIndexedOption<TKey, TValue>(i, option.Key, option.Value, false);
				i++;
				options = options.Tail;
			}

			var eoption = entry.OptionSelected;
			yield return new FormChoiceIndexedOption<TKey, TValue>(i, eoption.Key, eoption.Value, true);
			i++;

			options = entry.OptionsAfter;
			while (options.IsCons)
			{
				var option = options.Head;
				yield return new FormChoiceIndexedOption<TKey, TValue>(i, option.Key, option.Value, false);
				i++;
				options = options.Tail;
			}
		}

		/// <summary>
		/// Plain update path; the string and int overloads differ only in the form of index passed
		/// to UpdateCore.
		/// </summary>
		public static void IndexedOptionUpdate<TArg, TKey, TValue, TError, TResult>(this FormChoiceEntry<TArg, TKey, TKey, TValue, TError, TResult>.Context context, string nullableStringIndex)
		{
			UpdateCore<
				TArg, TKey, TValue, TError, TResult,
				ContextUpdate<TArg, TKey, TValue, TError, TResult>
			>(context, nullableStringIndex, Hint.Of<ContextUpdate<TArg, TKey, TValue, TError, TResult>>());
		}

		/// <summary>
		/// Stateless strategy types: each routes a key to a single context method, chosen through
		/// the type argument given to UpdateCore.
		/// </summary>
		readonly struct ContextUpdate<TArg, TKey, TValue, TError, TResult> : IContextUpdate<TArg, TKey, TValue, TError, TResult, ContextUpdate<TArg, TKey, TValue, TError, TResult>>
		{
			public static void Update(FormChoiceEntry<TArg, TKey, TKey, TValue, TError, TResult>.Context context, TKey key)
			{
				context.Update(key);
			}
		}

		public static void IndexedOptionUpdate<TArg, TKey, TValue, TError, TResult>(this FormChoiceEntry<TArg, TKey, TKey, TValue, TError, TResult>.Context context, int index)
		{
			UpdateCore<
				TArg, TKey, TValue, TError, TResult,
				ContextUpdate<TArg, TKey, TValue, TError, TResult>
			>(context, index, Hint.Of<ContextUpdate<TArg, TKey, TValue, TError, TResult>>());
		}

		/// <summary>
		/// Same as IndexedOptionUpdate, but the key goes to UpdateNonTransient on the context.
		/// </summary>
		public static void IndexedOptionUpdateNonTransient<TArg, TKey, TValue, TError, TResult>(this FormChoiceEntry<TArg, TKey, TKey, TValue, TError, TResult>.Context context, string nullableStringIndex)
		{
			UpdateCore<
				TArg, TKey, TValue, TError, TResult,
				ContextUpdateNonTransient<TArg, TKey, TValue, TError, TResult>
			>(context, nullableStringIndex, Hint.Of<ContextUpdateNonTransient<TArg, TKey, TValue, TError, TResult>>());
		}

		readonly struct ContextUpdateNonTransient<TArg, TKey, TValue, TError, TResult> : IContextUpdate<TArg, TKey, TValue, TError, TResult, ContextUpdateNonTransient<TArg, TKey, TValue, TError, TResult>>
		{
			public static void Update(FormChoiceEntry<TArg, TKey, TKey, TValue, TError, TResult>.Context context, TKey key)
			{
				context.UpdateNonTransient(key);
			}
		}

		public static void IndexedOptionUpdateNonTransient<TArg, TKey, TValue, TError, TResult>(this FormChoiceEntry<TArg, TKey, TKey, TValue, TError, TResult>.Context context, int index)
		{
			UpdateCore<
				TArg, TKey, TValue, TError, TResult,
				ContextUpdateNonTransient<TArg, TKey, TValue, TError, TResult>
			>(context, index, Hint.Of<ContextUpdateNonTransient<TArg, TKey, TValue, TError, TResult>>());
		}

		/// <summary>
		/// Same as IndexedOptionUpdate, but the key goes to UpdateTransient on the context.
		/// </summary>
		public static void IndexedOptionUpdateTransient<TArg, TKey, TValue, TError, TResult>(this FormChoiceEntry<TArg, TKey, TKey, TValue, TError, TResult>.Context context, string nullableStringIndex)
		{
			UpdateCore<
				TArg, TKey, TValue, TError, TResult,
				ContextUpdateTransient<TArg, TKey, TValue, TError, TResult>
			>(context, nullableStringIndex, Hint.Of<ContextUpdateTransient<TArg, TKey, TValue, TError, TResult>>());
		}

		readonly struct ContextUpdateTransient<TArg, TKey, TValue, TError, TResult> : IContextUpdate<TArg, TKey, TValue, TError, TResult, ContextUpdateTransient<TArg, TKey, TValue, TError, TResult>>
		{
			public static void Update(FormChoiceEntry<TArg, TKey, TKey, TValue, TError, TResult>.Context context, TKey key)
			{
				context.UpdateTransient(key);
			}
		}

		public static void IndexedOptionUpdateTransient<TArg, TKey, TValue, TError, TResult>(this FormChoiceEntry<TArg, TKey, TKey, TValue, TError, TResult>.Context context, int index)
		{
			UpdateCore<
				TArg, TKey, TValue, TError, TResult,
				ContextUpdateTransient<TArg, TKey, TValue, TError, TResult>
			>(context, index, Hint.Of<ContextUpdateTransient<TArg, TKey, TValue, TError, TResult>>());
		}

		/// <summary>
		/// The self-referencing constraint lets generic code call TContextUpdate.Update statically,
		/// with no instance of the strategy struct.
		/// </summary>
		interface IContextUpdate<TArg, TKey, TValue, TError, TResult, TContextUpdate>
			where TContextUpdate : IContextUpdate<TArg, TKey, TValue, TError, TResult, TContextUpdate>
		{
			static abstract void Update(FormChoiceEntry<TArg, TKey, TKey, TValue, TError, TResult>.Context context, TKey key);
		}
	}
}
