using UnityEngine;

/// <summary>
/// One row of the match reward page's rank list: its place and the colour of its labels.
/// </summary>
public class RankInfo : UIRankInfo
{
    public enum ColorType
    {
        YELLOW,
        RED,
    }

    public int sIdx;
    public ColorType sColorType;

    public void SetColorType()
    {
        Color color = sColorType == ColorType.YELLOW ? Color.yellow : Color.red;
        foreach (UILabel label in GetComponentsInChildren<UILabel>())
        {
            label.color = color;
        }
    }
}
