/*
 * Inspector settings for one arrow challenge: directions, dispersal flag, arrow lifetime and
 * dispatch delay.
 */
using UnityEngine;

public class GameDataSet : MonoBehaviour {
	public ArrowDirection[] mDirections;
	public bool mRandomArrowDispersal = true;
	public float mArrowLifetime = 2f;
	public float mArrowDispatchDelay = 2f;
}
