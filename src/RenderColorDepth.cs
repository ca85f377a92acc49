/// <summary>
/// Two render color depths: the 16-bit RGB565 and 32-bit ARGB32 formats.
/// </summary>
public enum RenderColorDepth
{
	RGB565,
	ARGB32
}
