// Stand-in for Microsoft.Maui.ApplicationModel.FeatureNotEnabledException (.NET MAUI Essentials): a
// device feature, such as location, is off.
using System;

namespace Microsoft.Maui.ApplicationModel;

public class FeatureNotEnabledException : InvalidOperationException
{
    public FeatureNotEnabledException(string message)
        : base(message)
    {
    }
}
