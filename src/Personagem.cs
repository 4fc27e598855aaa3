/*
 * Drives one character, player or enemy, frame by frame: commands from other scripts add to the
 * Resultante velocity through ReceberComando, and Update clamps, applies and damps it, then runs
 * hit-blink timers, ground smoke, camera activation and post-death physics removal. AbsorveHit is
 * the damage entry point: it starts the stun and immunity timers, updates Main's statistics and
 * HUD, and calls DeathState when Energia reaches zero. Enemy logic can call EvitaMargens and the
 * Direcao_Inimigo methods to turn at walls or edges and to face Main._Player. Update does nothing
 * until Main.Pronto is set and while Main.Pause is set.
 */
using UnityEngine;

public class Personagem : MonoBehaviour
{
	/// <summary>
	/// Extra range added to the activation and zoom distances in PositionCamera.
	/// </summary>
	private float Distancia_Adtiva;

	public bool Mostra;
	
	public bool Invulneravel;
	/// <summary>
	/// Replaces the previous extra distance instead of adding to it.
	/// </summary>
	public void SomaDistancia(float sm) {
		Distancia_Adtiva = sm;
	}

	//resultante
	public Vector2 Resultante;
	/// <summary>
	/// Each axis of Resultante is clamped to plus or minus this limit at the start of every
	/// Movimentos call.
	/// </summary>
	public Vector2 LM; 	//limit
	//----

	//anima
	public ListaSprite _ListaSprite;
	public Anima _Anima;
	//----
	
	//caracteristicas
	public int Energia;
	public Detector _Detector;
	/// <summary>
	/// Stun length copied into EmChoque on each accepted hit; Start uses 2.5 when left at zero.
	/// </summary>
	public float TmpChoque;
	/// <summary>
	/// Immunity length copied into Anulado on each accepted hit; Start uses 3.5 when left at zero.
	/// </summary>
	public float TmpNulo;
	public bool AlertaHit;
	public Material _Mat;
	public bool MeshMaterial;
	public GameObject _Mesh; 
	private MeshRenderer[] _MR;
	public bool MeshVisible;
	public float Velocidade;
	public bool Esquiva;
	//-------
	
	//movimentos integrados 
	public InimigoVisao[] _Margens;//0 para margem chao e 1 paredes	
	public int ladoAnt;
	/// <summary>
	/// Makes the first qualifying floor-edge check after Start or after a turn only clear this
	/// flag, so the turn comes on the next qualifying check.
	/// </summary>
	private bool IgnoraMargemChao;
	/// <summary>
	/// Cooldown shared by wall and floor turns in EvitaMargens.
	/// </summary>
	private float IgnoraParede;
	//--------movimento
	private Vector2 Add;
	//Chorque
	private float EmChoque;
	/// <summary>
	/// While positive, AbsorveHit ignores new damage and ChoqueAnim blinks the character.
	/// </summary>
	private float Anulado;
	/// <summary>
	/// Time left until the next blink colour swap.
	/// </summary>
	private float ChoqueTurn;
	//--------
	
	//-----fumaca-adtivo
	private float TmpFumaChao;
	
	/// <summary>
	/// Collected in Start from child sprites whose tag is not "Ignorar"; used only when MeshVisible
	/// is false.
	/// </summary>
	private SpriteRenderer[] _SptRender;
	/// <summary>
	/// Time spent facing away from the player, used by Direcao_Inimigo to delay a turn.
	/// </summary>
	private float Troca_Lado;
	//----------
	
	public GameObject _DeathEffect;
	private bool LiberaEfeitoNeutro;
	/// <summary>
	/// Seconds on firm ground after death before colliders and the Rigidbody2D are destroyed.
	/// </summary>
	private float TmpFimFisica;
	private Rigidbody2D RBody;
	
	/// <summary>
	/// When set, Movimentos leaves the facing alone so other code controls it.
	/// </summary>
	public bool DirecaoGuiada;
	public SoundVol _GenSom;
	/// <summary>
	/// Throttles the hit sound to at most once every 0.25 s.
	/// </summary>
	private float TmpSom;
	
