/*
 * Repeats one action from Start and on every ready frame: switching Main._GemMusic to
 * MusicaNumero, or calling Executa on Alvo's Saida, with music taking priority if both flags are
 * set. It destroys itself once TmpKillme, starting at 1, runs down.
 */
using UnityEngine;

public class ExecutaAlgo : MonoBehaviour {
	public GameObject Alvo;
	public int MusicaNumero;

	public bool DestroiOBJ;
	public bool TocaMusica;
	public bool ProximaFase;

	private float TmpKillme;


	void Start () {
		TmpKillme = 1;
		if(TocaMusica){
			Main._GemMusic.RunMusic(false);
			Main._GemMusic.MudaMusica(MusicaNumero);
		}else if(ProximaFase){
			Alvo.GetComponent<Saida>().Executa();
		}
	}
	
	void Update () {
		if(Main.Pronto){
			if(TocaMusica){
				Main._GemMusic.RunMusic(false);
				Main._GemMusic.MudaMusica(MusicaNumero);
			}else if(ProximaFase){
				Alvo.GetComponent<Saida>().Executa();
			}
			TmpKillme -= Main._TimeGame[1];
			if(TmpKillme<=0){
				GameObject.Destroy(this.gameObject);
			}
		}
	}
}
