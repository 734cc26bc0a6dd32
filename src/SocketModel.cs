/*
 * Holds one decoded packet: its header type and the body bytes after it.
 */
using UnityEngine;

public class SocketModel  {

    public ushort type { get; set; }
    public byte[] message { get; set; }


    public SocketModel()
    {

    }
    public SocketModel(ushort t, byte[] o) {

        type = t;
        message = o;
    }
}
