using UnityEngine;
/// <summary>
/// Holds the gateway reply fields. The wire widths come from GateWayHandler's offsets, not from
/// these declared field types.
/// </summary>
[SerializeField]
public class GateWayModel  {
    /// <summary>
    /// len
    /// </summary>
    public ushort len;
    /// <summary>
    /// ip
    /// </summary>
    public string ip;
    /// <summary>
    /// port
    /// </summary>
    public int port;
    /// <summary>
    /// state
    /// </summary>
    public ushort state;
    /// <summary>
    /// num
    /// </summary>
    public int num;
    /// <summary>
    /// newVersionLen
    /// </summary>
    public ushort new_version_len;
    /// <summary>
    /// newVersion
    /// </summary>
    public string new_version;
    /// <summary>
    /// urlLen
    /// </summary>
    public ushort url_len;
    /// <summary>
    /// strUrl
    /// </summary>
    public string str_url;

}