	public Arma _Arma, _ArmaSec;
	public bool Ativo;
	public bool Boss;
	private int HP_Boss;
	
	//start----------------------------------------------------------
	void Start () {
		// HP_Boss keeps the starting Energia of a boss.
		if (Boss) {
			HP_Boss=Energia;
		}

		RBody = GetComponent<Rigidbody2D>();
		// A mesh character tints its MeshRenderers; otherwise sprite renderers are gathered,
		// growing the array by one per match.
		if (MeshVisible) {
			_MR=_Mesh.GetComponentsInChildren<MeshRenderer>();
		}else {
			_SptRender= new SpriteRenderer[0];
			SpriteRenderer[] temp=GetComponentsInChildren<SpriteRenderer>();
			
			for (int i=0;i<temp.Length;i++) {
				if (temp[i].tag!="Ignorar") {
					System.Array.Resize(ref _SptRender,_SptRender.Length+1);
					_SptRender[_SptRender.Length-1]=temp[i];	
				}		
			}	
		}

		//--
		if (Velocidade==0) {
			// Zero in the inspector means unset, so defaults are filled in here and below.
			Velocidade=1.5f;
		}
		IgnoraParede=0f;
		TmpSom=0f;
		
		if (TmpChoque==0) {
			TmpChoque=2.5f;
		}
		
		if (TmpNulo==0) {
			TmpNulo=3.5f;
		}
		
		if (LM.x==0) {
			LM.x=1f;
		}
		
		if (LM.y==0) {
			LM.y=1f;
		}

		_ListaSprite=GetComponent<ListaSprite>();
		_Anima=GetComponentInChildren<Anima>();
		_Detector=GetComponentInChildren<Detector>();
		_GenSom=GetComponent<SoundVol>();
		//Variaveis => zeros 
		Add= new Vector2(0,0);
		AlertaHit=false;
		TmpFumaChao=0;
		// Starts true so the first floor-edge detection does not turn the character.
		IgnoraMargemChao=true;
		// The starting side is the sign of scale.x, and later flips assume it is nonzero.
		ladoAnt=(int) Mathf.Sign(transform.localScale.x);
		Troca_Lado=0f;
		LiberaEfeitoNeutro=false;
		TmpFimFisica=1.5f;
	}
	//end start ------------------------------------------------------

	//----------------------------------------------------------------
	public float RetornaTMPChoque() {
		// Remaining stun time set on each accepted hit and counted down in ChoqueAnim.
		return EmChoque;
	}

	public void AbsorveHit (int forca, float side) {
		// The sound plays on every hit, even one ignored below, limited only by the 0.25 s
		// throttle.
		if (TmpSom<=0 && _GenSom!=null) {
			_GenSom.PlayAudio(0,0f);
			TmpSom=0.25f;	
		}//-------dano

		// Damage is accepted only outside the immunity window, while alive and when not
		// Invulneravel.
		if (Anulado<=0 && Energia>0 && !Invulneravel) {
			AlertaHit=true;
			//=== bypass
			if (side!=0)
			{
				// side is turned into -1 or 1 with the opposite sign, then negated again in the
				// call below, so the push has the original sign: side = -3 becomes 1, giving an
				// Add.x change of -0.025; side = 0 gives no push.
				if (side<0)
				{
					side/=side;
				}else {
					side/=(side*-1)	;	
				}
			}
			//---------
			ReceberComando((side*-1)*0.025f, "Impacto");	//back e move
			// Each accepted hit restarts both timers from their full lengths rather than adding to
			// them.
			EmChoque=TmpChoque;	//dano real
			Anulado=TmpNulo;
			ChoqueTurn=0.125f;
			Energia-=forca; 
			
			// A Play_er component marks the player, whose hits count as damage taken; any other
			// target counts as a shot that hit.
			if (GetComponent<Play_er>()) {
				Main._ListGat._Average.Hits_Danagers++;
				Main._HUD.Hit_Me();
			}else {
				Main._ListGat._Average.ShootsHits++;	
			}

			
			// Mesh characters are not tinted red here; their blink starts in ChoqueAnim.
			if (MeshVisible) {
			} else {
				for (int i=0;i<_SptRender.Length;i++) {
					_SptRender[i].color=new Color(1,0,0,1);
				}	
			}
			//-----
			if (Energia<=0) {
				DeathState();	
				if (_GenSom!=null) {
					_GenSom.PlayAudio(1,0f);
				}
				if (gameObject.GetComponent<Play_er>()) {
					Main._ListGat._Average.Defeats++;
					Main._ListGat._Average.Save_Average();
					Main._HUD.OverGame();
				}else {
					Main._ListGat._Average.EnemyKills++;
				}
			}
			//--------	
		}//----dano	
	}
	
