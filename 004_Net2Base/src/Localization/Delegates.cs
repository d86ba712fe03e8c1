/*
 * Predicate and text-handler delegates; ExtendedPredicate also passes two ints, a string and a
 * flag.
 */
namespace Localization
{
    public delegate bool ObjectPredicate(object item);

    public delegate bool ExtendedPredicate(object item, int value1, int value2, string text, bool flag);

    public delegate void StringHandler(object sender, string text);
}
