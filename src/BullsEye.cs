/*
 * Each frame places a crosshair over an aiming point: a marker is moved to a per-gun local offset,
 * projected to screen space by the main camera, then mapped into the UI camera's world space.
 */
using UnityEngine;

public class BullsEye : MonoBehaviour {
    
    public GameObject bullseye;
    Vector3 pos = Vector3.zero;
    void Start () {

    }
    void Update () {

        switch (Player.Instance.Gun)
        {


            case KPIFGun.Bomb:
                pos = new Vector3(0, 0, 4.7f);
                bullseye.transform.localPosition = pos; 
                break;
            case KPIFGun.Arrow:
                pos = new Vector3(0.179f, 0, 6.728f);
                bullseye.transform.localPosition = pos;
                break;
            case KPIFGun.Bullet:
                pos = new Vector3(0.179f, 0, 6.728f);
                bullseye.transform.localPosition = pos;
                break;
            // Other gun types leave the marker at its last offset, so the crosshair keeps
            // following that point.
            default:
                
                break;
        }

        Vector3 screenPos = Camera.main.WorldToScreenPoint(bullseye.transform.position);
        screenPos.z = 0;
        base.transform.position = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
    }
}
