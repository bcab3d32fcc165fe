/*
 * Keeps the camera on the player's lane by tweening its local X with HOTween, and drives two other
 * states from Update: Rotate turns it toward the goal controller, and Pause pins it to a stored
 * world position. LookAtGoal lets any lane move finish before rotating, while PlayerRevive,
 * PauseCamera and StopCamera kill the running tween before changing the camera.
 */
using UnityEngine;
using Holoville.HOTween.Core;
using Holoville.HOTween;
using RProject;

public class CameraController : MonoBehaviour
{
    public int currentLane;
    private Tweener tweener;
    public float timeChangeLane;
    public float percentLaneWidth;
    public Camera _camera;
    public CameraStatus status;
    public float speedRotate;
    public Vector3 posStopCamera;
    private Quaternion toTarget;
    void Awake()
    {
        // Lane X is currentLane × percentLaneWidth × RDefine.LANE_WIDTH; with percentLaneWidth
        // 0.5, lane 2 sits at one full LANE_WIDTH. Only X changes, while Y and Z keep their
        // current values.
        Vector3 position = new Vector3(this.currentLane * this.percentLaneWidth * RDefine.LANE_WIDTH, this.transform.localPosition.y, this.transform.localPosition.z);
        this.tweener = HOTween.To(this.transform, this.timeChangeLane, new TweenParms().Prop("localPosition", position).Ease(EaseType.EaseInOutQuad));
        this.status = CameraStatus.Normal;
    }
    void Update()
    {
        UpdateStatus();
    }
    void UpdateStatus()
    {
        switch (this.status)
        {
            case CameraStatus.Normal:
                break;
            case CameraStatus.Rotate:
                Quaternion localRotation = this.transform.localRotation;
                // A slerp by speedRotate × deltaTime covers that fraction of the remaining angle
                // each frame; Unity's approximate quaternion equality lets the state end once
                // close enough.
                localRotation = Quaternion.Slerp(localRotation, this.toTarget, this.speedRotate * Time.deltaTime);
                this.transform.localRotation = localRotation;
                if (this.transform.localRotation == toTarget)
                {
                    this.status = CameraStatus.Normal;
                }
                break;
            case CameraStatus.Pause:
                this.transform.position = this.posStopCamera;
                break;
        }
    }
    public void UpdateLane(int lane)
    {
        // Same-lane calls are ignored so a running tween isn't restarted; the old tween is killed
        // before the new one so the two don't both write localPosition.
        if (lane != this.currentLane)
        {
            this.currentLane = lane;
            if (this.tweener != null)
            {
                this.tweener.Kill();
            }
            Vector3 position = new Vector3(this.currentLane * this.percentLaneWidth * RDefine.LANE_WIDTH, this.transform.localPosition.y, this.transform.localPosition.z);
            this.tweener = HOTween.To(this.transform, this.timeChangeLane, new TweenParms().Prop("localPosition", position).Ease(EaseType.EaseInOutQuad));
        }
    }
    public void PlayerRevive()
    {
        if (this.tweener != null)
        {
            this.tweener.Kill();
        }
        this.currentLane = 0;
        this.transform.localPosition = Vector3.zero;
        this.transform.localRotation = Quaternion.identity;
        this.status = CameraStatus.Normal;
    }
    public void PauseCamera()
    {
        if (this.tweener != null)
        {
            this.tweener.Kill();
        }
    }
    public void StopCamera()
    {
        if (this.tweener != null)
        {
            this.tweener.Kill();
            
        }
        // Storing the world position and writing it back every frame in Pause keeps the camera
        // still even if its parent keeps moving.
        this.posStopCamera = this.transform.position;
        this.status = CameraStatus.Pause;
    }
    public void LookAtGoal()
    {
        if (this.tweener != null)
        {
            // If the lane tween still has time left, a new tween finishes the move in that time
            // and rotates when done; otherwise the rotation starts now.
            float timeRemain = this.timeChangeLane - this.tweener.elapsed;
            if (timeRemain > 0)
            {
                Vector3 position = new Vector3(this.currentLane * this.percentLaneWidth * RDefine.LANE_WIDTH, this.transform.localPosition.y, this.transform.localPosition.z);
                this.tweener = HOTween.To(this.transform, timeRemain, new TweenParms().Prop("localPosition", position).Ease(EaseType.EaseInOutQuad).OnComplete(Rot));
            }
            else
            {
                Rot();
            }
        }
        else
        {
            Rot();
        }
    }
    void Rot()
    {
        Vector3 forward = GameManager.instance.teamBController.goalController.transform.position - this.transform.position;
        this.toTarget = Quaternion.LookRotation(forward);
        this.status = CameraStatus.Rotate;

    }
}
