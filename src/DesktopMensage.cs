/*
 * Drives a desktop message object in one of two modes: it shows information when the player drops
 * onto its trigger, or it runs numeric code entry through an attached Acionador. Both modes pass
 * this component to Main._Monitor, which draws the screen. EstAcionador keeps the last Acionador
 * state seen, so each change is acted on once.
 */
using UnityEngine;

public class DesktopMensage : MonoBehaviour {

	public int Tipo = 0; // 1 for Show, 2 for Numeric Selection
	public string[] Paragrafos;
	public string Codigo;
	/// <summary>
	/// Built up digit by digit: selecting 4 and then 2 gives "42". It is compared as a whole string
	/// against Codigo.
	/// </summary>
	private string EnterCode;

	private Acionador _Aciona;
	private int EstAcionador;


	public void TerminaConsulta(){
		_Aciona.Estado = 0;
		Main._Monitor.Desliga();
		_Aciona.TempoNConsulta();
	}
	
	public void ApagaSenha(){
		EnterCode = string.Empty;
	}

	public void MudaEstado(int std){
		_Aciona.Estado = std;
	}

	void Start () {
		EstAcionador = 0;
		// Zero means the mode was left unset, so the default is showing information.
		if(Tipo == 0){
			Tipo = 1;
		}

		_Aciona = this.GetComponent<Acionador>();
		if(_Aciona != null){
			EstAcionador = _Aciona.Estado;
			if(_Aciona.Numerico){
				Tipo = 2;
			}
		}
	}
	
	void Update () {
		if(Main.Pronto){
			if(Tipo==1){ // Show Info
				if(EstAcionador==1 && !Main._Menu_Game){
					if(Input.GetButtonDown("Salto")){
						Main.Pause = false;
						EstAcionador = 0;
						Main._Monitor.AcionaTela(null);
						Main._Monitor.Desliga();
					}
				}
			}else if(Tipo==2){ // Code Puzzle
				// A changed Acionador state opens the screen once, and storing the new state sends
				// later frames to cursor handling.
				if(_Aciona.Estado!=EstAcionador){
					Main._Monitor.AcionaTela(this.GetComponent<DesktopMensage>());
					EstAcionador = _Aciona.Estado;
				}else{
					Main._Monitor.RecebePosCursos(_Aciona.NumeroSelecionado());
					if(_Aciona.NumeroPressao()){
						Main._Monitor.RecebePosCursos(10);
						if(_Aciona.NumeroSelecionado()>=0){
							EnterCode += ""+_Aciona.NumeroSelecionado();
							Main._Monitor.AdicionaCodigo(EnterCode);
						}else if(_Aciona.NumeroSelecionado()==-1){
							if(EnterCode == Codigo){
								Main._Monitor.AtvAlarme(true);
								Main._GenSom.PlayAudio(2,.75f);
							}else{
								Main._Monitor.AtvAlarme(false);
								Main._GenSom.PlayAudio(1,.75f);
							}
						}else{
							TerminaConsulta();
						}
					}
				}
			}
		}
	}

	void OnTriggerStay2D(Collider2D hit){
		if(Tipo==1){
			if(EstAcionador == 0){
				Play_er _Player = hit.GetComponentInParent<Play_er>();
				if(_Player != null){
					// Only a player with VelY above 0.125 opens the screen, and EstAcionador 1
					// blocks reopening until Salto closes it.
					if(_Player.VelY()>.125f){
						_Player.ZeraEixos();
						Main._Monitor.AcionaTela(this.GetComponent<DesktopMensage>());
						EstAcionador = 1;
					}
				}
			}
		}
	}

}
