/*
 * Tests the text form of a call key built from an employee GUID, an instance GUID and a session
 * number. KeyModule.asString writes the key, and both the general parser and the PortSipSession
 * parser must read it back. Each parser takes ReadOnlyMemory<char> and returns a value option of
 * the parsed key and the unconsumed rest. The checks on that rest show how much of the input was
 * read.
 */
using System;
using GarteNex.Shared;
using GarteNex.Shared.Call;
using Xunit;

namespace GarteNex.Tests.Shared;

public class CallKeyTests
{
    private static readonly Guid EmployeeGuid = Guid.Parse("357e105e-0369-421f-a16c-d38d85c8e5b7");
    private static readonly Guid InstanceGuid = Guid.Parse("275e8bb1-3539-4a82-85f3-55a8530f1f56");

    private static Key CallKey(int number) =>
        Key.NewPortSipSession(new PortSipSessionKey(
            new PortSipSession.Key(Employee.Key.NewKey(EmployeeGuid), PortSipSession.Instance.NewInstance(InstanceGuid)),
            PortSipSession.Number.NewNumber(number)));

    [Fact]
    public void AKeyIsWrittenAsItsPartsAndParsesBack()
    {
        var key = CallKey(7);

        var text = KeyModule.asString(key);

        // For number 7 the text is "PortSipSession/", then the employee GUID, the instance GUID
        // and 7, joined by slashes.
        Assert.Equal($"PortSipSession/{EmployeeGuid}/{InstanceGuid}/7", text);
        foreach (var parser in new[] { KeyModule.parser, KeyModule.portSipSessionParser })
        {
            var parsed = parser.Parser.Invoke(text.AsMemory());
            Assert.True(parsed.IsValueSome);
            Assert.Equal(key, parsed.Item.Item1);
            // An empty rest means the parser consumed the whole text.
            Assert.Equal(0, parsed.Item.Item2.Length);
        }
    }

    [Fact]
    public void TextAfterTheNumberIsLeftForTheCaller()
    {
        var parsed = KeyModule.parser.Parser.Invoke($"PortSipSession/{EmployeeGuid}/{InstanceGuid}/12?x".AsMemory());

        Assert.Equal(CallKey(12), parsed.Item.Item1);
        // Parsing stops after the digits "12", and "?x" is returned as the unread rest.
        Assert.Equal("?x", parsed.Item.Item2.ToString());
    }

    /// <summary>
    /// The rows cover a missing number, an empty number after a trailing slash, a colon instead of
    /// a slash, a bad GUID, a wrong prefix and an empty string.
    /// </summary>
    [Theory]
    [InlineData("PortSipSession/357e105e-0369-421f-a16c-d38d85c8e5b7/275e8bb1-3539-4a82-85f3-55a8530f1f56")]
    [InlineData("PortSipSession/357e105e-0369-421f-a16c-d38d85c8e5b7/275e8bb1-3539-4a82-85f3-55a8530f1f56/")]
    [InlineData("PortSipSession:357e105e-0369-421f-a16c-d38d85c8e5b7/275e8bb1-3539-4a82-85f3-55a8530f1f56/7")]
    [InlineData("PortSipSession/357e105e-0369-421f-a16c-d38d85c8e5b7/not-a-guid/7")]
    [InlineData("Session/357e105e-0369-421f-a16c-d38d85c8e5b7/275e8bb1-3539-4a82-85f3-55a8530f1f56/7")]
    [InlineData("")]
    public void AMalformedKeyDoesNotParse(string text)
    {
        Assert.True(KeyModule.parser.Parser.Invoke(text.AsMemory()).IsValueNone);
        Assert.True(KeyModule.portSipSessionParser.Parser.Invoke(text.AsMemory()).IsValueNone);
    }
}
