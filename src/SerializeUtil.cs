/*
 * Two kinds of helpers: BinaryFormatter round trips of whole objects, and readers that pull a
 * big-endian ushort, one byte or a UTF-8 string out of a byte array at a given index, logging each
 * value read.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using System.Text;

public class SerializeUtil
{
    public static byte[] encode(System.Object value)
    {
        MemoryStream ms = new MemoryStream();
        BinaryFormatter binFormat = new BinaryFormatter();
        binFormat.Serialize(ms, value);
        byte[] bytes = new byte[ms.Length];
        // GetBuffer can be longer than the data written, so only ms.Length bytes are copied out.
        Buffer.BlockCopy(ms.GetBuffer(), 0, bytes, 0, (int)ms.Length);
        ms.Close();
        return bytes;
    }  
    public static System.Object decode(byte[] value)
    {
        MemoryStream ms = new MemoryStream(value);
        BinaryFormatter binFormat = new BinaryFormatter();
        System.Object obj = binFormat.Deserialize(ms);
        ms.Close();        
        return obj;
    }

    public SerializeUtil()
    {
    }

    /// <summary>
    /// 字节数据转ushort 
    /// 这种方式调用还是有问题 ，行数中的sourceIndex 要根据具体的数据进行偏移
    /// </summary>
    /// <param name="message">对应的字节数组</param>
    /// <param name="sourceIndex">从那个下表开始copy</param>
    /// <returns>返回ushort</returns>
    public static ushort decode_ushort(byte[] message, int sourceIndex)
    {
        //根据消息 类型 进行解析 转换成相应的消息模型
        ushort point;
        byte[] pointbyte = new byte[2];
        // Throws if fewer than two bytes remain after sourceIndex.
        Array.Copy(message, sourceIndex, pointbyte, 0, 2);
        point = BitConverter.ToUInt16(pointbyte, 0);
        if (BitConverter.IsLittleEndian)
        {//如果可用则将值转换为大尾数顺序。 是一种处理字节序的方式
            // Example: bytes 01 02 read as 0x0201 on a little-endian machine and are swapped to
            // 0x0102, which is 258.
            point = (ushort)(((point & 0x00ff) << 8) | ((point & 0xff00) >> 8));
        }
        Debug.Log("：" + point);
        return point;
    }


    /// <summary>
    /// 字节数据转string  
    /// 这种方式调用还是有问题 ，行数中的sourceIndex 要根据具体的数据进行偏移
    /// </summary>
    /// <param name="message">对应的字节数组</param>
    /// <param name="sourceIndex">从那个下表开始copy</param>
    /// <param name="stringLen">字符的长度</param>
    /// <returns>返回字符串</returns>
    public static string decode_string(byte[] message, int sourceIndex, int stringLen)
    {
        //根据消息 类型 进行解析 转换成相应的消息模型
        string str;
        // stringLen counts bytes, not characters; one UTF-8 character may take several of them.
        byte[] strByte = new byte[stringLen];
        Array.Copy(message, sourceIndex, strByte, 0, stringLen);
        str = Encoding.UTF8.GetString(strByte, 0, strByte.Length);
        Debug.Log("：" + str);
        return str;
    }

    /// <summary>
    /// 这种方式调用还是有问题 ，行数中的sourceIndex 要根据具体的数据进行偏移 
    /// </summary>
    /// <param name="message">对应的字节数组</param>
    /// <param name="sourceIndex">从那个下表开始copy</param>
    /// <returns>返回字节</returns>
    public static byte decode_byte(byte[] message,int sourceIndex)
    {
        //根据消息 类型 进行解析 转换成相应的消息模型
        byte status;
        byte[] byteArray = new byte[1];
        Array.Copy(message, sourceIndex, byteArray, 0, 1);
        status = byteArray[0];
        Debug.Log("状态："+status);
        return status;
    }

    public static byte[] encode_ushort(ushort value)
    {
        // Uses the machine's byte order with no swap, unlike decode_ushort; on little-endian
        // hardware 258 comes out as bytes 02 01.
        return BitConverter.GetBytes(value);
    }


}
