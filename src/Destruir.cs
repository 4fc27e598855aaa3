/*
 * Destroys its GameObject once TempoDestroi runs down, counting only while Ativado and Main.Pronto
 * are set; InitiateBoom arms it and selects the Main._TimeGame[0] step instead of [1].
 */
using UnityEngine;

public class Destruir : MonoBehaviour {

	public float TempoDestroi = 0;
	public bool Ativado;
	public bool SoundTime;
	void Start () {
		if(TempoDestroi <= 0){
			TempoDestroi = 1;
		}
	}

	public void InitiateBoom(float tmp){
		this.TempoDestroi = tmp;
		Ativado = true;
		SoundTime = true;
	}
	
	void Update () {
		if(Main.Pronto){
			if(Ativado){
				if(SoundTime){
					TempoDestroi -= Main._TimeGame[0];
				}else{
					TempoDestroi -= Main._TimeGame[1];
				}

				if(TempoDestroi<=0){
					GameObject.Destroy(this.gameObject);
				}
			}
		}
	}
}
