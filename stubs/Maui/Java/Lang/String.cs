// Stand-in for Java.Lang.String (the Java bindings of .NET for Android): a Java string, whose text
// ToString gives.
namespace Java.Lang;

internal sealed class String(string value) : Object
{
    public override string ToString() => value;
}
