/// <summary>
/// Login reply: [code : int], 0 when the login is accepted.
/// </summary>
public class U10000 : IncommingBase
{
	public int code;

	public U10000() : base(10000)
	{
	}

	public override void fill(MsgPacket mp)
	{
		code = mp.readInt();
	}
}
