/// <summary>
/// Sent after a successful login reply; no fields.
/// </summary>
public class P10001 : OutgoingBase
{
	public P10001() : base(10001)
	{
	}
}
