using UnityEngine;

public class PlayerBase : CharacterController {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// This enum is nested in PlayerBase, so outside code must refer to it as
    /// PlayerBase.PlayerStatus.
    /// </summary>
    public enum PlayerStatus
    {
        Standing,
        Running,
        MovingLeft,
        MovingRight,
        MovedToTarget,
    };
}
