using UnityEngine;
using DG.Tweening;

/// <summary>
/// Both cubes move by an offset of (-2, 2, 0) from where they start, not to that point, and yoyo
/// back and forth forever.
/// </summary>
public class Basics : MonoBehaviour
{
	// Start is called just about to render before the first frame update
	void Start ()
	{
		// To change global settings by code:
     DOTween.Init( false, true, LogBehaviour.ErrorsOnly );
    // To set settings for a single tween:
    var myTweener = cubeA.DOMove( new Vector3 ( -2.0f, 2.0f, 0.0f ), 1.0f ).SetRelative().SetLoops( -1, LoopType.Yoyo ); 
    // Generic way to tween a value,
    // here a Transform's position
    DOTween.To( () => cubeB.position, x => cubeB.position = x, new Vector3 ( -2.0f, 2.0f, 0.0f ), 1.0f ).SetRelative().SetLoops( -1, LoopType.Yoyo );
	}

	public Transform cubeA;
	public Transform cubeB;
}
