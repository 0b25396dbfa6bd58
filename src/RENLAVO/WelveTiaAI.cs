/*
 * Loads the main scene asynchronously with activation held back and steps a progress bar image
 * toward the load progress each frame. When the bar is nearly full, it allows activation no sooner
 * than three seconds after the first Update. Start must create the operation before Update reads
 * it, and the Done status stops all further updates.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using RENLAVO;

namespace RENLAVO
{
public class WelveTiaAI : MonoBehaviour
{
    enum ProgressStatus
    {
        Updating,
        Done,
    }
    public Transform mWelveTia;
    public Transform mProgressBar;

    //progress
    private float mTime = -1;
    private AsyncOperation ao;
    private float mProgressPercent;
    private ProgressStatus mProgressStatus;
    
    void Awake()
    {
        DDScreenShotNew.FirstCallFromScene(gameObject.scene);
    }
    void Start()
    {
        ao = SceneManager.LoadSceneAsync("main");
        ao.allowSceneActivation = false;
    }

    void Update()
    {
        if (mProgressStatus == ProgressStatus.Done)
        {
            return;
        }
        if (mTime == -1)
        {
            mTime = Time.realtimeSinceStartup;
        }
        //process, when load complete chage it
        mProgressPercent = ao.progress;
        Image image = mProgressBar.GetComponent<Image>();
        float value = image.fillAmount;
        // Load progress stops at 0.9 while activation is held, so the fill is scaled into that
        // range: a fill of 0.5 becomes 0.45.
        value /= (1.0f / .9f); // 0 ~ 1
    
        if(value >= 0.89f && !ao.allowSceneActivation)
        {
            mProgressStatus = ProgressStatus.Done;
            
            // at lease 3 seco
            if (Time.realtimeSinceStartup - mTime > 3)
            {
                ao.allowSceneActivation = true; 
            }
            else
            {
                // Waits out the rest of the three seconds, for example 1.8 s if 1.2 s have
                // elapsed.
                DDDelay.DelayCall(3 - (Time.realtimeSinceStartup - mTime), () =>
                {
                    ao.allowSceneActivation = true; 
                });
            }
            
        }
        // Each frame adds 0.01 in progress units and maps the result back to fill, for example
        // 0.45 becomes 0.46, a fill of about 0.511, capped at 1.
        if (value < mProgressPercent)
        {
            //make it smoothly
            float temp = value += 0.01f;
            temp *= (1.0f / .9f);
            if (temp > 1)
            {
                temp = 1;
            }
            image.fillAmount = temp;
        }
    }
}
}
