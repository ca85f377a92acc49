/// <summary>
/// Three reflection render resolution levels, from Low (0) to High (2).
/// </summary>
public enum ReflectionRenderResolution
{
	Low,
	Medium,
	High
}
