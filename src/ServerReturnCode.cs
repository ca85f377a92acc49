/// <summary>
/// Server result codes: success values at 0 and 1, and ErrorUnassigned at 100.
/// </summary>
public enum ServerReturnCode
{
	Success,
	SuccessNoData,
	ErrorUnassigned = 100
}
