using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;

namespace GarteNex.Platform.Mvu;

/// <summary>
/// A simple wrapper of <see cref="ManualRenderComponentBase"/> that provides a data model to the layout's view.
/// </summary>
/// <typeparam name="TData">Type to provide a data model to the layout's view.</typeparam>
public abstract class LayoutComponentBase<TData> : ManualRenderComponentBase
{
	/// <summary>
	/// Creates a new instance of the <seealso cref="LayoutComponentBase{TData} "/>.
	/// </summary>
	protected LayoutComponentBase()
	{
	}

	/// <summary>
	/// Creates a new instance of the <seealso cref="LayoutComponentBase{TData} "/> with <see cref="Data"/> initial value.
	/// </summary>
	private protected LayoutComponentBase(TData initialData)
		=> Data = initialData;

	/// <summary>
	/// Gets or sets the data model to the layout's view.
	/// </summary>
	[Parameter, EditorRequired] public required TData Data { get; set; }

	/// <inheritdoc/>
	public sealed override async Task SetParametersAsync(ParameterView parameters)
	{
		var shouldRender = false;
		// An unrecognised name makes the default SetParameter fault, so the await throws and stops
		// the loop with earlier parameters already applied.
		foreach (ParameterValue parameter in parameters)
			if (parameter.Name == nameof(Data))
			{
				// A null value throws here when TData is a non-nullable value type.
				Data = (TData)parameter.Value!;
				// No equality check is made, so any supplied Data forces a redraw.
				shouldRender = true;
			}
			else
				shouldRender |= await SetParameter(parameter);

		if (shouldRender)
			MarkAsModifiedOnly();

		// Every parameter was already applied above, so the base gets an empty view and none is
		// applied twice.
		await base.SetParametersAsync(ParameterView.Empty);
	}

	/// <summary>
	/// Sets the value of a non-<see cref="Data"/> parameter.
	/// </summary>
	/// <param name="parameterValue">the parameter's name and value.</param>
	/// <returns><see langword="true"/> if the component should be re-rendered; <see langword="false"/> otherwise.</returns>
	protected virtual ValueTask<bool> SetParameter(ParameterValue parameterValue)
		=> ValueTask.FromException<bool>(new Exception($"Unknown parameter: {parameterValue.Name}."));
}
