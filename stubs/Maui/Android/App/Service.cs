// Stand-in for Android.App.Service (Android): a service is a context of the app.
using Android.Content;

namespace Android.App;

public class Service : Context
{
}
