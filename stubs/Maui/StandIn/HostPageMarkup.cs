// Stand-in: the host page of a BlazorWebView made into a page for the browser: the MAUI web view's
// script is replaced by Blazor's script for the web, and each root component takes the place of the
// content of the element that its selector ("#id") names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Components.WebView.Maui;

namespace StandIn;

internal sealed class HostPageMarkup
{
    private static readonly Regex WebViewScript = new(
        @"<script\b[^>]*\bsrc\s*=\s*[""'][^""']*_framework/blazor\.webview\.js[""'][^>]*>\s*</script>",
        RegexOptions.IgnoreCase);

    private HostPageMarkup(IReadOnlyList<Part> parts)
    {
        Parts = parts;
    }

    /// <summary>
    /// Markup, each part followed by the root component shown after it (none after the last part).
    /// </summary>
    public IReadOnlyList<Part> Parts { get; }

    public static HostPageMarkup Parse(string html, IEnumerable<RootComponent> rootComponents)
    {
        html = WebViewScript.Replace(html, @"<script src=""_framework/blazor.web.js""></script>");
        var places = rootComponents
            .Select(rootComponent => (Range: ContentOf(html, rootComponent.Selector), Component: rootComponent.ComponentType ?? throw new InvalidOperationException($"The root component at {rootComponent.Selector} has no ComponentType.")))
            .OrderBy(place => place.Range.Start)
            .ToList();
        var parts = new List<Part>();
        var position = 0;
        foreach (var (range, component) in places)
        {
            parts.Add(new Part(html[position..range.Start], component));
            position = range.End;
        }
        parts.Add(new Part(html[position..], null));
        return new HostPageMarkup(parts);
    }

    /// <summary>
    /// Where the content of the element with the selector's id starts and ends.
    /// </summary>
    private static (int Start, int End) ContentOf(string html, string? selector)
    {
        if (selector is not ['#', .. var id])
        {
            throw new NotSupportedException($"The root component selector \"{selector}\" is not of the form #id.");
        }
        var opening = new Regex($@"<(?<tag>[a-zA-Z][\w-]*)\b[^>]*\bid\s*=\s*[""']?{Regex.Escape(id)}[""'\s/>]", RegexOptions.IgnoreCase).Match(html);
        if (!opening.Success)
        {
            throw new InvalidOperationException($"The host page has no element {selector}.");
        }
        var tag = opening.Groups["tag"].Value;
        var start = html.IndexOf('>', opening.Index) + 1;
        // Elements of the same name inside it are counted, so the content ends at its own closing tag.
        var depth = 1;
        foreach (Match match in new Regex($@"<(?<closing>/?){tag}\b[^>]*>", RegexOptions.IgnoreCase).Matches(html, start))
        {
            depth += match.Groups["closing"].Length > 0 ? -1 : match.Value.EndsWith("/>") ? 0 : 1;
            if (depth == 0)
            {
                return (start, match.Index);
            }
        }
        throw new InvalidOperationException($"The element {selector} of the host page is not closed.");
    }

    public sealed record Part(string Markup, Type? Component);
}
