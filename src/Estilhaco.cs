/*
 * Moves a fragment along the direction given to IniciaEstilhaco, slowing it as TmpDirecao falls
 * from 1 to 0 while adding a growing downward drift. It then either spins the fragment or drops
 * smoke copies at fixed intervals.
 */
using UnityEngine;

public class Estilhaco : MonoBehaviour {

	private Vector3 Direcao;
	private float TmpDirecao;
	public float TmpLiberdaFum = 0;
	private float TmpLF;
	public GameObject Fumaca;

	public float TmpRetardo;
	public float TmpVelocidade;

	public bool Mostra;
	public bool Espalhado;

	public bool Giro;

	public void IniciaEstilhaco(Vector3 dir,bool sw){
		this.Direcao = dir;
		this.Mostra = sw;
	}

	void Start () {
		if(TmpLiberdaFum == 0){
			TmpLiberdaFum = .18f;
		}
		TmpLF = TmpLiberdaFum;
		TmpDirecao = 1;
		if(TmpRetardo <= 0){
			TmpRetardo = 75;
		}
		if(TmpVelocidade <= 0){
			TmpVelocidade = 3.75f;
		}
	}
	
	void Update () {
		if(Main.Pronto){
			if(TmpDirecao>0){
				// With TmpVelocidade at 3.75, TmpDirecao reaches 0 after 3.75 time units, and from
				// then on only the fall term of -0.01 per frame moves the fragment.
				TmpDirecao -= Main._TimeGame[1]/TmpVelocidade;
				if(TmpDirecao<=0){
					TmpDirecao = 0;
				}
			}

			Vector3 dir1 = Direcao/TmpRetardo*TmpDirecao;
			dir1 += new Vector3(0,(1-TmpDirecao)/-100,0);
			this.transform.position += dir1;

			if(Giro){
				this.transform.Rotate(0,0,750*Main._TimeGame[1]);
			}else if(Espalhado){
				TmpLF -= Main._TimeGame[1];
				if(TmpLF<=0){
					GameObject _FumaX = (GameObject)Instantiate(Fumaca,this.transform.position,Quaternion.identity);
					_FumaX.transform.Rotate(90,-180,0);
					_FumaX.transform.localScale = new Vector3(.1f,.1f,.1f);
					TmpLF = TmpLiberdaFum;
				}
			}
		}
	}
}
