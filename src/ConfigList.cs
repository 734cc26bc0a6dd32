/*
 * Holds references to three config tables so other components can reach them.
 */
using UnityEngine;

public class ConfigList : MonoBehaviour
{
    public ConfigUserInfo roledata;
    public ConfigWeaponIntroduce weponintro;
    public ConfigAward dailyAward;
}
