// Stand-in for Java.Lang.Object (the Java bindings of .NET for Android): the base of Java objects.
namespace Java.Lang;

public class Object
{
}
