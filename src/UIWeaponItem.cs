/*
 * Fills one weapon card's icon, sized to its sprite by MakePixelPerfect, and its name and
 * description labels.
 */
using UnityEngine;

public class UIWeaponItem : MonoBehaviour
{
    [SerializeField]
    private UISprite icon;
    [SerializeField]
    private UILabel name;
    [SerializeField]
    private UILabel intro;

    public void SetParam( string iconstring, string namestring, string introstring)
    {
        icon.spriteName = iconstring;
        icon.MakePixelPerfect();
        name.text = namestring;
        intro.text = introstring;
    }
}
