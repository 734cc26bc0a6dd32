/*
 * Mission kinds with explicit codes one through eight.
 */
using Debugger = JyMsgHandlerClient.Debugger;



public enum missionType
{  
    lixian=1,
    zaixian=2,
    sanlianji=3,
    shaguai=4,
    onevone=5,
    zaixianKillNum=6,
    zaixianScore=7,
    onevonewin=8
}
