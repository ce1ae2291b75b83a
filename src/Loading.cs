/*
 * Runs the loading screen between scenes. The static LoadScene stores the target scene name and
 * switches to the loading scene, and this component then either loads the target asynchronously or
 * fakes progress with a timer. Each frame, fillImage shows value as a 0–1 fill.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Loading 界面 场景
/// </summary>
public class Loading : MonoBehaviour {

    public Image fillImage;
    /// <summary>
    /// Static so the name set by LoadScene before the scene change is still available to the
    /// Loading instance in the loading scene.
    /// </summary>
    public static string loadName;
    private AsyncOperation async;
    private int progress;
    public float value;
    public bool isAsync = true;

    public float keepTime;
    private float totleTime;

    private bool isStart;
	// Use this for initialization
	void Start () {
        TimeManager.scale = 1;
        totleTime = keepTime;
        if(isAsync)
            Invoke("StartLoadScene",1);    
	}

    private void StartLoadScene()
    {
        isStart = true;
        StartCoroutine(loadScene());
    }

    IEnumerator loadScene()
    {
        async = Application.LoadLevelAsync(loadName);
        yield return async;                                 //协程
    }

    void OnGUI()
    {
    }

    // Update is called once per frame
    void Update () {
        if (isAsync)
        {
            // isStart stays false until StartLoadScene has created async, which keeps Update from
            // reading a null operation during the first second.
            if (isStart)
            {
                progress = (int)(async.progress * 100);
                value = async.progress;
            }
        }
        else
        {
            if (keepTime <= 0)
            {
                FadeEffect.DoChangeScene(loadName,0.5f,0.2f);
            }
            else
            {
                keepTime -= Time.deltaTime;
                // Timed mode: the fill rises as keepTime runs down. For example, with keepTime and
                // totleTime both 2, after 0.5 s keepTime is 1.5 and value is 1 − 1.5/2 = 0.25.
                value = 1 - (keepTime/totleTime);
            }
        }

        fillImage.fillAmount = value;
    }

    
    public static void LoadScene(string sceneName,string loadingScene)
    {
        loadName = sceneName;
        ChangeScene.StartChange(loadingScene);
    }
}
