/*
 * Appends outgoing packet fields to one List<byte> in call order and decodes single fields from
 * arrays the caller has already cut to size, so reads must follow the write order and widths.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Wire form of packet fields: numbers big-endian (most significant byte first) through
/// TypeConvert, floats as their IEEE bits, strings as [byte length : short][UTF-8 bytes].
/// </summary>
public class MsgPacketUtil
{
	public static void write(List<byte> buffer, byte val)
	{
		buffer.AddRange(TypeConvert.getBytes(val, true));
	}

	public static void write(List<byte> buffer, short val)
	{
		buffer.AddRange(TypeConvert.getBytes(val, true));
	}

	public static void write(List<byte> buffer, int val)
	{
		buffer.AddRange(TypeConvert.getBytes(val, true));
	}

	public static void write(List<byte> buffer, long val)
	{
		buffer.AddRange(TypeConvert.getBytes(val, true));
	}

	public static void write(List<byte> buffer, float val)
	{
		write(buffer, BitConverter.SingleToInt32Bits(val));
	}

	public static void write(List<byte> buffer, string val)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(val);
		// The prefix counts UTF-8 bytes, not characters: "é" is written as length 2.
		write(buffer, (short)bytes.Length);
		buffer.AddRange(bytes);
	}

	public static void write(List<byte> buffer, List<byte> val)
	{
		// No length prefix, so the reader must know where this block ends.
		buffer.AddRange(val);
	}

	public static byte readByte(byte[] buf)
	{
		return TypeConvert.getByte(buf, false);
	}

	public static short readShort(byte[] buf)
	{
		return TypeConvert.getShort(buf, false);
	}

	public static int readInt(byte[] buf)
	{
		return TypeConvert.getInt(buf, false);
	}

	public static long readLong(byte[] buf)
	{
		return TypeConvert.getLong(buf, false);
	}

	public static float readFloat(byte[] buf)
	{
		return BitConverter.Int32BitsToSingle(readInt(buf));
	}

	public static string readString(byte[] buf)
	{
		// Decodes the whole array and reads no prefix, so the caller passes only the bytes that
		// followed the short count.
		return Encoding.UTF8.GetString(buf);
	}
}