	/// <summary>
	/// Adds the command to Resultante, or to Add for impacts, scaled by Velocidade; only a
	/// successful jump returns a nonzero value.
	/// </summary>
	public float ReceberComando(float valor, string tipo) {
		float PuloCal=0f;
		
		switch (tipo)
		{
		case "DeslizarX":
			Resultante.x+=(valor*Velocidade);
			break;
		case "DeslizarY":
			Resultante.y+=(valor*Velocidade);
			break;
		case "Correr":
			
			
			// In the air, running adds speed only while rising, at 2.1 times the ground rate.
			if (_Detector.ChaoFirme) {
				Resultante.x+=(valor*Velocidade);	
			}else{
				if (Resultante.y>0) {
					Resultante.x+=(valor*(Velocidade*2.1f));
				}
			}
			
			if (Mostra) {
				print (Resultante.x);	
			}
			
			break;
		case "Re":
			if (_Detector.ChaoFirme) {
				Resultante.x-=(valor*Velocidade);	
			}else{
				if (Resultante.y>0) {
					Resultante.x-=(valor*(Velocidade*2));
				}
			}
			break;
		case "Impacto":
			
			// Impacts go into Add, which skips the Velocidade scaling and the LM clamp and decays
			// more slowly.
			Add.x+=valor;
			break;
		case "Salto":
			if (_Detector.ChaoFirme) {	//que quer pular precisa tocar o chao mano
				_GenSom.PlayAudio(5,0f);
				PuloCal=valor*Velocidade;
				Resultante.y+=(PuloCal);
				
				// The returned jump value is a fifth of the applied one, e.g. valor 2 with
				// Velocidade 1.5 adds 3 to Resultante.y and returns 0.6.
				PuloCal=PuloCal/5;
				GameObject FumacaP=(GameObject) Instantiate(Resources.Load("FumacaPulo")
				                                            , transform.position
				                                            , Quaternion.identity);
				FumacaP.transform.Translate(0f,-0.2f, 0f);
		}
			break;
		case "Vertical":
			if (_Detector.ChaoFirme) {
				if (Resultante.y<-0.125f) {
					
				}//==
			}
			break;
		}
		
		return PuloCal;
	}
	
