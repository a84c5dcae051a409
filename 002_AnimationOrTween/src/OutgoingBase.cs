/*
 * Base for outgoing messages. fill clears the byte buffer, then writes the protocol number
 * followed by a zero byte; subclasses append their fields after that.
 */
using System.Collections.Generic;
using System.Net.Sockets;

public class OutgoingBase
{
    public List<byte> buffer = new List<byte>();
    public short proto = 0;

    public OutgoingBase(short proto)
    {
        this.proto = proto;
    }
    
    public virtual void fill()
    {
        buffer.Clear();
        MsgPacketUtil.write(buffer, proto);
        MsgPacketUtil.write(buffer, (byte)0);
    } 
}
