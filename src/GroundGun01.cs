/*
 * Runs a pop-up ground gun as a timed state machine: once _Dependencia reaches state 1 it rises
 * for 1 s, fires for 5 s, lowers for 0.5 s and goes back to waiting, all only while
 * Tools.PositionCamera accepts its position.
 */
using UnityEngine;

public class GroundGun01 : MonoBehaviour 
{
	public Acionador _Dependencia;
	public Arma _Arma;

	public Animation _Animacao;

	int EstadoArma;
	
	float TmpEstados;

	void Start () {
		EstadoArma = 0;
		TmpEstados = 0.5F;

		_Animacao.CrossFade("GroundGun01DOWN");
		// A normalized time of 100 puts the lowering clip far past its end, so the gun starts
		// lowered.
		_Animacao["GroundGun01DOWN"].normalizedTime = 1.0F * 100;

	}

	/// <summary>
	/// Counts TmpEstados down; when it expires, switches to proxest and returns true, and the
	/// caller must reload the timer.
	/// </summary>
	public bool Temporizador(int proxest) 
	{
		TmpEstados -= Main._TimeGame[1];
		
		if (TmpEstados <= 0.0F) 
		{
			EstadoArma = proxest;
			return true;
		}
		return false;
	}

	void Update ()
	{

		if(Main.Pronto){
			if(Tools.PositionCamera(this.transform,false)){

				if(EstadoArma == 0){

					if(_Dependencia.Estado == 1) {
						EstadoArma = 1;
						TmpEstados = 1.0f;

						_Animacao.CrossFade("GroundGun01UP");
						_Animacao["GroundGun01UP"].normalizedTime = 0.0f;

					}


			}
			else if(EstadoArma == 1){

					if(Temporizador(2)==true){
							TmpEstados = 5f;
					}

			}
			else if(EstadoArma == 2){

					if(_Arma.Disparar(true, 0, true, 2))
					{
						_Animacao.CrossFade("GroundGun01Fire");
						_Animacao["GroundGun01Fire"].normalizedTime = 0.0f;
					}

					if(Temporizador(3)==true){
						TmpEstados = 0.5f;
						_Animacao.CrossFade("GroundGun01DOWN");
						_Animacao["GroundGun01DOWN"].normalizedTime = 0.0f;
					}
			
			}
			else if(EstadoArma ==3){

				Temporizador(0);

			}
			}
	    }

    }


}