	//---------------------------------------
	private void Movimentos() {
		
		// Clamping before the position update keeps commanded speed within LM, but Add is added
		// unclamped.
		if (Resultante.x>LM.x) {
			Resultante.x=LM.x;
		}else if (Resultante.x<(-1*LM.x)) {
			Resultante.x=(-1*LM.x);	
		}
		
		if (Resultante.y>LM.y) {
			Resultante.y=LM.y;
		}else if (Resultante.y<(-1*LM.y)) {
			Resultante.y=(-1*LM.y);	
		}
		//--
		Vector3 PosiAux 
			=	transform.position;		
		// Position uses the values from before this frame's damping.
		PosiAux+=new Vector3(
		                     ((Resultante.x+Add.x)*Main._TimeGame[1]),
		                     ((Resultante.y+Add.y)*Main._TimeGame[1]),
		                     0f)	;
		
		// Each frame removes a share of x equal to Main._TimeGame[1] times 7, e.g. 1 with a step
		// of 0.02 becomes 0.86, and values within 0.01 of zero snap to zero.
		if (Tools.Natural(Resultante.x)>0) {	//Freiar-------------------x
			float TRA=(Resultante.x)*(Main._TimeGame[1]*7);
			Resultante.x-=TRA;
			if (Resultante.x>=-0.01 && Resultante.x<=0.01) {
				Resultante.x=0;
			}
		}//end farenagem x-------------------
		

		if (Tools.Natural(Resultante.y)>0) {	//Freiar-------------------y
			float TRA=(Resultante.y)*(Main._TimeGame[1]*2.75f);
			Resultante.y-=TRA;
			// Vertical damping is milder at 2.75, and the snap range runs from -0.1 to 0.01.
			if (Resultante.y>=-0.1f && Resultante.y<=0.01) {
				Resultante.y=0;
			}
		}//end farenagem x-------------------
		//---conflitinho--------------------------
		if (Tools.Natural(Add.x)>0) {	//Freiar-------------------x
			float TRA=(Add.x)*(Main._TimeGame[1]*4);
			Add.x-=TRA;
			if (Add.x>=-0.01 && Add.x<=0.01) {
				Add.x=0;
			}
		}//end farenagem x-------------------
		
		if (Tools.Natural(Add.y)>0) {	//Freiar-------------------x
			float TRA=(Add.y)*(Main._TimeGame[1]*4);
			Add.y-=TRA;
			if (Add.y>=-0.1f && Add.y<=0.01) {
				Add.y=0;
			}
		}//end farenagem x-------------------
		//---

		Vector3 PosI=transform.localScale;
		// Facing follows the sign of Resultante.x; zero velocity keeps the current facing.
		if (!DirecaoGuiada) {
						
			if (Resultante.x>0 && PosI.x<0) {
				PosI.x*=-1f;
				}else if (Resultante.x<0 && PosI.x>0) {
					PosI.x*=-1f;
			}
		}
		
		transform.position=PosiAux;
		transform.localScale=PosI;
	}
	//---------------------------------------'
	public void Muda_Direcao () {
		// Flips the sprite and keeps ladoAnt in step with it.
		Vector3 Inverte=transform.localScale;
		Inverte.x*=-1;
		transform.localScale=Inverte;
		ladoAnt*=-1;
	}
	/// <summary>
	/// Faces toward ref_x using ladoAnt, not the scale, to decide whether to flip.
	/// </summary>
	public void Muda_Direcao (float ref_x) {
		ref_x-=transform.position.x;
		
		// A target at the same x counts as to the right, e.g. position 2 and ref_x 5 give 3, which
		// flips only when ladoAnt is negative.
		if ( (ref_x>=0 && ladoAnt<0) || (ref_x<0 && ladoAnt>=0) ) {
			Vector3 Inverte=transform.localScale;
			Inverte.x*=-1;
			transform.localScale=Inverte;
			ladoAnt*=-1;
		}	
	}
	//---------------------------------------
	private void Animacao() {
	}
	
