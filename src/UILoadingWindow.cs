/*
 * Loads the scene named in UIWindowNew's parameter behind a progress bar. Awake stretches the
 * background texture to the screen's aspect ratio. Start begins the Loading coroutine, and Update
 * copies percent into the slider and the label each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using Object = System.Object;

public class UILoadingWindow : MonoBehaviour {
    [SerializeField]
    private UISlider uislider;

    [SerializeField]
    private UILabel pes;

    [SerializeField]
    private UITexture texture;

    private AsyncOperation acOp;

    private string scenename;
    private float percent;
    private float device_width;
    private float device_height;
    private float standard_width = 1366f;
    private float standard_height = 768f;



	// Use this for initialization
	void Start () {
        OnShow();
    }
    private void Awake()
    {
        device_width = Screen.width;
        device_height = Screen.height;
        float aspect = device_width / device_height;
        // The height stays fixed and the width follows the screen's shape: a 768-high texture on a
        // 1920 by 1080 screen gets a width of 1365.
        texture.width = (int) (texture.height*aspect);

    }

	// Update is called once per frame
	void Update () {
        // The slider takes 0 to 1, so percent from 0 to 100 is divided by 100.
        uislider.value = percent / 100;
        pes.text = percent+"%";
    }


    private void OnShow()
    {
        scenename = GetComponent<UIWindowNew>().mParam.GetString();
        // The coroutine is started by its method name, with the scene name passed as its argument.
        StartCoroutine("Loading", scenename);

    }

    IEnumerator Loading(string name)
    {
        acOp = SceneManager.LoadSceneAsync(name);
        acOp.allowSceneActivation = false;
        // Percent rises by one each frame whatever the real load progress is, so the bar takes
        // about 100 frames. Scene activation stays held back until percent reaches 100.
        while (percent < 100)
        {
            percent++;
            yield return new WaitForEndOfFrame();
        }
        // Releasing activation lets the new scene replace this one as soon as its loading is done.
        acOp.allowSceneActivation = true;
    }
}
