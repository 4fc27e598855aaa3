using UnityEngine;

public class GatMovimento : MonoBehaviour
{
	public bool NovaDirecao;
	public Vector3 Direction;
	// Use this for initialization
	void Start () {
		// The zone stays invisible during play.
		GetComponent<SpriteRenderer> ().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D hit)
	{
		Movimento mover = hit.GetComponentInParent<Movimento> ();
		if (mover != null) {
			bool parar=true;
			if(NovaDirecao)
			{
				mover.New_Direction (Direction);
				parar=false;
			}
			// Without NovaDirecao the mover stops; with it, Parar(false) keeps it moving.
			mover.Parar(parar);
		}
	}
}
