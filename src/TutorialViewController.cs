/*
 * Shows one tutorial overlay per TutorialManager step. At Start every overlay is hidden, and the
 * controller subscribes to step changes only while the user's tutorial is unfinished. Each step
 * change hides the previous overlay and waits arrDelay[step] seconds. It then shows the step's
 * overlay and restarts its UITweeners, pausing the game for steps 0 and 1. Horizontal drags build
 * up until they pass 100 units in either direction; the expected direction resumes play, moves the
 * player and advances the step.
 */
using UnityEngine;
using System.Collections;

public class TutorialViewController : MonoBehaviour
{
    public GameObject[] arrGoTutorial;
    public BoxCollider boxDetectDrag;
    public float[] arrDelay;
    /// <summary>
    /// Overlay of the current step; it is null until the first step within the array is handled.
    /// </summary>
    GameObject goCurTuto = null;

    /// <summary>
    /// Drag delta accumulated since the last time its x passed ±100; it resets on every crossing.
    /// </summary>
    Vector2 dragTotal = Vector2.zero;
    // Use this for initialization
    void Start()
    {
        boxDetectDrag.enabled = false;
        foreach (GameObject go in arrGoTutorial)
            go.SetActive(false);
        if(!SingletonMono<GameManager>.instance.userData.isTutorialDone)
        {
            SingletonMono<TutorialManager>.instance.StepChange += StepChange;
            // Called directly so the current step's overlay is scheduled without waiting for the
            // first change event.
            StepChange();
        }
    }

    void OnDestroy()
    {
        if (SingletonMono<TutorialManager>.IsInstanceValid())
        {
            SingletonMono<TutorialManager>.instance.StepChange -= StepChange;
        }
    }

    void StepChange()
    {
        if (goCurTuto != null)
            goCurTuto.SetActive(false);
        // Steps at or beyond the array length hide the previous overlay but show nothing new;
        // arrDelay needs entries for steps 0 to 2.
        if (arrGoTutorial.Length > SingletonMono<TutorialManager>.instance.stepTuto)
        {
            goCurTuto = arrGoTutorial[SingletonMono<TutorialManager>.instance.stepTuto];
            switch (SingletonMono<TutorialManager>.instance.stepTuto)
            {
                case 0://bước tuto bước trái + pause game
                    // Cancels a pending ShowNodeTuto, which reads goCurTuto when its wait ends and
                    // would otherwise show the new overlay after the old delay.
                    StopAllCoroutines();
                    StartCoroutine(ShowNodeTuto(arrDelay[SingletonMono<TutorialManager>.instance.stepTuto], true));
                    boxDetectDrag.enabled = true;
                    break;
                case 1://bước tuto hết bước trái + pause game
                    StopAllCoroutines();
                    StartCoroutine(ShowNodeTuto(arrDelay[SingletonMono<TutorialManager>.instance.stepTuto], true));
                    boxDetectDrag.enabled = true;
                    break;
                case 2:
                    StopAllCoroutines();
                    // Step 2 does not pause; its coroutine disables the drag box once the delay
                    // ends.
                    StartCoroutine(ShowNodeTuto(arrDelay[SingletonMono<TutorialManager>.instance.stepTuto], false));
                    boxDetectDrag.enabled = true;
                    break;
            }
        }
    }

    IEnumerator ShowNodeTuto(float delay, bool ispause)
    {
        yield return new WaitForSeconds(delay);
        if (ispause)
        {
            SingletonMono<GameManager>.instance.Stop();
            SingletonMono<GameManager>.instance.SetAllStatus(RProject.AllStatus.ButtonPause);
        }
        else
            boxDetectDrag.enabled = false;

        if (goCurTuto != null)
        {
            goCurTuto.SetActive(true);
            UITweener[] listTween = goCurTuto.GetComponentsInChildren<UITweener>();
            foreach (UITweener tween in listTween)
            {
                tween.ResetToBeginning();
                tween.Play(); //Play
            }
        }
    }

    void OnDrag(Vector2 deltal)
    {
        dragTotal += deltal;
        // Example: deltas of 60 then 50 give x = 110, which advances only on step 1; the total
        // resets either way, so drags in the wrong direction are discarded.
        if (dragTotal.x > 1 * 100)
        {
            if (SingletonMono<TutorialManager>.instance.stepTuto == 1)
            {
                CallFuntionAndNext();
            }
            dragTotal = Vector2.zero;
        }
        else if (dragTotal.x < -1 * 100)
        {
            if (SingletonMono<TutorialManager>.instance.stepTuto == 0)
            {
                CallFuntionAndNext();
            }
            dragTotal = Vector2.zero;
        }
    }

    void CallFuntionAndNext()
    {
        // Ignores drags while the overlay is still hidden, during the delay before ShowNodeTuto
        // shows it.
        if (goCurTuto != null && goCurTuto.active == false) return;
        switch (SingletonMono<TutorialManager>.instance.stepTuto)
        {
            case 0:
                SingletonMono<GameManager>.instance.Resume();
                SingletonMono<GameManager>.instance.mainCharacterController.MainPlayerMoveLeft();
                break;
            case 1:
                SingletonMono<GameManager>.instance.Resume();
                SingletonMono<GameManager>.instance.mainCharacterController.MainPlayerMoveRight();
                break;
            // Step 2 triggers no player action and only advances.
            case 2:
                break;
        }
        SingletonMono<TutorialManager>.instance.NextStep();
    }
}
