namespace GarteNex.Mobile.MauiBlazor {
    public class Resource : global::_Microsoft.Android.Resource.Designer.ResourceConstant {
    }
}
