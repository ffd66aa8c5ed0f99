/*
 * A component that adds no render logic of its own and, once initialized, asks the router to
 * intercept navigation via the injected INavigationInterception.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;

namespace GarteNex.Platform.Mvu;

public sealed class EnableNavigationInterception : ManualRenderComponentBase
{
	[Inject]
	INavigationInterception NavigationInterception { get; set; } = default!;

	protected override Task OnInitializedAsync()
	{
		return NavigationInterception.EnableNavigationInterceptionAsync();
	}
}
