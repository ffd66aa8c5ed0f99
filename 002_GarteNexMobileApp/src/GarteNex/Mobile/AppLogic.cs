/*
 * Holds one fixed, immutable F# set of 42 Key values, each wrapping a PhoneNumber built from a
 * twelve-digit string, for other code in the same assembly to read.
 */
using Microsoft.FSharp.Collections;
using GarteNex.Shared;
using static GarteNex.Shared.Initiator;

namespace GarteNex.Mobile;

/// <summary>
/// Being static and internal, the set exists once per process and is visible only inside this
/// assembly, and nothing here adds to it or removes from it.
/// </summary>
internal static class AppLogic
{
    /// <summary>
    /// The array becomes an F# list and then a set, so a repeated entry would collapse to one
    /// element, and iteration follows Key's ordering rather than array order. The strings run from
    /// ...000001 to ...000042 with no gaps or repeats, giving Count 42. The field is readonly and
    /// FSharpSet is immutable, so adding a number means editing this array, because SetModule.Add
    /// returns a new set and leaves this one unchanged. The set is built during type
    /// initialization, so an exception from either constructor would surface as a
    /// TypeInitializationException on first use of AppLogic.
    /// </summary>
    internal static readonly FSharpSet<Key> testusers =
        SetModule.OfList(ListModule.OfArray(new[]
        {
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000001")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000002")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000003")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000004")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000005")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000006")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000007")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000008")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000009")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000010")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000011")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000012")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000013")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000014")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000015")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000016")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000017")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000018")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000019")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000020")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000021")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000022")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000023")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000024")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000025")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000026")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000027")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000028")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000029")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000030")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000031")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000032")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000033")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000034")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000035")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000036")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000037")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000038")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000039")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000040")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000041")),
            Key.NewKey(PhoneNumber.NewPhoneNumber("995500000042")),
        }));
}
