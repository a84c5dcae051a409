/*
 * Message-packet handler delegate and connection state enum, with Normal as zero.
 */
using System.Net.Sockets;
using ProtoBuf;

public delegate void MsgHandlerDelegate(MsgPacket mp);

public enum NetConnectType
{
    Normal = 0,
    ConnectSuccess,
    ConnectFail,
    ConnectBreak,
};