	private void ChoqueAnim() {
		// EmChoque counts down here even after immunity has ended.
		if (EmChoque>0) {
			EmChoque-=Main._TimeGame[1];
		}
		if (Anulado>0) {
			
			Anulado-=Main._TimeGame[1];
			ChoqueTurn-=Main._TimeGame[1];
			// Every 0.125 s the tint swaps between red and white, and it stops once Energia
			// reaches zero so the death grey is kept.
			if (ChoqueTurn<=0 && Energia>0) {

				if (MeshMaterial) {
					// Red is the only colour used here with a zero blue channel, so blue tells
					// which tint is showing.
					if (_Mat.color.b==0) {
						_Mat.color=new Color(1,1,1,1);
					}else {
						_Mat.color=new Color(1,0,0,1);	
					}
				}else if (MeshVisible) {
					if (_MR[0].material.color.b==0) {
						for (int i=0;i<_MR.Length;i++) {
							_MR[i].material.color=new Color(1,1,1,1);
						}
					}else {
						
						for (int i=0;i<_MR.Length;i++) {
							_MR[i].material.color=new Color(1,0,0,1);
						}
						
					}
				}else {
					Color C=new Color(1,0,0,1);
					// Reads the first renderer, so this branch needs at least one collected
					// sprite.
					if (_SptRender[0].color.b==0) {
						C=new Color(1,1,1,1);
					}
					
					for (int i=0;i<_SptRender.Length;i++) {
						_SptRender[i].color=C;
					}
				}

			
				ChoqueTurn=0.125f;
			}
		}else if(Energia>0) { 
			// Outside the immunity window the normal tint is restored every frame, grey while
			// Esquiva is set.
			Color C=new Color(1,1,1,1);
			if (Esquiva) {
				C=new Color(.5f,.5f,.5f,1);	
			}
			
			if (MeshMaterial) {
				_Mat.color=C;
			}else if (MeshVisible) {
				for (int i=0;i<_MR.Length;i++) {
					_MR[i].material.color=C;
				}
			}else {
				for (int i=0;i<_SptRender.Length;i++) {
					_SptRender[i].color=C;
				}
			}
		}
	}
	
	public void CorAltera(float Alf) {
		// Hides the character by deactivating the _Mesh object.
		_Mesh.gameObject.SetActive(false);
	}
	
	public void DeathState() {
		// Tints the active renderers a dark grey, which ChoqueAnim no longer overrides once
		// Energia is zero.
		if (MeshMaterial) {
			_Mat.color=new Color(.25f,.25f,.25f,1);
		}else if (MeshVisible) {
			for (int i=0;i<_MR.Length;i++) {
				_MR[i].material.color=new Color(.25f,.25f,.25f,1);
			}
		}else {
			Color C = new Color(.25f,.25f,.25f,1);
			
			for (int i=0;i<_SptRender.Length;i++) {
				_SptRender[i].color=C;
			}
		}
	}
	
	private void Adtivos() {
		// Smoke starts on the first frame of ground movement because TmpFumaChao begins at zero,
		// then repeats every 0.15 s.
		if (Resultante.x!=0 && _Detector.ChaoFirme) {
			TmpFumaChao-=Main._TimeGame[1];
			if (TmpFumaChao<=0) {
				GameObject FumacaP=(GameObject) Instantiate(Resources.Load("FumacaChao")
				                                            , transform.position
				                                            , Quaternion.identity);
				Vector3 Posi=new Vector3(0,-0.2f, 0);
				// The puff is placed 0.1 behind the facing direction and mirrored when facing
				// left.
				if (transform.localScale.x<0) {
					Posi.x+=0.1f;
					FumacaP.transform.localScale=new Vector3(-1,1,1);	
				}else {
					Posi.x-=0.1f;
				}
				FumacaP.transform.position+=Posi;
				TmpFumaChao=0.15f;
				
			}
		}
	}
	
	/// <summary>
	/// Turns the character at walls or floor edges, using counters kept by the InimigoVisao
	/// sensors.
	/// </summary>
	public void EvitaMargens() {
		//close
		if (IgnoraParede<=0) {
			//por parede
			if (_Margens[1].Fora>0) {
				// Each turn at a wall uses up one count from the wall sensor.
				Muda_Direcao();
				_Margens[1].Fora--;
				IgnoraParede=0.25f;
			}
			//por chao
			if (_Detector.ChaoFirme && _Margens[0].Fora<=0) {
				// A floor edge turns the character only on the second qualifying check after the
				// flag was last set.
				if (!IgnoraMargemChao) {
					Muda_Direcao();
					IgnoraParede=0.25f;
					IgnoraMargemChao=true;
				}else {
					IgnoraMargemChao=false;
				}
			}
		}else {
			// During the cooldown neither check runs.
			IgnoraParede-=Main._TimeGame[1];
		}
	}
	
