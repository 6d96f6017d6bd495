/*
 * Builds a DOTween sequence: rise to y 2 while rotating, then scale Y to 0.2. A relative +4 x move
 * inserted at 0 spans the whole 2 s, and the sequence yoyos 4 times.
 */
using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour
{
	public Transform target;

	void Start()
	{
		Sequence mySequence = DOTween.Sequence();
		mySequence.Append (target.DOMoveY (2, 1));
		mySequence.Join (target.DORotate (new Vector3 (0, 135, 0), 1));
		mySequence.Append (target.DOScaleY (.2f, 1));
		mySequence.Insert (0, target.DOMoveX (4, mySequence.Duration ()).SetRelative ());
		mySequence.SetLoops (4, LoopType.Yoyo);
	}
}
