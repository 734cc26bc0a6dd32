/*
 * Parses a gateway reply body field by field, at offsets that shift with each variable-length
 * string before them.
 */
using UnityEngine;

public class GateWayHandler : MonoBehaviour  ,IHandler{
	
	public void MessageReceive(SocketModel model)
    {
        ushort len = SerializeUtil.decode_ushort(model.message, 0);
        string ip = SerializeUtil.decode_string(model.message, 2, len);
        // With len 9, the ip fills bytes 2 to 10, port starts at 11, status at 13, num at 14 and
        // the version length at 16.
        ushort port = SerializeUtil.decode_ushort(model.message, 2 + len);
        byte status = SerializeUtil.decode_byte(model.message, 4 + len);
        ushort num = SerializeUtil.decode_ushort(model.message, 5 + len);
        ushort newlen = SerializeUtil.decode_ushort(model.message, 7 + len);
        string newstr = SerializeUtil.decode_string(model.message, 9 + len, newlen);
        ushort urlLen = SerializeUtil.decode_ushort(model.message, 9 + len + newlen);
        string url = SerializeUtil.decode_string(model.message, 11 + len + newlen, urlLen);
    }
}
