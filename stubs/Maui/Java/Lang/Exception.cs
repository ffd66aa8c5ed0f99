// Stand-in for Java.Lang.Exception (the Java bindings of .NET for Android).
namespace Java.Lang;

public class Exception : System.Exception
{
    public Exception(string? message)
        : base(message)
    {
    }
}
