/*
 * Moves the object it sits on sideways by a fixed step, 10 units unless set, for each scroll call;
 * y and z stay as they are.
 */
using UnityEngine;

public class CameraBehaviour : MonoBehaviour
{
	public float _scrollStep = 10;
	
	public void OnScrollRight()
	{
		Vector3 pos = transform.position;
		pos.x += _scrollStep;
		transform.position = pos;
	}
	
	public void OnScrollLeft()
	{
		Vector3 pos = transform.position;
		pos.x -= _scrollStep;
		transform.position = pos;
	}
}
