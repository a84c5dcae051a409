/// <summary>
/// Login complete; no fields.
/// </summary>
public class U10001 : IncommingBase
{
	public U10001() : base(10001)
	{
	}
}
