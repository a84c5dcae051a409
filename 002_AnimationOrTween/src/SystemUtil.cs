/*
 * Byte-level helpers for the message protocol. MsgPacket wraps a byte list: its write methods
 * append through MsgPacketUtil, and its read methods take fixed-size slices at a cursor, begin,
 * that moves past each value. Fields must therefore be read in the order they were written.
 * BitUtils rotates a byte list by a number of bits in place, and TypeConvert converts integers to
 * and from byte arrays in either byte order.
 */
using System.Collections.Generic;
using UnityEngine;

public delegate void UIWindowLoadComplete(GameObject obj);

public delegate void StringNoticeCallBack(string str);

public class BitUtils
{
    /// <summary>
    /// Rotates the whole list right in place by bit mod 8 bits, with src[0] as the most significant
    /// byte; bits that leave the last byte enter the top of the first. A multiple of 8, including
    /// 0, changes nothing. Example: [0x01,0x80] rotated by 1 gives [0x00,0xC0].
    /// </summary>
    public static void shiftRight(List<byte> src , int bit)
    {
        if (src.Count == 0) { return; }
        int rBit = bit % 8;
        if (rBit == 0) { return; }
        int mask = (byte)(0xff >> (8 - rBit));
        int last = (int)src[(src.Count-1)] & 0xff;
        for (int i = 0; i < src.Count; ++i)
        {
            // Takes the low bits of the previous original byte. last is updated before src[i] is
            // overwritten, so it still holds that original value.
            int cache = (byte)((last & mask) << (8 - rBit));
            last = (int)src[i] & 0xff;           
            src[i] = (byte)((last >> rBit) | cache);
        }
    }

    /// <summary>
    /// Mirror of shiftRight: rotates left in place, so bits leaving the top of byte 0 enter the
    /// bottom of the last byte. The byte cast drops bits shifted past 8. Example: [0x01,0x80]
    /// rotated by 1 gives [0x03,0x00].
    /// </summary>
    public static void shiftLeft(List<byte> src, int bit)
    {
        if (src.Count == 0) { return; }
        int rBit = bit %8;
        if (rBit == 0) { return; }
        int mask = 0xff << (8 - rBit) & 0xff;
        int last = (int)src[0];
        for (int i = src.Count - 1; i >= 0; --i)
        {
            int cache = (last & mask) >> (8 - rBit);
            last = (int)src[i] & 0xff;
            src[i] = (byte)((last << rBit) | cache);
        }
    }
}

public class MsgPacket
{
    /// <summary>
    /// Read cursor into buffer; each read advances it by the bytes consumed, and writes append at
    /// the end without moving it.
    /// </summary>
    public int begin = 0;
    public List<byte> buffer = new List<byte>();
    public MsgPacket() { }

    /// <summary>
    /// Uses the given list itself, not a copy, and starts reading at offset 0.
    /// </summary>
    public MsgPacket(List<byte> buffer)
    {
        this.buffer = buffer;
        this.begin = 0;
    }

    public List<byte> toByteArray()
    {
        return buffer;
    }

    public void writeInt(int val)
    {
        MsgPacketUtil.write(buffer, val);
    }

    public void writeShort(short val)
    {
        MsgPacketUtil.write(buffer, val);
    }

    public void writeByte(byte val)
    {
        MsgPacketUtil.write(buffer, val);
    }

    public void writeBoolean(bool val)
    {
        byte v = (byte)(val ? 1 : 0);
        MsgPacketUtil.write(buffer, v);
    }

    public void writeUTF(string val)
    {
        MsgPacketUtil.write(buffer, val);
    }

    public void writeLong(long val)
    {
        MsgPacketUtil.write(buffer, val);
    }

    public void writeFloat(float val)
    {
        MsgPacketUtil.write(buffer, val);
    }

    public void write(List<byte> val)
    {
        MsgPacketUtil.write(buffer, val);
    }

    public byte readByte()
    {
        // GetRange throws when fewer bytes remain than requested.
        byte[] arr = buffer.GetRange(begin, 1).ToArray();
        begin += 1;
        return MsgPacketUtil.readByte(arr);
    }

    public short readShort()
    {
        byte[] arr = buffer.GetRange(begin, 2).ToArray();
        begin += 2;
        return MsgPacketUtil.readShort(arr);
    }

    public int readInt()
    {
        byte[] arr = buffer.GetRange(begin, 4).ToArray();
        begin += 4;
        return MsgPacketUtil.readInt(arr);
    }

    public float readFloat()
    {
        byte[] arr = buffer.GetRange(begin, 4).ToArray();
        begin += 4;
        return MsgPacketUtil.readFloat(arr);
    }

    public bool readBoolean()
    {
        byte[] arr = buffer.GetRange(begin, 1).ToArray();
        begin += 1;
        // Any nonzero byte reads as true.
        return MsgPacketUtil.readByte(arr) > 0;
    }

    public long readLong()
    {
        byte[] arr = buffer.GetRange(begin, 8).ToArray();
        begin += 8;
        return MsgPacketUtil.readLong(arr);
    }

