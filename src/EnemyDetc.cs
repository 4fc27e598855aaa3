/*
 * Reports whether a Play_er collider overlaps this trigger: Contato is set while one stays inside
 * and cleared when one leaves, and Devolve_Infor returns it and sets visto.
 */
using UnityEngine;

public class EnemyDetc : MonoBehaviour {

	public bool Contato;
	bool visto;

	void Start ()
	{
		Contato = false;
		visto = false;
	}

	public bool Devolve_Infor()
	{
		visto = true;
		return Contato;
	}

	void Update ()
	{
	}

	void OnTriggerStay2D (Collider2D other) 
	{
		Play_er _p = other.GetComponent<Play_er>();
		
		if(_p != null){
			Contato = true;
		}	
	}

	void OnTriggerExit2D (Collider2D other)
	{
		Play_er _p = other.GetComponent<Play_er>();
		if(_p != null){
			Contato = false;
		}	
	}

}
