using UnityEngine;

/// <summary>
/// Player-activated switch with three modes: proximity (held on for TempoAtv after entry), optical
/// (held while the player stays inside) and numeric keypad; otherwise a plain press switch.
/// </summary>
public class Acionador : MonoBehaviour {
	
	public Sprite[] _Sprite; //Array de sprites para os estados.
	public int Qtd_Estados; //Opcional, caso somado com o valor default do array o resultado seja mais que 2, então a animação passará por esses estados adicionais.
	public int Estado; //O estado atual da animação.
	public Animation _Aciona; //A animação que é disparada ao entrar no gatilho.
	public bool Proximidade; //Ao entrar no gatilho ativa a animação com tor da duração.
	public bool Numerico; //Menu de seleção numérica.
	public bool Otico; //Fotocelula de passagem.
	public float TempoAtv; //Caso seja de proximidade o valor determinado segura o estado btm até terminar.
	private float PrxTempo; //A contagem para segurar o estado btm.
	private SpriteRenderer _Spt; //A referencia do sprite renderer, pra troca de frames.
	private bool Pressao; //Flag para sinalizar pressionado.
	private bool retorno; //Flag para prepara proximiadade para voltar.
	private int SelNum; //O valor final da seleção numérica.
	private ObjetoGAT _ObjGT; //Gatilho para os scripts de itens.
	private float TmpEntra; //Tempo de entrada.
	
	
	/// <summary>
	/// Blocks the keypad from reopening for 1.25 seconds of game time, so the same entry does not
	/// immediately select again.
	/// </summary>
	public void TempoNConsulta(){
		TmpEntra = 1.25f;
	}
	
	public int NumeroSelecionado() {
		return SelNum;
	}

	/// <summary>
	/// Reads and clears the press flag in one call, so each confirmation is reported only once.
	/// </summary>
	public bool NumeroPressao() {
		bool pressionado;
		pressionado = Pressao;
		Pressao = false;
		return pressionado;
	}
	
	private void Start () {
		TmpEntra = 0;
		SelNum = 0;
		_Spt = GetComponent<SpriteRenderer>();
		_ObjGT = GetComponent<ObjetoGAT>();
		// Zero in the inspector means two states, so Estado toggles between 0 and 1.
		if(Qtd_Estados == 0) Qtd_Estados = 2;
		if(TempoAtv == 0) TempoAtv = 5.5f;
		Pressao = false;
		_Aciona = GetComponent<Animation>();
		// Pushes the off animation far past its end so a proximity switch starts in its resting
		// pose.
		if(_Aciona != null && Proximidade) _Aciona["AcionaOFF"].normalizedTime = 100;
		retorno = false;
	}
	
	private void Update () {
		if(Main.Pronto && !Main._Menu_Game) {
			if(Tools.PositionCamera(transform,false)) {
				if(TmpEntra>0) TmpEntra -= Main._TimeGame[0];
				if(Proximidade && PrxTempo>0) {
					print(PrxTempo);
					// While the player is inside, Pressao is cleared each frame and the countdown
					// waits; the timer only runs down after they leave.
					if(!Pressao) {
						PrxTempo -= Main._TimeGame[1];
						if(PrxTempo <= 0) Estado = 0;
						// The return animation starts once a fifth of TempoAtv has elapsed since
						// exit, e.g. at 4.4 of 5.5 seconds.
						if(retorno && PrxTempo<=(TempoAtv-(TempoAtv/5))) {
							_Aciona.CrossFade("AcionaON");
							_Aciona["AcionaON"].normalizedTime = 0;
							retorno = false;
						}
					} else Pressao = false;
				} else {
					if(Numerico) {
						// State 2 means the keypad is open and waiting for input; a confirmed
						// press stops further edits.
						if(Estado == 2 && !Pressao) { 
							// Up and down move by 3, as on a three-column grid.
							if(Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W)) { SelNum +=3; Main._GenSom.PlayAudio(3,.4f); }
							else if(Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S)) { SelNum-=3; Main._GenSom.PlayAudio(3,.4f); }
							else if(Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D)) { SelNum++; Main._GenSom.PlayAudio(3,.4f); }
							else if(Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A)) { SelNum--; Main._GenSom.PlayAudio(3,.4f); }
							else if(Input.GetButtonDown("Salto") || Input.GetButtonDown("Fogo1")) { Pressao = true; Main._GenSom.PlayAudio(4,.4f); }
							// Wraps the selection inside -2..9, twelve values; e.g. 10 becomes -2
							// and -3 becomes 9.
							if(SelNum>9) SelNum -=12;
							else if(SelNum<-2) SelNum += 12;
						}
					} else if(Otico && !Pressao) {
						PrxTempo -= Main._TimeGame[1];
						if(PrxTempo <= 0) Estado = 0;
					}
				}
			}
		}
	}

	public void Acionando(Play_er pl, bool direto) {
		// Triggers on upward player velocity or a direct call; without the parentheses, && binds
		// before ||, so direct always wins.
		if(!Pressao && pl.VelY()>=.1f || direto) {
			Estado++;
			// Cycles through Qtd_Estados sprites, so _Sprite needs at least that many entries.
			if(Estado >= Qtd_Estados) Estado = 0;
			_Spt.sprite = _Sprite[Estado];
			if(!direto) _ObjGT.DisparaGatilho();
			Pressao = true;
		} else if(pl.VelY()==0) Pressao = false;
	}
	
	
	private void OnTriggerExit2D(Collider2D other) {
		if(Main.Pronto) {
			Play_er _Col = other.GetComponent<Play_er>();
			if(_Col != null) {
				if(Proximidade) {
					if(_Aciona != null) retorno = true;
				} else if(Otico) Pressao = false;
			}
		}
	}
	
	private void OnTriggerEnter2D(Collider2D other) {
		if(Main.Pronto) {
			Play_er _Col = other.GetComponent<Play_er>();
			if(_Col != null) {
				if(Proximidade) {
					Pressao = true;
					Estado = 1;
					PrxTempo = TempoAtv;
					if(_Aciona != null) {
						_Aciona.CrossFade("AcionaOFF");
						_Aciona["AcionaOFF"].normalizedTime = 0;
					}
				} else if(!Numerico && Otico) {
					Pressao = true;
					Estado = 1;
					PrxTempo = TempoAtv;
				}
			}
		}
	}
	
	private void OnTriggerStay2D(Collider2D other) {
		if(Main.Pronto) {
			Play_er _Col = other.GetComponent<Play_er>();
			if(_Col != null) {
				if(Proximidade) {
					Pressao = true;
				} else if(Numerico) {
					if(Estado == 0) {
						// Opens the keypad only on an upward move after the TempoNConsulta lockout
						// has ended.
						if(_Col.VelY() > 0 && TmpEntra<=0) { 
							Estado = 2;
							Main._Player.ZeraEixos();
						}
					}
				} else Acionando(_Col,false);
			}
		}
	}
}
