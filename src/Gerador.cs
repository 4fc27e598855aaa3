/*
 * Spawns copies of _Obj at its position plus SpawLocal while Tools.PositionCamera passes, in
 * bursts set by Repeticoes. When Loop is set, it waits Pausa between bursts. A nonzero Direcao
 * gives each copy SScale, RRotate and a Movimento component set to move along that direction.
 */
using UnityEngine;

public class Gerador : MonoBehaviour {
	
	public bool Ativado;
	public bool Loop = false;

	public GameObject _Obj;

	public float Frequencia;
	public float Atraso;
	private float Freq;

	public int Repeticoes;
	private int Rep;

	public float Pausa;
	private float Pse;

	public Vector3 Direcao;
	public Vector3 SpawLocal;
	public Vector3 RRotate;
	public Vector3 SScale;

	public bool RandomMove;
	public float VelocityOBJ;

	void Start () {
		if(Pausa <= 0){
			Pausa = 1.5f;
		}
		if(Frequencia <= 0){
			Frequencia = 1.5f;
		}
		Freq = Frequencia;
		if(Repeticoes <= 0){
			Repeticoes = 1;
		}
		Rep = 0;

		if(SScale.x == 0 && SScale.y == 0 && SScale.z == 0){
			SScale.x = 1;
			SScale.y = 1;
			SScale.z = 1;
		}
		if(VelocityOBJ == 0){
			VelocityOBJ = 1;
		}

		SpriteRenderer _Sprt = this.GetComponent<SpriteRenderer>();
		if(_Sprt!=null){
			// The generator's own sprite is made fully transparent.
			_Sprt.color = new Color(0,0,0,0);
		}
	}

	void Update () {
		if(Main.Pronto){
			if(Tools.PositionCamera(this.transform,false)){
				// Atraso is used up first and then Pse; both count down only during a pause, and
				// Pse starts at zero.
				if(Pse>0){
					if(Atraso <= 0){
						Pse -= Main._TimeGame[1];
					}else{
						Atraso -= Main._TimeGame[1];
					}
				}else if(Rep<=Repeticoes){
					Freq -= Main._TimeGame[1]*5;
					if(Freq <= 0){
						Freq = Frequencia;
						Rep++;
						Vector3 VS = this.transform.position + SpawLocal;
						GameObject OBJ = (GameObject)Instantiate(_Obj,VS,Quaternion.identity);
						if(Tools.Tamanho(Direcao)!=0){
							OBJ.transform.localScale = SScale;
							OBJ.transform.eulerAngles = RRotate;
							if(OBJ.GetComponent<Movimento>() == false){
								OBJ.AddComponent<Movimento>();
							}
							OBJ.GetComponent<Movimento>().Ativado = true;
							OBJ.GetComponent<Movimento>().VelMov = VelocityOBJ;
							OBJ.GetComponent<Movimento>().Move = Direcao;
							OBJ.GetComponent<Movimento>().DirAleatorio = RandomMove;
						}
						if(Rep > Repeticoes && Loop){
							Pse = Pausa;
							Rep = 0;
						}
					}
				}
			}
		}
	}
}
