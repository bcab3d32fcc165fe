/*
 * Exposes a serialized list of colliders for other components; it has no behaviour of its own.
 */
using System.Collections.Generic;
using UnityEngine;
using GFramework;

public class DetectBallController : MonoBehaviour
{
	public List<Collider> colliders;
}
