/*
 * Cycles through UITween info panels, showing each for infoSingleDuration seconds, and hides the
 * root after loopInfoCount passes (-1 loops forever). showDelayTimeLeft also works as a state. At
 * -20 the component is idle, and a random wait drawn from randomShowScrollRandom restarts the
 * scroll. A positive value from BeginScorllWithDelay counts down and starts the scroll at zero.
 * BeginScorll resets everything, and ShowNextInfo advances, wraps or ends.
 */
using System;

using DG;
using DG.Tweening;

using UnityEngine;

public class ScrollInfo : MonoBehaviour
{
    public RectTransform root;
    public RectTransform[] infosRoot;
    public UITween[] infoScrollTween;
    public int currentInfoIndex;
    /// <summary>
    /// -1 loops forever; otherwise it is the number of full passes, with 0 acting like 1.
    /// </summary>
    public int loopInfoCount = -1;
    public int currentLoopInfoLeftCount = -1;
    public float infoSingleDuration = 2;
    public float nextInfoLeftTime;
    public float currentPercentPosition;
    public float movePercentSpeed;

    public Vector3 positionLerpLow;
    public Vector3 positionLerpHeigth;
    public Vector3 tempTargetPosition;

    public bool isScroll;
    public float randomShowScrollLeft;

    public float showDelayTimeLeft = -1;
    public Vector2 randomShowScrollRandom = new Vector2(4, 6);

    public bool stateThereAnyway;

    // Use this for initialization
    private void Start()
    {
        // -20 selects the idle mode in Update; with randomShowScrollLeft still 0, the first Update
        // starts scrolling at once.
        showDelayTimeLeft = -20;
        // show the info-self
        if (stateThereAnyway)
        {
            this.enabled = false;
            if (infoScrollTween.Length > 0)
            {
                for (int i = 0; i < infoScrollTween.Length; i++)
                {
                    infoScrollTween[i].SetHide();
                }
                // A range up to Length*100 taken modulo Length gives an index from 0 to Length-1.
                infoScrollTween[UnityEngine.Random.Range(0, infoScrollTween.Length * 100) % infoScrollTween.Length].SetTarget();
            }
        }
    }

    // Update is called once per frame
    private void Update()
    {
        #region scroll counter and complete
        if (isScroll)
        {
            nextInfoLeftTime -= Time.deltaTime;
            if (nextInfoLeftTime <= 0)
            {
                ShowNextInfo();
            }
        }
        else
        {
            // Only in the idle state at -20: while stopped or paused, the random wait runs down
            // and then restarts the scroll.
            if (showDelayTimeLeft < -10)
            {
                if (randomShowScrollLeft <= 0)
                {
                    BeginScorll();
                }
                else
                {
                    randomShowScrollLeft -= Time.deltaTime;
                }
            }
        }
        #endregion

        // A delay from BeginScorllWithDelay counts down, and the first frame it reaches zero or
        // below starts the scroll; for example 1.5 ends near -0.01 and triggers. Values between
        // -10 and -20 just decay to -20.
        if (showDelayTimeLeft <= 0 && showDelayTimeLeft > -10)
        {
            BeginScorll();
        }
        else if (showDelayTimeLeft > -20)
        {
            showDelayTimeLeft -= Time.deltaTime;
        }
    }

    #region control logic

    #region bind to external event
    public void BeginScorllWithDelay(float delayTime)
    {
        showDelayTimeLeft = delayTime;
        this.enabled = true;
    }
    #endregion

    #region Inner logic
    [ContextMenu("BeginScorll")]
    public void BeginScorll()
    {
        // Returning to idle stops a pending delayed start from firing again; the random wait drawn
        // next only runs after the scroll stops.
        showDelayTimeLeft = -20;
        randomShowScrollLeft = UnityEngine.Random.Range(randomShowScrollRandom.x, randomShowScrollRandom.y);
        isScroll = true;
        currentLoopInfoLeftCount = loopInfoCount;
        HideAll();
        // -1 means ShowNextInfo hides nothing and then shows panel 0.
        currentInfoIndex = -1;
        ShowNextInfo();
        root.localScale = Vector3.one;
    }

    public void HideAll()
    {
        for (int i = 0; i < infoScrollTween.Length; i++)
        {
            ToggleInfo(i, false, false);
        }
    }

    public void ShowNextInfo()
    {
        nextInfoLeftTime = infoSingleDuration;
        ToggleInfo(currentInfoIndex, false);
        currentInfoIndex++;


        if (currentInfoIndex == infoScrollTween.Length)
        {
            // With three panels and loopInfoCount 2, panels 0 to 2 show, the count drops to 1 and
            // the index wraps to 0. After the second pass the count reaches 0 and EndScroll runs.
            if (loopInfoCount != -1)
            {
                currentLoopInfoLeftCount--;
            }

            //infinited or left some loop
            if (loopInfoCount == -1 || currentLoopInfoLeftCount > 0)
            {
                currentInfoIndex = currentInfoIndex % infoScrollTween.Length;
            }
            else
            {
                EndScroll();
            }
        }

        // After EndScroll the index equals Length, which ToggleInfo ignores.
        ToggleInfo(currentInfoIndex, true);
    }

    public void ToggleInfo(int targetIndex, bool showFlag, bool withTween = true)
    {
        // Out-of-range indices are ignored, so the -1 and Length values used above pass
        // harmlessly.
        if (targetIndex < 0 || targetIndex > infoScrollTween.Length - 1)
        {
            return;
        }

        if (showFlag)
        {
            if (withTween)
            {
                infoScrollTween[targetIndex].Show();
            }
            else
            {
                infoScrollTween[targetIndex].SetShow();
            }
        }
        else
        {
            if (withTween)
            {
                infoScrollTween[targetIndex].Hide();
            }
            else
            {
                infoScrollTween[targetIndex].SetHide();
            }
        }
    }

    public void ResumeScroll()
    {
        isScroll = true;
    }

    public void PauseScroll()
    {
        // Pausing stops the countdown, but Update's idle branch still restarts the scroll once
        // randomShowScrollLeft runs out.
        isScroll = false;
    }

    public void EndScroll()
    {
        currentPercentPosition = 0;
        isScroll = false;
        root.localScale = Vector3.zero;
    }
    #endregion

    #endregion
}
