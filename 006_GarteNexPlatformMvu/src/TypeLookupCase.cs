/*
 * Builds type-lookup cases from try-selectors. TypeLookup asks its cases to map a source type and
 * caches the result per type through FactoryTypeLookup.
 */
using Fills;

namespace GarteNex.Platform.Mvu;

public static class TypeLookupCase
{
    //Maps every constructed type of srcTypeDef to destTypeDef
    //constructed with the same type arguments.
    public static ITypeLookupCase OfGenericTypeDefinition(Type srcTypeDef, Type destTypeDef) =>
        FromTrySelector((srcTypeDef, destTypeDef),
            static ((Type srcTypeDef, Type destTypeDef) arg, Type sourceType, out Type destinationType) =>
            {
                // A non-generic type or an open definition other than srcTypeDef falls through to
                // false.
                if (sourceType.IsGenericType && sourceType.GetGenericTypeDefinition() == arg.srcTypeDef)
                {
                    // The arguments are copied in order, so a source of Dictionary<string, int>
                    // becomes destTypeDef<string, int>. MakeGenericType throws if the argument
                    // count or the constraints do not fit.
                    destinationType = arg.destTypeDef.MakeGenericType(sourceType.GenericTypeArguments);
                    return true;
                }
                // The out parameter must be assigned. Callers ignore it when the method returns
                // false.
                destinationType = null!;
                return false;
            });

    public static ITypeLookupCase FromTrySelector<TArg>(TArg arg, TrySelector<TArg, Type, Type> trySelector) =>
        new TypeLookupCase<TArg>(arg, trySelector);
}

public sealed class TypeLookupCase<TArg> : ITypeLookupCase
{
    private readonly TArg arg;
    private readonly TrySelector<TArg, Type, Type> trySelector;

    public TypeLookupCase(TArg arg, TrySelector<TArg, Type, Type> trySelector) =>
        (this.arg, this.trySelector) = (arg, trySelector);

    public bool TryLookup(Type sourceType, out Type destinationType) =>
        trySelector(arg, sourceType, out destinationType);
}

public sealed class TypeLookup : FactoryTypeLookup
{
    readonly IEnumerable<ITypeLookupCase> typeLookupCases;

    public TypeLookup(IEnumerable<ITypeLookupCase> typeLookupCases) =>
        this.typeLookupCases = typeLookupCases;

    /// <summary>
    /// The first result of TrySelect over the cases is used. First throws InvalidOperationException
    /// when that sequence is empty, and that exception propagates out of the indexer without being
    /// cached.
    /// </summary>
    protected override Type ForType(Type sourceType) =>
        typeLookupCases.TrySelect(sourceType,
            static (Type sourceType, ITypeLookupCase @case, out Type destinationType) =>
                @case.TryLookup(sourceType, out destinationType))
            .First();
}
