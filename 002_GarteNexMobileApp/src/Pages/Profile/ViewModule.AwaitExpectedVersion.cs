/*
 * Checks a versioned mobile user state against an expected version inside the profile view's
 * Reader/Writer/Result pipeline, then hands the same item back once the check has run.
 * AwaitExpectedVersion is an F# function object. Its Invoke compares the item's version with
 * expectedVersion and builds one of two check readers. It wraps that check together with the item
 * in a ReturnItemAfterCheck reader and runs the result against the environment member. When the
 * item is at or past the expected version, the check is a plain Ok that carries no output.
 * Otherwise the check joins a reader carrying the output member with one carrying a NotSupported
 * view error. Invoke reads expectedVersion and environment on every call, and reads output only on
 * the behind-version path.
 */
namespace GarteNex.Mobile.App.Pages.Profile
{
    public static partial class ViewModule
    {
        internal sealed partial class AwaitExpectedVersion<a, b, c, g, h, d, e, f> : Microsoft.FSharp.Core.FSharpFunc<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>>>
        {
            /// <summary>
            /// Invoke is the F# function body. Given a Versioned state, it returns a Writer whose
            /// Result is either Ok of a Versioned state or Error of a ViewError, with the
            /// ViewOutput alongside. The C# type arguments mirror the F# signature exactly.
            /// Changing one generic argument here means changing it in every nested Reader, Writer
            /// and ViewInfo construction below.
            /// </summary>
            public override GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>> Invoke(GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>> item)
            {
                // Only the version is inspected here. The State payload is never read in this
                // method and goes to ReturnItemAfterCheck as part of item.
                GarteNex.Platform.Domain.Int64Version version = item.Version;
                // versionCheck is assigned in both branches and always has Unit as its value type,
                // so the rest of the method does not care which branch built it. Only its ViewInfo
                // reader is used afterwards.
                GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit> versionCheck;
                // F# generic comparison orders the two Int64Version values through their
                // structural comparison. The test is less-or-equal, so an item exactly at the
                // expected version passes. For versions that order as expected 5 and actual 7, or
                // 5 and 5, the Ok branch is taken. For expected 5 and actual 3, the else branch
                // builds the error path.
                if (Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericLessOrEqualIntrinsic<GarteNex.Platform.Domain.Int64Version>(expectedVersion, version))
                {
                    // F# represents unit as null in compiled code, so NewOk(null) is Ok ().
                    // Pairing it with Monoid.Empty for the output type keeps this writer from
                    // adding any ViewOutput of its own.
                    GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>> okWriter =
                        new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>>(
                            Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>.NewOk(null),
                            GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>>());
                    // The prebuilt okWriter is handed to ReturnWriter, then lifted into a Reader
                    // over the view environment and then into ViewInfo. This is the same shape the
                    // else branch produces, so checkReader below can be taken from either branch
                    // without conversion.
                    versionCheck =
                        new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>(
                            new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>>>(
                                new ReturnWriter<a, b, c, g, h, d, e, f>(okWriter)));
                }
                else
                {
                    // The output member goes into the writer's output slot, with null as the unit
                    // value. This is the only place the method reads output, so the passing branch
                    // never emits it.
                    GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.Unit> _tmp =
                        new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.Unit>(
                            null, output);
                    // The unit value and output of _tmp are copied into a writer whose value is Ok
                    // (). This lifts the plain unit writer into the Result-carrying writer type
                    // that the readers below expect. The output it carries stays the same.
                    GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>> _tmpWriter =
                        new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
                            Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit,
                                GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                                    GarteNex.Platform.Mvu.EntityStatusView<string>, g, h,
                                    Microsoft.FSharp.Core.Unit>>>(
                            Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit,
                                GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                                    GarteNex.Platform.Mvu.EntityStatusView<string>, g, h,
                                    Microsoft.FSharp.Core.Unit>>.NewOk(_tmp.Value), _tmp.Output);
                    // _tmpWriter is passed to ConstantIdleOrAwaitingWriter, and the result is
                    // lifted into Reader and then ViewInfo. This gives the reader holding the
                    // output member, which is unwrapped as outputReader below.
                    GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit> _rb1 =
                        new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>(
                            new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>>>(
                                new ConstantIdleOrAwaitingWriter<a, b, c, g, h, d, e, f>(_tmpWriter)));
                    // The error for an item behind the expected version is ViewError's
                    // NotSupported case, created here with null as its argument. It is the only
                    // error value constructed in this method.
                    GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                        GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit> _tmpError =
                        GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                            GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>.NewNotSupported(
                            null);
                    // Unlike _tmpWriter, this writer's value is Error and its output is
                    // Monoid.Empty, so the error half contributes no ViewOutput. The output member
                    // travels only through outputReader.
                    GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                        GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>> _tmpWriter1 =
                        new GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>,
                            Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit,
                                GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                                    GarteNex.Platform.Mvu.EntityStatusView<string>, g, h,
                                    Microsoft.FSharp.Core.Unit>>>(
                            Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit,
                                GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>,
                                    GarteNex.Platform.Mvu.EntityStatusView<string>, g, h,
                                    Microsoft.FSharp.Core.Unit>>.NewError(_tmpError),
                            GarteNex.Platform.Domain.Monoid.Empty<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>>());
                    // The error writer is wrapped in the same ViewInfo shape as the output writer,
                    // so that both can be passed to ThenUnitReader.
                    GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit> _rb3 =
                        new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>(
                            new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>>>(
                                new ConstantSubmitOrVersionErrorWriter<a, b, c, g, h, d, e, f>(_tmpWriter1)));
                    // outputReader and errorReader unwrap the two ViewInfo values down to their
                    // Reader, the form that ThenUnitReader's constructor takes.
                    GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>>> outputReader = _rb1.ViewInfo;
                    GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>>> errorReader = _rb3.ViewInfo;
                    // ThenUnitReader takes outputReader as its first argument and errorReader as
                    // its second. Keep that order if either reader is changed, because the two
                    // readers carry different values: Ok () with the output member, and Error
                    // NotSupported with empty output. The combined reader is wrapped back into
                    // ViewInfo so it has the same type as the Ok branch's versionCheck.
                    versionCheck =
                        new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>, Microsoft.FSharp.Core.Unit>(
                            new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>>>(
                                new ThenUnitReader<a, b, c, g, h, d, e, f>(outputReader, errorReader)));
                }
                // From here both branches share one path, and only the Reader inside versionCheck
                // is kept.
                GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<Microsoft.FSharp.Core.Unit, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>>> checkReader = versionCheck.ViewInfo;
                // ReturnItemAfterCheck receives the original item and the check reader. The
                // resulting ViewInfo has the Versioned state as its value type instead of Unit,
                // which matches the item being supplied as the value Invoke's Writer can hold in
                // its Ok case.
                GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>> result =
                    new GarteNex.Platform.Mvu.ViewInfo<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>>(
                        new GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>>>(
                            new ReturnItemAfterCheck<a, b, c, g, h, d, e, f>(item, checkReader)));
                // @in is result's Reader over the view environment. Its function still needs an
                // environment before it yields a Writer.
                GarteNex.Platform.Domain.Reader<GarteNex.Platform.Mvu.ViewEnvironment<GarteNex.Mobile.App.Shared.State, a, GarteNex.Mobile.App.Shared.AuthenticatedIdentity, b, c>, GarteNex.Platform.Domain.Writer<GarteNex.Platform.Mvu.ViewOutput<GarteNex.Mobile.App.Shared.EntityTarget, d, GarteNex.Mobile.App.Shared.AppViewOutputValue<e, f>>, Microsoft.FSharp.Core.FSharpResult<GarteNex.Platform.Domain.Versioned<GarteNex.Platform.Domain.Int64Version, GarteNex.P.MobileUser.State<GarteNex.Shared.GeorgianAddress>>, GarteNex.Platform.Mvu.ViewError<GarteNex.Platform.Mvu.EntityStatusView<Microsoft.FSharp.Core.Unit>, GarteNex.Platform.Mvu.EntityStatusView<string>, g, h, Microsoft.FSharp.Core.Unit>>>> @in = result.ViewInfo;
                // The whole chain is built fresh on every Invoke and run once here against the
                // environment member. Nothing built in this method is stored on the object, so
                // each call compares the version of the item it was given.
                return @in.Reader.Invoke(environment);
            }
        }
    }
}
