/*
 * Holds an incoming message's protocol number; subclasses override fill to read their fields.
 */
using System.Net.Sockets;

public class IncommingBase
{
    public short proto = 0;
    public IncommingBase(short proto)
    {
        this.proto = proto;
    }

    public virtual void fill(MsgPacket mp)
    {
    }
}
