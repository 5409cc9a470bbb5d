/// <summary>
/// Int-backed enum with two values telling a sample input source from a file input source.
/// </summary>
internal enum InputLocation : int
{
	SampleLocation = 0,
	FileLocation = 1
}
