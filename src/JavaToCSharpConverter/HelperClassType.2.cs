namespace JavaToCSharpConverter
{
	/// <summary>
	/// Support classes the translated output may need; None, zero, means no helper.
	/// </summary>
	internal enum HelperClassType : int
	{
		None = 0,
		ByteBufferSimulation = 1,
		ArrayHelper = 2,
		DateTimeHelper = 3,
		HashMapHelper = 4,
		CollectionHelper = 5,
		ListHelper = 6,
		StringHelper = 7,
		MathHelper = 8,
		ConversionHelper = 9
	}
}
