/// <summary>
/// Login request: [account : string][versions : int].
/// </summary>
public class P10000 : OutgoingBase
{
	public string account = string.Empty;
	public int versions;

	public P10000() : base(10000)
	{
	}

	public override void fill()
	{
		base.fill();
		MsgPacketUtil.write(buffer, account);
		MsgPacketUtil.write(buffer, versions);
	}
}
