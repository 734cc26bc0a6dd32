/*
 * Shows a loading icon that spins while a tween runs, then hides its object when the tween
 * finishes; enabling the object restarts the tween.
 */
using UnityEngine;

public class UILoading : UITweener
{
    public Transform icon;

    public float speed = 100;

    private void OnEnable()
    {
        Show();
    }

    public void Show(bool fadein = true)
    {
        this.gameObject.SetActive(true);
        ResetToBeginning();
        PlayForward();
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        // With ignoreTimeScale the spin keeps going while time scale is zero; at speed 100 and a
        // 0.02 second frame the icon turns 2 degrees about z.
        float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
        icon.localEulerAngles -= Vector3.forward * delta * speed;
        if (isFinished)
        {
            Hide();
        }
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
}
