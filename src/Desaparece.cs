/*
 * Removes any SpriteRenderer on this object when it starts, leaving the object itself in place.
 */
using UnityEngine;

public class Desaparece : MonoBehaviour 
{
	void Start ()
	{
		if(gameObject.GetComponent<SpriteRenderer>())
		{
			Destroy(gameObject.GetComponent<SpriteRenderer>());
		}
	}

	void Update () {
		
	}
}
