using UnityEngine;
using Debugger = UnityEngine.Debug;
using UnityEngine.UI;

public class NetMessageUtil : MonoBehaviour {
    // Use this for initialization

    IHandler gateway;

    void Start () {

        // gateway stays null unless a GateWayHandler sits on the same GameObject.
        gateway = gameObject.GetComponent<GateWayHandler>();
        GateWayModelSend gms = new GateWayModelSend { version = AndroidUtil.Instance.getBundleVersion(), clientid = UserInfo.UserID };
        gms.str_version_len = (ushort)gms.version.Length;
        gms.str_clientid_len = (ushort)gms.clientid.Length;
        this.WriteMessage(gms.WriteMessage(gms));
    }
	
	// Update is called once per frame
	void Update () {
		// NetIO adds to messages on its socket thread under the same lock.
		lock (NetIO.Instance.messages)
		{
			while (NetIO.Instance.messages.Count > 0)
			{
				MessageReceive(NetIO.Instance.messages[0]);
				NetIO.Instance.messages.RemoveAt(0);
			}
		}
	}

    private void MessageReceive(SocketModel model)
    {
        // Only Type_GameServer is routed; other types are dropped.
        switch (model.type)
        {
            case Protocol.Type_GameServer:
                gateway.MessageReceive(model);
                break;
        }
    }
}
