/*
 * Owns one TCP connection to a fixed server, opened the first time Instance is read. Received
 * bytes are appended to a cache in the socket's callback and cut into packets whose 4-byte header
 * holds a big-endian total length and then a type. Each packet becomes a SocketModel queued in
 * messages under a lock for the main thread to take; write sends synchronously and only logs
 * failures.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Net.Sockets;
using System;
using System.IO;

public class NetIO
{
    public static string ip = "203.0.113.20";
    public static int port = 5566;

    /// <summary>
    /// One receive buffer is reused; each callback copies out just the bytes received before
    /// posting the next read into it.
    /// </summary>
    private byte[] readbuff = new byte[1024];
    /// <summary>
    /// Holds received bytes that do not yet form a whole packet.
    /// </summary>
    private List<byte> cache = new List<byte>();

    public List<SocketModel> messages = new List<SocketModel>();

    private Socket socket;

    private static NetIO _instance;

    public static NetIO Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new NetIO();
            }
            return _instance;
        }
    }

    private bool isReading = false;

    /// <summary>
    /// A connection failure is only logged, and then no receive is posted.
    /// </summary>
    private  NetIO()
    {
        try
        {
            //实例化Socket
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            //连接
            socket.Connect(ip, port);
            //启用线程接收服务器发送过来的信息
            socket.BeginReceive(readbuff, 0, 1024, SocketFlags.None, ReceiveCallBack, readbuff);
            Debug.Log(socket.Connected);
        }
        catch (Exception ex)
        {
            Debug.Log(ex.Message);
        }
    }

    private void ReceiveCallBack(IAsyncResult ar)
    {
        try
        {
            try
            {
                int count = socket.EndReceive(ar);
                Debug.Log(count);
                // Zero bytes: the server closed the connection, so no further receive is posted.
                if (count == 0)
                {
                    Debug.Log("远程服务器主动断开连接");
                    socket.Close();
                    return;
                }
                byte[] bytes = new byte[count];
                Buffer.BlockCopy(readbuff, 0, bytes, 0, count);
                foreach (var item in bytes)
                {
                    cache.Add(item);
                }

                // isReading keeps onData from starting a second drain; onData clears it once no
                // full packet remains.
                if (!isReading)
                {
                    isReading = true;
                    onData();
                }
                socket.BeginReceive(readbuff, 0, 1024, SocketFlags.None, ReceiveCallBack, readbuff);
            }
            catch(Exception)
            {

                Debug.Log("远程服务器主动断开连接");
                socket.Close();
            }
        }
        catch (Exception)
        {

            throw;
        }
    }

    //有包至少4个字节长，
    public static byte[] decode(ref List<byte> cache)
    {
        if (cache.Count < 4)//判断消息的长度
            return null;
        MemoryStream ms = new MemoryStream(cache.ToArray());
        BinaryReader br = new BinaryReader(ms);
        ushort len = br.ReadUInt16();
        if (BitConverter.IsLittleEndian)
        {//如果可用则将值转换为大尾数顺序。 是一种处理字节序的方式
            // Swaps the two bytes read little-endian so the field is taken as big-endian.
            len = (ushort)(((len & 0x00ff) << 8) | ((len & 0xff00) >> 8));
        }
        ushort type = br.ReadUInt16();
        if (BitConverter.IsLittleEndian)
        {//如果可用则将值转换为大尾数顺序。 是一种处理字节序的方式
            type = (ushort)(((type & 0x00ff) << 8) | ((type & 0xff00) >> 8));
        }

        ushort head = 4;
        if ((len - head) > ms.Length - ms.Position)
        {
            return null;//返回null 代表接收到的数据不完整
        }
        ByteArray ba = new ByteArray();
        // The result is the type followed by the body, without the length field; the cache is then
        // refilled with only the bytes after this packet.
        ba.write(type);
        ba.writeReceive(br.ReadBytes(len - head));  //去掉头部的长度才是  body的长度
        byte[] value = ba.getBuff();
        cache.Clear();
        cache.AddRange(br.ReadBytes((int)(ms.Length - ms.Position)));//清楚缓存 保存但前剩余的数据
        br.Close();
        ms.Close();
        return value;
    }

    /// <summary>
    /// Splits a decoded packet back into its type and, if any bytes follow, the body as message;
    /// with no body, message stays null.
    /// </summary>
    public static SocketModel mdecode(byte[] value)
    {
        ByteArray ba = new ByteArray(value);
        SocketModel model = new SocketModel();
        ushort cmd;
        ba.readReceive(out cmd);
        model.type = cmd;
        if (ba.Readable)
        {
            byte[] buff;
            ba.read(out buff, (ba.Length - ba.Position));
            model.message = buff;
        }
        ba.Close();
        return model;
    }

    public void write(byte[] bytes )
    {
        try
        {
            socket.Send(bytes );
        }
        catch (Exception ex)
        {
            Debug.Log("网络错误，请重新登录" + ex.Message);

        }
    }


    /// <summary>
    /// Drains the cache by recursing once per complete packet, so many packets in one read nest
    /// that many calls.
    /// </summary>
    private void onData()
    {
        byte[] value = decode(ref cache);
        if (value == null)
        {
            isReading = false;
            return;
        }
        SocketModel model = mdecode(value );
        if (model == null)
        {
            this.isReading = false;
            return;
        }
        // The main thread reads and removes messages under the same lock (NetMessageUtil.Update).
        lock (messages)
        {
            messages.Add(model);
        }
        onData();
    }
}
