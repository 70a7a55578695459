using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour
{
	
	// Start is called just about to render before the first frame update
	void Start ()
	{
		// To create a sequence and insert tweens as needed:
    Sequence sequence = DOTween.Sequence();
    sequence.Append( target.DOMoveY( 2.0f, 1.0f ) ); // Insert it as the first thing that happens
    sequence.Join( target.DORotate( new Vector3 ( 0.0f, 135.0f, 0.0f ), 1.0f )); // Join it to the last main one (that is, the previous one appended).
    sequence.Append( target.DOScaleY( 0.2f, 1.0f ) ); 
    // Duration() is read now: two appended 1 s steps (the join overlaps) give 2 s, so the X move
    // spans the whole sequence.
    sequence.Insert( 0.0f, target.DOMoveX(4.0f, sequence.Duration()).SetRelative() ); // Insert a tween at a specific time (always automatically adjusted to sequence duration and speed)
    sequence.SetLoops( 4, LoopType.Yoyo );

	}

	public Transform target;
}
