using System;
using Microsoft.FSharp.Core;

namespace GarteNex.Shared.Utility;

/// <summary>
/// Phone numbers read from what the SIP stack hands over: the text of a whole SIP message (start
/// line, headers, an empty line, the body) and the caller's address. A number is the user part of
/// a sip:, sips: or tel: address, without a leading '+', and only digits; anything else gives none.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class Utility
{
    /// <summary>
    /// The value of the first header of that name (or of its compact form) in the message's header
    /// part; header names are matched ignoring case.
    /// </summary>
    static string headerOf(string sipMessage, string name, string compactName)
    {
        if (string.IsNullOrEmpty(sipMessage)) return null;
        var lines = sipMessage.Split('\n');
        // The first line is the request or status line; the headers end at the first empty line.
        for (var i = 1; i < lines.Length; i++)
        {
            var line = lines[i].TrimEnd('\r');
            if (line.Length == 0) return null;
            var colon = line.IndexOf(':');
            if (colon <= 0) continue;
            var headerName = line.Substring(0, colon).Trim();
            if (string.Equals(headerName, name, StringComparison.OrdinalIgnoreCase)
                || (compactName != null && string.Equals(headerName, compactName, StringComparison.OrdinalIgnoreCase)))
                return line.Substring(colon + 1).Trim();
        }
        return null;
    }

    /// <summary>
    /// The number of an address: `"Name" &lt;sip:995555123456@host;params&gt;;tag=...`, or the
    /// bare `sip:995555123456@host`, or `tel:+995555123456`.
    /// </summary>
    static FSharpValueOption<PhoneNumber> phoneNumberOfAddress(string address)
    {
        var none = FSharpValueOption<PhoneNumber>.ValueNone;
        if (string.IsNullOrWhiteSpace(address)) return none;
        var open = address.IndexOf('<');
        string uri;
        if (open >= 0)
        {
            var close = address.IndexOf('>', open + 1);
            if (close < 0) return none;
            uri = address.Substring(open + 1, close - open - 1).Trim();
        }
        else
        {
            // Without angle brackets, what follows ';' belongs to the header, not to the address.
            var semicolon = address.IndexOf(';');
            uri = (semicolon >= 0 ? address.Substring(0, semicolon) : address).Trim();
        }
        string user;
        if (uri.StartsWith("sip:", StringComparison.OrdinalIgnoreCase) || uri.StartsWith("sips:", StringComparison.OrdinalIgnoreCase))
        {
            var start = uri.IndexOf(':') + 1;
            var at = uri.IndexOf('@', start);
            if (at < 0) return none;
            user = uri.Substring(start, at - start);
            var parameters = user.IndexOf(';');
            if (parameters >= 0) user = user.Substring(0, parameters);
        }
        else if (uri.StartsWith("tel:", StringComparison.OrdinalIgnoreCase))
        {
            user = uri.Substring(4);
            var parameters = user.IndexOf(';');
            if (parameters >= 0) user = user.Substring(0, parameters);
        }
        else
        {
            return none;
        }
        if (user.StartsWith('+')) user = user.Substring(1);
        if (user.Length == 0) return none;
        foreach (var c in user)
        {
            if (c < '0' || c > '9') return none;
        }
        return FSharpValueOption<PhoneNumber>.NewValueSome(PhoneNumber.NewPhoneNumber(user));
    }

    /// <summary>
    /// The number a registration was made for: the To address of the registrar's answer (the
    /// address of record).
    /// </summary>
    public static FSharpValueOption<PhoneNumber> phoneNumberOfSipMessage(string sipMessage) =>
        phoneNumberOfAddress(headerOf(sipMessage, "To", "t"));

    /// <summary>
    /// The number of the caller's address as the SIP stack gives it with an incoming call.
    /// </summary>
    public static FSharpValueOption<PhoneNumber> phoneNumberOfCaller(string caller) =>
        phoneNumberOfAddress(caller);

    /// <summary>
    /// What an incoming INVITE says over its caller: the queue the call was passed on from (its
    /// Diversion address) and the caller's asserted number (its P-Asserted-Identity address),
    /// which stands before the caller's own address. Each is none where the header is missing or
    /// holds no number.
    /// </summary>
    public static Tuple<FSharpValueOption<PhoneNumber>, FSharpValueOption<PhoneNumber>> callerOverridesOf(string sipMessage) =>
        new Tuple<FSharpValueOption<PhoneNumber>, FSharpValueOption<PhoneNumber>>(
            phoneNumberOfAddress(headerOf(sipMessage, "Diversion", null)),
            phoneNumberOfAddress(headerOf(sipMessage, "P-Asserted-Identity", null)));
}
