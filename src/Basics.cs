/*
 * At start, each cube tweens by (-2, 2, 0) relative to where it is, over 1 s, and yoyos back and
 * forth forever. cubeB uses the generic getter/setter form.
 */
using UnityEngine;
using DG.Tweening;

public class Basics : MonoBehaviour
{

	public Transform cubeA, cubeB;
	
	void Start()
	{
		DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

		cubeA.DOMove(new Vector3(-2, 2, 0), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);
		DOTween.To(() => cubeB.position, x => cubeB.position= x, new Vector3(-2, 2, 0), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);
	}
}