    /// <summary>
    /// A string is a 2-byte length read with readShort, followed by that many bytes. Example: a
    /// length of 3 advances begin by 5 in total. A negative length makes GetRange throw.
    /// </summary>
    public string readString()
    {
        int len = 2;
        byte[] arr = buffer.GetRange(begin, len).ToArray();
        begin += len;
        int i = MsgPacketUtil.readShort(arr);
        arr = buffer.GetRange(begin, i).ToArray();
        begin += i;
        return MsgPacketUtil.readString(arr);
    }

    /// <summary>
    /// Skips an int and a byte, then returns the string after them; begin moves by 5 + 2 + the
    /// string length.
    /// </summary>
    public string readRpcName()
    {
        readInt();
        readByte();
        return readString();
    }
}

//大端，小端
public class TypeConvert
{
    private TypeConvert() { }
    private static TypeConvert _instance = null;
    public static TypeConvert getInstance()
    {
        if (_instance == null)
        {
            _instance = new TypeConvert();
        }
        return _instance;
    }

    public static byte[] getBytes(byte s, bool asc)
    {
        byte[] bytes = new byte[1];
        if (asc)
        {
            bytes[0] = (byte)(s & 0xFF);
            s >>= 8;
        }
        else
        {
            bytes[0] = (byte)(s & 0xFF);
            s >>= 8;
        }
        return bytes;
    }

    /// <summary>
    /// With asc true the least significant byte goes last; with false it goes first. Example:
    /// 0x1234 gives [0x12,0x34] with true and [0x34,0x12] with false.
    /// </summary>
    public static byte[] getBytes(short s, bool asc)
    {
        byte[] bytes = new byte[2];
        if (asc)
        {
            for (int i = bytes.Length - 1; i >= 0; --i)
            {
                bytes[i] = (byte)(s & 0xFF);
                s >>= 8;
            }
        }
        else
        {
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (byte)(s & 0xFF);
                s >>= 8;
            }
        }
        return bytes;
    }

    /// <summary>
    /// Same order rule over 4 bytes. Only the low 8 bits are stored at each step, so negative
    /// values come out as two's complement. Example: 1 gives [0,0,0,1] with asc true.
    /// </summary>
    public static byte[] getBytes(int s, bool asc)
    {
        byte[] bytes = new byte[4];
        if (asc)
        {
            for (int i = bytes.Length - 1; i >= 0; --i)
            {
                bytes[i] = (byte)(s & 0xFF);
                s >>= 8;
            }
        }
        else
        {
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (byte)(s & 0xFF);
                s >>= 8;
            }
        }
        return bytes;
    }

    public static byte[] getBytes(long s, bool asc)
    {
        byte[] bytes = new byte[8];
        if (asc)
        {
            for (int i = bytes.Length - 1; i >= 0; --i)
            {
                bytes[i] = (byte)(s & 0xFF);
                s >>= 8;
            }
        }
        else
        {
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = (byte)(s & 0xFF);
                s >>= 8;
            }
        }

        return bytes;
    }

    /// <summary>
    /// Both single-byte methods return the value unchanged whatever asc is.
    /// </summary>
    public static byte getByte(byte[] buf, bool asc)
    {
        byte r = 0;
        if (asc)
        {
            r <<= 8;
            r |= (byte)(buf[0] & 0xFF);
        }
        else
        {
            r <<= 8;
            r |= (byte)(buf[0] & 0xFF);
        }

        return r;
    }

    /// <summary>
    /// With asc true, buf[0] ends up as the least significant byte; with false, as the most
    /// significant. Example: [0x12,0x34] gives 0x3412 with true and 0x1234 with false. Every byte
    /// of buf is used.
    /// </summary>
    public static short getShort(byte[] buf, bool asc)
    {
        short r = 0;
        if (asc)
        {
            for (int i = buf.Length - 1; i >= 0; --i)
            {
                r <<= 8;
                r |= (short)(buf[i] & 0xFF);
            }
        }
        else
        {
            for (int i = 0; i < buf.Length; i++)
            {
                r <<= 8;
                r |= (short)(buf[i] & 0xFF);
            }
        }

        return r;
    }

    /// <summary>
    /// Reads exactly buf[0] to buf[3], whatever the length of buf. Example: [0,0,0,1] gives 1 with
    /// false and 0x01000000 with true.
    /// </summary>
    public static int getInt(byte[] buf, bool asc)
    {
        int r = 0;
        if (asc)
        {
            for (int i = 3; i >= 0; --i)
            {
                r <<= 8;
                r |= (buf[i] & 0xFF);
            }
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                r <<= 8;
                r |= (buf[i] & 0xFF);
            }
        }
        return r;
    }

    /// <summary>
    /// Uses every byte of buf; with more than eight bytes, the first bytes processed are shifted
    /// out.
    /// </summary>
    public static long getLong(byte[] buf, bool asc)
    {
        long r = 0;
        if (asc)
        {
            for (int i = buf.Length - 1; i >= 0; --i)
            {
                r <<= 8;
                r |= (buf[i] & 0xFF);
            }
        }
        else
        {
            for (int i = 0; i < buf.Length; i++)
            {
                r <<= 8;
                r |= (buf[i] & 0xFF);
            }
        }
        return r;
    }
}
