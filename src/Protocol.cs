/*
 * Holds the message type code that gateway packets carry in their header.
 */
using UnityEngine;

public class Protocol {

    public const ushort Type_GameServer = 60000;

}
