/*
 * Builds the outgoing gateway request: serializes the fields into a body buffer, then puts a
 * 4-byte header of total length and the Type_GameServer type in front and returns the whole
 * packet.
 */
using UnityEngine;
using System;
using System.Text;
public class GateWayModelSend  {
    public ushort platform;
    /// <summary>
    /// strVersionLen
    /// </summary>
    public ushort str_version_len;
    /// <summary>
    /// version
    /// </summary>
    public string version;
    /// <summary>
    /// appid
    /// </summary>
    public int appid;
    /// <summary>
    /// id
    /// </summary>
    public int id;
    /// <summary>
    /// strClientidLen
    /// </summary>
    public ushort str_clientid_len;
    /// <summary>
    /// clientid
    /// </summary>
    public string clientid;

    /// <summary>
    /// Reads only from the gms argument, not from this instance; the caller must set both length
    /// fields before the call.
    /// </summary>
    public byte[] WriteMessage(GateWayModelSend gms)
    {
        ushort headLen = 4;  //头部长度
        //处理协议数据
        ushort length;
        ByteArray ba1 = new ByteArray();
        byte[] bytes1;
        // BitConverter writes each number in the machine's byte order, and strings go in as raw
        // UTF-8 with no terminator, so the length fields before them mark where they end.
        bytes1 = BitConverter.GetBytes(gms.platform);
        ba1.write(bytes1);
        bytes1 = BitConverter.GetBytes(gms.str_version_len);
        ba1.write(bytes1);
        bytes1 = Encoding.UTF8.GetBytes(gms.version);
        ba1.write(bytes1);
        bytes1 = BitConverter.GetBytes(gms.appid);
        ba1.write(bytes1);
        bytes1 = BitConverter.GetBytes(gms.id);
        ba1.write(bytes1);
        bytes1 = BitConverter.GetBytes(gms.str_clientid_len);
        ba1.write(bytes1);
        bytes1 = Encoding.UTF8.GetBytes(gms.clientid);
        ba1.write(bytes1);
        length = (ushort)(ba1.getBuff().Length);  //数据区总长度
        //数据长度（整个数据包长度，头部+数据区）和Type
        ByteArray ba = new ByteArray();
        // The header length counts itself: a 3-byte version and a 5-byte clientid give a 22-byte
        // body, so 26 is written.
        bytes1 = BitConverter.GetBytes((ushort)(length + headLen));
        ba.write(bytes1);
        // NetMessageUtil routes the replies on this type.
        bytes1 = BitConverter.GetBytes(Protocol.Type_GameServer);
        ba.write(bytes1);
        ba.writeReceive(ba1.getBuff());
        //处理协议数据结束
        return ba.getBuff();
    }
}
