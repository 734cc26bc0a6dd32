using System;
using System.IO;

/// <summary>
/// A growable byte buffer with a read position. Writes append at the end; reads start at 0 and
/// move Position on. Numbers are in host byte order (BitConverter), as GateWayModelSend writes
/// them.
/// </summary>
public class ByteArray
{
    private MemoryStream ms = new MemoryStream();
    private int position;

    public ByteArray()
    {
    }

    public ByteArray(byte[] buff)
    {
        write(buff);
    }

    public int Length
    {
        get { return (int)ms.Length; }
    }

    public int Position
    {
        get { return position; }
    }

    /// <summary>
    /// True while unread bytes remain.
    /// </summary>
    public bool Readable
    {
        get { return position < Length; }
    }

    public void write(byte[] value)
    {
        ms.Write(value, 0, value.Length);
    }

    public void write(ushort value)
    {
        write(BitConverter.GetBytes(value));
    }

    /// <summary>
    /// Appends a packet body as it is, with no length of its own: the packet header already
    /// counts it.
    /// </summary>
    public void writeReceive(byte[] value)
    {
        write(value);
    }

    public byte[] getBuff()
    {
        return ms.ToArray();
    }

    public void readReceive(out ushort value)
    {
        value = BitConverter.ToUInt16(ms.GetBuffer(), position);
        position += 2;
    }

    public void read(out byte[] value, int length)
    {
        value = new byte[length];
        Buffer.BlockCopy(ms.GetBuffer(), position, value, 0, length);
        position += length;
    }

    public void Close()
    {
        ms.Close();
    }
}
