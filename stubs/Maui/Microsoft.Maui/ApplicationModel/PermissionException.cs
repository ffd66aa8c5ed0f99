// Stand-in for Microsoft.Maui.ApplicationModel.PermissionException (.NET MAUI Essentials): the user
// refused a permission.
using System;

namespace Microsoft.Maui.ApplicationModel;

public class PermissionException : UnauthorizedAccessException
{
    public PermissionException(string message)
        : base(message)
    {
    }
}
