// Stand-in for _Microsoft.Android.Resource.Designer.ResourceConstant (the resource ids that the Android
// build makes from the app's resources): the ids that the app's files use.
namespace _Microsoft.Android.Resource.Designer;

public partial class ResourceConstant
{
    public partial class Drawable
    {
        public const int appiconmonochrome = 0x7F080000;
    }
}