	/// <summary>
	/// Turns toward the player only after facing away for more than 1.25 s in total, e.g. 63 frames
	/// with a step of 0.02; returns true when facing the player or turning on this call.
	/// </summary>
	public bool Direcao_Inimigo() {
		bool Direcionado=false;
		
		if (Main._Player.transform.position.x>transform.position.x) {
			if (transform.localScale.x<0) {
				Troca_Lado+=Main._TimeGame[1];
			}else {
				Direcionado=true;
			}
		}else if (Main._Player.transform.position.x<transform.position.x) {
			if (transform.localScale.x>0) {
				Troca_Lado+=Main._TimeGame[1];
			}else {
				Direcionado=true;
			}
		}else {
			Direcionado=true;	
		}
		
		// Troca_Lado is reset only by a turn, so time facing away adds up across separate periods.
		if (Troca_Lado>1.25f) {
			Muda_Direcao();
			Troca_Lado=0f;
			Direcionado=true;
		}
		
		return Direcionado;	
	}
	
	/// <summary>
	/// Turns at once; returns false on the call that turns and true when already facing the player.
	/// </summary>
	public bool Direcao_Inimigo_Imediata() {
		bool Direcionado=false;
		
		if (Main._Player.transform.position.x>transform.position.x) {
			if (transform.localScale.x<0) {
				Muda_Direcao();
				Troca_Lado=0f;
			}else {
				Direcionado=true;
			}
		}else if (Main._Player.transform.position.x<transform.position.x) {
			if (transform.localScale.x>0) {
				Muda_Direcao();
				Troca_Lado=0f;
			}else {
				Direcionado=true;
			}
		}else {
			Direcionado=true;	
		}
		
		return Direcionado;	
	}
	
	public void Neutralizacao () {
		// Runs once: LiberaEfeitoNeutro blocks later calls, including after Neutralizacao2.
		if (_DeathEffect!=null && !LiberaEfeitoNeutro) {
			GameObject Efeito=(GameObject) Instantiate(_DeathEffect
			                                           	, transform.position
			                                          	 , Quaternion.identity);
			Efeito.transform.Translate(0f,0f,-6f);
			Efeito.transform.Rotate(90,180,0);
			LiberaEfeitoNeutro=true;
			// Spawns four shards, each aimed by rotating the previous direction with
			// Tools.Euler_Rotation by -55, and only the first is started with CronTust true.
			GameObject[] Custons=new GameObject[4];
			Vector3 Investe=new Vector3(-0.9f,0.3f,0);
			for (int ic=0;ic<4;ic++) {
				Custons[ic]=(GameObject) Instantiate(Resources.Load("Estilhaco")
				                                     	, transform.position
				                                     	, Quaternion.identity);
				bool CronTust=false;
				
				if (ic==0) {
					CronTust=true;
				}
				
				Custons[ic].GetComponent<Estilhaco>().IniciaEstilhaco(Investe, CronTust);
				Investe=Tools.Euler_Rotation(Investe,-55f, true);
			}
			
			// The HUD reaction plays for every character except the player.
			if (!gameObject.GetComponent<Play_er>()) {
				Main._HUD.Oh_Yeah();
			}
		}
	}
	
