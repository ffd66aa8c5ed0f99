using System.Globalization;
using Fills;

namespace GarteNex.Platform.Mvu
{
	public static partial class FormChoiceIndexedOptionExtensions
	{
		/// <summary>
		/// Reads the position as a whole number, as a select element reports it; text that is null
		/// or not a number selects nothing.
		/// </summary>
		static void UpdateCore<TArg, TKey, TValue, TError, TResult, TContextUpdate>(FormChoiceEntry<TArg, TKey, TKey, TValue, TError, TResult>.Context context, string nullableStringIndex, Hint<TContextUpdate> hint)
			where TContextUpdate : IContextUpdate<TArg, TKey, TValue, TError, TResult, TContextUpdate>
		{
			if (int.TryParse(nullableStringIndex, NumberStyles.Integer, CultureInfo.InvariantCulture, out var index))
			{
				UpdateCore(context, index, hint);
			}
		}

		/// <summary>
		/// Selects the option at the position in display order; a position outside the options
		/// selects nothing.
		/// </summary>
		static void UpdateCore<TArg, TKey, TValue, TError, TResult, TContextUpdate>(FormChoiceEntry<TArg, TKey, TKey, TValue, TError, TResult>.Context context, int index, Hint<TContextUpdate> hint)
			where TContextUpdate : IContextUpdate<TArg, TKey, TValue, TError, TResult, TContextUpdate>
		{
			foreach (var option in context.IndexedOptions())
			{
				if (option.Index == index)
				{
					TContextUpdate.Update(context, option.Key);
					return;
				}
			}
		}
	}
}
