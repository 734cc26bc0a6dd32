using UnityEngine;
using Debugger = UnityEngine.Debug;
using UnityEngine.UI;

public class NetMessageUtil : MonoBehaviour {
    // Use this for initialization

    IHandler gateway;

    void Start () {

        // gateway stays null unless a GateWayHandler sits on the same GameObject.
        gateway = gameObject.GetComponent<GateWayHandler>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void MessageReceive(SocketModel model)
    {
        ushort type = model.type;
        // Only Type_GameServer is routed; other types are dropped.
        switch (type)
        {
            case Protocol.Type_GameServer:
                gateway.MessageReceive(model);
                break;
        }
    }
}