	/// <summary>
	/// Unlike Neutralizacao, has no once-only guard and needs _DeathEffect to be set, so each call
	/// spawns another smaller effect and shards.
	/// </summary>
	public void Neutralizacao2 () {
		GameObject Efeito=(GameObject)Instantiate(_DeathEffect
		                                          ,transform.position
		                                          ,Quaternion.identity);
		Vector2 DiffPosi=new Vector2();
		// Each axis is offset by a value from Main._Rand divided by 3.6, and the shards share the
		// same offset.
		DiffPosi.x=Main._Rand.Retorna();
		DiffPosi.y=Main._Rand.Retorna();
		if (DiffPosi.x!=0) {
			DiffPosi.x/=3.6f;
		}
		
		if (DiffPosi.y!=0) {
			DiffPosi.y/=3.6f;
		}
		
		Efeito.transform.Translate(DiffPosi.x,DiffPosi.y,-6f);
		Efeito.transform.Rotate(90,180,0);
		Efeito.transform.localScale=new Vector3(0.6f,0.6f,0.6f);
		LiberaEfeitoNeutro=true;
		GameObject[] Custons=new GameObject[4];
		Vector3 Investe=new Vector3(-0.9f,0.3f,0);
		for (int ic=0;ic<4;ic++) {
			Custons[ic]=(GameObject) Instantiate(Resources.Load("Estilhaco")
			                                     	, transform.position
			                                     	, Quaternion.identity);
			Custons[ic].transform.Translate(DiffPosi.x,DiffPosi.y,-6f);
			
			bool CronTust=false;
			
			if (ic==0) {
				CronTust=true;
			}
			
			Custons[ic].GetComponent<Estilhaco>().IniciaEstilhaco(Investe, CronTust);
			Investe=Tools.Euler_Rotation(Investe,-55f, true);
		}
		
		if (!gameObject.GetComponent<Play_er>()) {
			Main._HUD.Oh_Yeah();
		}	
	}
	
	/// <summary>
	/// Only records the state; ChoqueAnim applies the grey tint on frames outside the immunity
	/// window.
	/// </summary>
	public void Esquivado (bool oncolor) {
		if (oncolor!=Esquiva) {
			Color C=new Color(1,1,1,1);
			if (oncolor) {
				C=new Color(.5f,.5f,.5f,1);	
			}
			Esquiva=oncolor;
		}
	}
	
	private void PositionCamera () {
		float Dist = Tools.PositionCamera(gameObject.transform);
		// Example: with Distancia_Adtiva 2 the character is active up to 6 and turns on camera
		// zoom between 1.5 and 4.25; a negative extra is used in full for both ranges.
		if (Dist<=4+Distancia_Adtiva) {
			Ativo=true;
			float Calcular=Distancia_Adtiva;
			if (Calcular>0f) {
				Calcular/=2;	
			}
			if (Dist<=3.25f+Calcular && Dist>=1.5f) {
				Main._Camera.LigarZoom();
			}
	
		}else {
			Ativo=false;
		}
		
	}

	private void Desliga_Fisica () {
		if (Energia<=0) {
			// Removes the Rigidbody2D, its own Collider2D and all child colliders so the body
			// stays where it lies.
			if (TmpFimFisica<=0) {
				Destroy(GetComponent<Rigidbody2D>());
				Destroy(GetComponent<Collider2D>());
				Collider2D[] Removel=GetComponentsInChildren<Collider2D>();
				for (int i=0;i<Removel.Length;i++) {
					Destroy(Removel[i]);
				}
			}else if (_Detector.ChaoFirme) {
				// The countdown runs only while on firm ground, so a body falling after death
				// keeps its physics.
				TmpFimFisica-=Main._TimeGame[1];
			}
		}
	}
	//----------------------------------------------------------------

	//update ----------------------------
	void Update () {
		// Movimentos runs before ChoqueAnim and the rest so they see this frame's movement and
		// facing.
		if (Main.Pronto && !Main.Pause) {
			if (TmpSom>0) {
				TmpSom-=Main._TimeGame[1];
			}
			
			Animacao();
			Movimentos();
			ChoqueAnim();
			Adtivos();
			PositionCamera();
			Desliga_Fisica();
			// A boss updates the HUD health bar with its current Energia every frame.
			if (Boss) {
				Main._HUD.Atv_BossHP(Energia);		
			}
		}else if (Main.Pause) {

		}
	}
	//-------------------------------------
	void OnCollisionStay2D(Collision2D hit) {
		if (Main.Pronto) {
			Movimento Mv=hit.gameObject.GetComponent<Movimento>();
			if (Mv!=null) {
				// Moves this object by the MoveDirect of any touched object that has a Movimento
				// component, once per contact callback.
				transform.Translate(Mv.MoveDirect());
				
			}	
		}
	}
}
