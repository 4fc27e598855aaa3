/*
 * Sets up a one-shot enemy spawner. Its own sprite and its spawn-point sprites are hidden at
 * start. The first Play_er to enter creates each _Objeto at its matching spawn point, marks each
 * new Personagem with AlertaHit, and then destroys the spawner.
 */
using UnityEngine;

public class SpawnEnemy : MonoBehaviour 
{
	public Transform[] _PosSpawn;
	public GameObject[] _Objeto;

	void Start () 
	{
		//para apagar na tela no modo debug, usado para montar o cenario
		GetComponent<SpriteRenderer> ().enabled = false;
		// Every spawn point needs a SpriteRenderer.
		for (int i = 0; i < _PosSpawn.Length; i++) {
			_PosSpawn [i].GetComponent<SpriteRenderer> ().enabled = false;
		}
	}

	void Update () 
	{
		
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		Play_er pl;
		pl = other.GetComponentInParent<Play_er>();
		if(pl != null)
		{
			for(int i = 0; i<_Objeto.Length; i++){
				// _PosSpawn needs at least as many entries as _Objeto, because they are paired by
				// index.
				GameObject novoInimigo = (GameObject)Instantiate(_Objeto[i], _PosSpawn[i].position, Quaternion.identity);
				Personagem per = novoInimigo.GetComponent<Personagem> ();
				if (per != null) {
					per.AlertaHit = true;
				}
				if (novoInimigo.GetComponent<ObjetoGAT> ()) {
					// Removing ObjetoGAT keeps the spawned copies from recording their deaths in
					// Main._ListGat.
					Destroy (novoInimigo.GetComponent<ObjetoGAT> ());
				}
			}
			Destroy (gameObject);
		}
	}
}
