/*
 * Internal enum naming helper class types; None is first, giving it the default value zero.
 */
namespace JavaToCSharpConverter
{
    internal enum HelperClassType
    {
        None,
        ByteBufferSimulation,
        ArrayHelper,
        DateTimeHelper,
        HashMapHelper,
        CollectionHelper,
        ListHelper,
        StringHelper,
        MathHelper,
        ConversionHelper,
        EnumNameElementValues
    }
}
