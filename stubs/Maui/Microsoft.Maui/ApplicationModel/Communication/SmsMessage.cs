// Stand-in for Microsoft.Maui.ApplicationModel.Communication.SmsMessage (.NET MAUI Essentials).
using System.Collections.Generic;

namespace Microsoft.Maui.ApplicationModel.Communication;

public class SmsMessage
{
    public SmsMessage(string? body, string? recipient)
    {
        Body = body;
        if (!string.IsNullOrWhiteSpace(recipient))
        {
            Recipients.Add(recipient);
        }
    }

    public string? Body { get; set; }

    public List<string> Recipients { get; set; } = new();
}
