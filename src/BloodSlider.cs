/*
 * Crops this image's texture horizontally to the value of a Slider two parents up (0.4 shows the
 * left 40% with a 0..1 slider), recomputed whenever the image's rect changes size.
 */
using UnityEngine;
using UnityEngine.UI;
public class BloodSlider : RawImage
{
    Slider _BloodSlider;
    protected override void OnRectTransformDimensionsChange()
    {
        base.OnRectTransformDimensionsChange();

        if (_BloodSlider == null)
        {
            _BloodSlider = transform.parent.parent.GetComponent<Slider>();
        }

        if (_BloodSlider != null)
        {
            uvRect = new Rect(0, 0, _BloodSlider.value, 1);
        }
    }
}
