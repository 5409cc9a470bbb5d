namespace JavaToCSharpConverter
{
    /// <summary>
    /// Helper classes the converted output may need. None, the default, means no helper is
    /// required.
    /// </summary>
    internal enum HelperClassType // Java_Code_Style_Analysis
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
