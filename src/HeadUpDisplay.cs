/*
 * Draws the player's on-screen status overlay with immediate-mode GUI: a frame, an animated face,
 * fuel, energy, optional boss health, ammo, missile and key gauges, a three-line message log and a
 * rotating fuel needle drawn with GL. Other scripts report events through the public methods,
 * which only set timers or flags. Update turns those timers into a face frame, and OnGUI draws
 * everything on each GUI event. Update must first run once after Main.Pronto to rescale the
 * layout, and OnGUI waits for that same pronto flag. Each gauge is a nested Tp_Indicador that
 * holds its rectangles, textures and blink timer.
 */
using System;
using UnityEngine;

public class HeadUpDisplay : MonoBehaviour
{
	/// <summary>
	/// Face frames indexed by AleFace: idle uses 0 to 3, fight 4, talking 5 and 6, yeah 7, hit 8,
	/// and game over cycles 9 to 13.
	/// </summary>
	public Texture[] Faces;

	/// <summary>
	/// Indexed by role in Start: 0 energy and boss bar, 1 ammo, 2 missiles, 3 fuel, 4 needle
	/// texture, 5 frame, 6 to 8 keys, 9 the full-screen overlay shown by DownPlayer.
	/// </summary>
	public Texture[] Img;

	public GUIStyle _Menssagem;

	/// <summary>
	/// Message log with the newest at index 0; PublicaMensagem shifts entries down and drops index
	/// 2.
	/// </summary>
	private Texture2D[] Nivel;

	/// <summary>
	/// Time left to show the message panel; each published message sets it to 8.
	/// </summary>
	private float TmpPublicado;

	/// <summary>
	/// Time the current face frame stays before FaceControl picks another one.
	/// </summary>
	private float TmpFaceAl;

	private int AleFace;

	private bool pronto;

	private bool _HUDSintla;

	private float TmpSintila;

	private bool EnergySint;

	private float TmpEnergy;

	private HeadUpDisplay.Tp_Indicador HUD_Bar;

	private HeadUpDisplay.Tp_Indicador Face;

	private HeadUpDisplay.Tp_Indicador Energia;

	private HeadUpDisplay.Tp_Indicador HPBoss;

	private HeadUpDisplay.Tp_Indicador Municao;

	private HeadUpDisplay.Tp_Indicador Combustivel;

	private HeadUpDisplay.Tp_Indicador Missel;

	private HeadUpDisplay.Tp_Indicador Chave_R;

	private HeadUpDisplay.Tp_Indicador Chave_G;

	private HeadUpDisplay.Tp_Indicador Chave_B;

	private Material _IndMat;

	/// <summary>
	/// Needle angle: 0 at full fuel and 180 at empty.
	/// </summary>
	private float rooter;

	/// <summary>
	/// _FCHit, _FCFight and _FCYeah are pending face requests that hold how long to show the face.
	/// FaceControl moves each one into TmpFaceAl and zeroes it, so each request shows once.
	/// </summary>
	private float _FCHit;

	private float _FCFight;

	private float _FCYeah;

	private float _FCTalk;

	private bool _FCErro;

	private Texture _Preto;

	private bool MensagemBeep;

	/// <summary>
	/// Time left for the full-screen Img[9] overlay, which replaces the HUD while it runs.
	/// </summary>
	private float DownShow;

	private bool HUD_BOSS;

	private int BossEnergia;

	public void Atv_BossHP(int hp)
	{
		BossEnergia = hp;
		// Latches the boss bar on, and nothing in this class turns it off. The bar is 11 reference
		// pixels wide per hp point.
		HUD_BOSS = true;
	}

	public void Hit_Me()
	{
		_FCHit = 0.75f;
	}

	public void DownPlayer()
	{
		DownShow = 0.5f;
	}

	public void Talking()
	{
		_FCTalk = 2.5f;
		// Setting the face timer as well sends FaceControl straight into its countdown branch,
		// which picks random mouth frames until the 2.5 runs out.
		TmpFaceAl = _FCTalk;
	}

	public void FightAttack()
	{
		_FCFight = 0.25f;
	}

	public void Oh_Yeah()
	{
		_FCYeah = 0.75f;
	}

	public void OverGame()
	{
		_FCErro = true;
	}

	public void PublicaMensagem(string newmens)
	{
		// Shift the log one slot; the oldest texture at index 2 is discarded.
		Nivel[2] = Nivel[1];
		Nivel[1] = Nivel[0];
		Nivel[0] = Main._FCMen.CriaFrase(newmens);
		// The timer starts only after Nivel[0] is assigned, and MensagemShowUp reads Nivel[0]
		// without a null check.
		TmpPublicado = 8f;
		Main._GenSom.PlayAudio(0,0.6f);
	}

	public void PublicaMensagemItem(string newmens)
	{
		Nivel[2] = Nivel[1];
		Nivel[1] = Nivel[0];
		Nivel[0] = Main._FCMen.CriaFrase(newmens);
		TmpPublicado = 8f;
		// Same as PublicaMensagem except for the sound index and argument passed to PlayAudio.
		Main._GenSom.PlayAudio(7,1.2f);
	}

	public void MensagemShowUp()
	{
		Rect position = new Rect(0f,0f,0f,0f);
		float alturaLinha = 25f * Main.AspRate.y;
		if (TmpPublicado > 0f)
		{
			position.x = 0f;
			// The panel starts 2.25 line heights above the newest line and runs to the bottom of
			// the screen. With AspRate.y at 1, the top is 550 - 56.25 = 493.75.
			position.y = 550f * Main.AspRate.y - alturaLinha * 2.25f;
			position.width = Screen.width;
			position.height = Screen.height - position.y;
			GUI.color = new Color(0f,1f,0f,0.35f);
			GUI.depth = 20;
			GUI.FocusControl(null);
			GUI.DrawTexture(position,this._Preto);
			position.x = 20f * Main.AspRate.x;
			position.y = 550f * Main.AspRate.y;
			// Messages are drawn at half their texture size, and both axes are scaled by
			// AspRate.y.
			position.width = (this.Nivel[0].width / 2) * Main.AspRate.y;
			position.height = (this.Nivel[0].height / 2) * Main.AspRate.y;
			GUI.depth = 19;
			GUI.color = new Color(0f,3.5f,0f,3.5f);
			GUI.FocusControl(null);
			GUI.DrawTexture(position,this.Nivel[0]);
			GUI.FocusControl(null);
			GUI.DrawTexture(position,this.Nivel[0]);
			// Older lines stack one line height higher each time (525 and 500 at scale 1) and fade
			// to alpha 0.6 and then 0.35.
			if (Nivel[1] != null)
			{
				GUI.color = new Color(0f,1f,0f,0.6f);
				position.y -= alturaLinha;
				position.width = (this.Nivel[1].width / 2) * Main.AspRate.y;
				position.height = (this.Nivel[1].height / 2) * Main.AspRate.y;
				GUI.FocusControl(null);
				GUI.DrawTexture(position,this.Nivel[1]);
			}
			if (Nivel[2] != null)
			{
				GUI.color = new Color(0f,1f,0f,0.35f);
				position.y -= alturaLinha;
				position.width = (this.Nivel[2].width / 2) * Main.AspRate.y;
				position.height = (this.Nivel[2].height / 2) * Main.AspRate.y;
				GUI.FocusControl(null);
				GUI.DrawTexture(position,this.Nivel[2]);
			}
			TmpPublicado -= Main.TempoGUI(1);
		}
	}

	private void Start()
	{
		this._Preto = (Resources.Load("Preto") as Texture);
		_FCHit = 0f;
		_FCFight = 0f;
		_FCYeah = 0f;
		_FCErro = false;
		Nivel = new Texture2D[3];
		AleFace = 0;
		TmpFaceAl = 1f;
		_HUDSintla = false;
		this.TmpSintila = 0.075f;
		EnergySint = false;
		TmpEnergy = 0.25f;
		// Material for the GL needle quad, using Img[4] tinted half-transparent green.
		this._IndMat = new Material(Shader.Find("Sprites/Default"));
		this._IndMat.color = new Color(0f,1f,0f,0.5f);
		this._IndMat.mainTexture = this.Img[4];
		rooter = 0f;
		// Rectangles are given in a reference layout. Update scales them once by Main.AspRate
		// through Redimencao.
		HUD_Bar = new HeadUpDisplay.Tp_Indicador(new Rect(250f,5f,400f,120f),Img[5]);
		Face = new HeadUpDisplay.Tp_Indicador(new Rect(250f,30f,70f,75f),Faces);
		Combustivel = new HeadUpDisplay.Tp_Indicador(new Rect(160f,5f,110f,120f),Img[3]);
		// SetAdicionais adds a caption rectangle, prefix and alert threshold. Fuel turns red at 20
		// or below, energy and boss health at 3, ammo at 25 and missiles at 1.
		Combustivel.SetAdicionais(new Rect(195f,47f,110f,120f),"%",_Menssagem,20);
		Energia = new HeadUpDisplay.Tp_Indicador(new Rect(315f,55f,7f,50f),Img[0]);
		Energia.SetAdicionais(new Rect(330f,25f,10f,50f),"Eng: ",_Menssagem,3);
		HPBoss = new HeadUpDisplay.Tp_Indicador(new Rect(80f,540f,11f,50f),Img[0]);
		HPBoss.SetAdicionais(new Rect(90f,510f,110f,50f),"Boss: ",_Menssagem,3);
		Municao = new HeadUpDisplay.Tp_Indicador(new Rect(425f,25f,30f,80f),Img[1]);
		Municao.SetAdicionais(new Rect(455f,55f,30f,80f),": ",_Menssagem,25);
		Missel = new HeadUpDisplay.Tp_Indicador(new Rect(525f,25f,30f,80f),Img[2]);
		Missel.SetAdicionais(new Rect(555f,55f,30f,80f),": ",_Menssagem,1);
		Chave_R = new HeadUpDisplay.Tp_Indicador(new Rect(588f,15f,40f,31f),Img[6]);
		Chave_G = new HeadUpDisplay.Tp_Indicador(new Rect(588f,50f,40f,31f),Img[7]);
		Chave_B = new HeadUpDisplay.Tp_Indicador(new Rect(588f,85f,40f,31f),Img[8]);
	}

	public void AmmoBlink()
	{
	}

	public void EnergyBlink()
	{
	}

	public void BlinkFuelIndicator(float sint)
	{
		GUI.depth = 4;
		// Maps fuel 0 to 100 onto 180 down to 0. For example, fuel 75 gives 135, so 180 - 135 =
		// 45.
		rooter = Main._Player.Fuel * 180f / 100f;
		rooter = 180f - rooter;
		GL.PushMatrix();
		this._IndMat.SetPass(0);
		GL.LoadOrtho();
		// In LoadOrtho space the screen spans 0 to 1, and the needle pivots at (0.265, 0.89).
		GL.MultMatrix(Matrix4x4.TRS(new Vector3(0.265f,0.89f,0f),Quaternion.Euler(0f,0f,0f),new Vector3(1f,1f,1f)));
		// Each corner of the 0.1 by 0.1 quad, with its base centred on the pivot, is rotated by
		// rooter and then scaled by the aspect factors.
		Vector3 vertice = Tools.Euler_Rot2d(new Vector3(-0.05f,0f,0f),rooter);
		vertice.x *= Main.AspRate.y;
		vertice.y *= Main.AspRate.x;
		GL.Begin(GL.QUADS);
		GL.TexCoord2(0f,0f);
		GL.Vertex3(vertice.x,vertice.y,vertice.z);
		vertice = Tools.Euler_Rot2d(new Vector3(0.05f,0f,0f),rooter);
		vertice.x *= Main.AspRate.y;
		vertice.y *= Main.AspRate.x;
		GL.TexCoord2(1f,0f);
		GL.Vertex3(vertice.x,vertice.y,vertice.z);
		vertice = Tools.Euler_Rot2d(new Vector3(0.05f,0.1f,0f),rooter);
		vertice.x *= Main.AspRate.y;
		vertice.y *= Main.AspRate.x;
		GL.TexCoord2(1f,1f);
		GL.Vertex3(vertice.x,vertice.y,vertice.z);
		vertice = Tools.Euler_Rot2d(new Vector3(-0.05f,0.1f,0f),rooter);
		vertice.x *= Main.AspRate.y;
		vertice.y *= Main.AspRate.x;
		GL.TexCoord2(0f,1f);
		GL.Vertex3(vertice.x,vertice.y,vertice.z);
		GL.End();
		GL.PopMatrix();
	}

	private void FaceControl()
	{
		if (_FCErro)
		{
			// Game over overrides every other face and steps one frame every 0.05.
			TmpFaceAl -= Main._TimeGame[1];
			if (TmpFaceAl <= 0f)
			{
				AleFace++;
				// From any frame outside 9 to 13 the first step lands on 9; after that it runs 10,
				// 11, 12, 13 and wraps back to 9.
				if (AleFace > 13 || AleFace < 9)
				{
					AleFace = 9;
				}
				TmpFaceAl = 0.05f;
			}
		}
		else if (TmpFaceAl <= 0f)
		{
			// A hit wins over every other request, even while talking.
			if (_FCHit > 0f)
			{
				TmpFaceAl = _FCHit;
				AleFace = 8;
				_FCHit = 0f;
			}
			else if (_FCTalk <= 0f)
			{
				if (_FCYeah > 0f)
				{
					TmpFaceAl = _FCYeah;
					AleFace = 7;
					_FCYeah = 0f;
				}
				else if (_FCFight > 0f)
				{
					TmpFaceAl = _FCFight;
					AleFace = 4;
					_FCFight = 0f;
				}
				else
				{
					// Idle faces alternate: from frame 0 the draw picks 0, 1, 2 or 3, and from any
					// other frame the face returns to 0. A value outside -3 to 3 leaves AleFace
					// unchanged.
					int sorteio = Main._Rand.Retorna();
					if (AleFace == 0)
					{
						switch (sorteio)
						{
						case -3:
							AleFace = 0;
							break;
						case -2:
						case 3:
							AleFace = 2;
							break;
						case -1:
						case 0:
							AleFace = 1;
							sorteio = 1;
							break;
						case 1:
						case 2:
							AleFace = 3;
							break;
						}
					}
					else
					{
						AleFace = 0;
					}
					// The draw also sets the duration. Non-positive values get 4 added, and the
					// result is divided by 4.5. For example, 3 gives 0.667, 0 from a non-idle face
					// gives 4/4.5 = 0.889, and the forced 1 gives 0.222.
					TmpFaceAl = sorteio;
					if (TmpFaceAl <= 0f)
					{
						TmpFaceAl += 4f;
					}
					TmpFaceAl /= 4.5f;
				}
			}
		}
		else
		{
			// Counts down any timed face; when it expires the face goes back to 0 and talking
			// ends.
			TmpFaceAl -= Main._TimeGame[1];
			if (TmpFaceAl <= 0f)
			{
				AleFace = 0;
				_FCTalk = 0f;
			}
			else if (_FCTalk > 0f)
			{
				// While talking, each frame draws a new mouth frame: 5, 6 or 0.
				int sorteio = Main._Rand.Retorna();
				switch (sorteio)
				{
				case -3:
				case 2:
				case 3:
					AleFace = 5;
					break;
				case -2:
				case 1:
					AleFace = 6;
					break;
				case -1:
				case 0:
					AleFace = 0;
					break;
				}
			}
		}
	}

	private void Update()
	{
		if (Main.Pronto)
		{
			// Font size follows the vertical scale every frame, with 30 at scale 1.
			this._Menssagem.fontSize = (int)(30f * Main.AspRate.y);
			if (!pronto)
			{
				// The first ready frame only rescales the gauges; face logic starts on the next
				// frame. Calling Redimencao again would scale the rectangles twice.
				pronto = true;
				this.HUD_Bar.Redimencao();
				this.Face.Redimencao();
				this.Combustivel.Redimencao();
				this.Energia.Redimencao();
				this.HPBoss.Redimencao();
				this.Municao.Redimencao();
				this.Missel.Redimencao();
				this.Chave_R.Redimencao();
				this.Chave_G.Redimencao();
				this.Chave_B.Redimencao();
			}
			else
			{
				this.FaceControl();
			}
		}
	}

	private void OnGUI()
	{
		// The HUD is hidden while paused, while _TLApresenta is set, while _Monitor is active, or
		// before the rescale.
		if (Main.Pronto && !Main.Pause && !Main._TLApresenta && pronto && !Main._Monitor.Ativo())
		{
			if (DownShow <= 0f)
			{
				GUI.depth = 20;
				if (TmpSintila > 0f)
				{
					// Flips the HUD brightness between 0.75 and 0.25 alpha every 0.075 s of
					// Main._TimeGame[0], counted on the Repaint event.
					TmpSintila -= Main.TempoGUI(0);
					if (TmpSintila <= 0f)
					{
						if (_HUDSintla == true)
						{
							_HUDSintla = false;
						}
						else
						{
							_HUDSintla = true;
						}
						TmpSintila = 0.075f;
					}
				}
				// The whole HUD alternates between alpha 0.75 and 0.25 with the flicker flag.
				float alfa = 0.75f;
				if (_HUDSintla == false)
				{
					alfa = 0.25f;
				}
				HUD_Bar.Exibe_Imagem(0,false,alfa,1f);
				// The face always draws at alpha 0.5, with AleFace choosing the frame.
				Face.Exibe_Imagem(AleFace,false,0.5f,1f);
				// Fuel draws at width multiplier 1 and prints its value. Energy and boss health
				// pass their value as the width multiplier, so 10 energy draws 70 reference
				// pixels.
				Combustivel.Exibe_Imagem(0,alfa,1,Main._Player.Fuel);
				Energia.Exibe_Imagem(0,alfa,Main._Player._Per.Energia,Main._Player._Per.Energia);
				if (HUD_BOSS == true)
				{
					HPBoss.Exibe_Imagem(0,alfa,BossEnergia,BossEnergia);
				}
				Municao.Exibe_Imagem(0,alfa,1,Main._Player.Ammo);
				Missel.Exibe_Imagem(0,alfa,1,Main._Player.Rockets);
				// Key gauges appear only when the player holds item 1, 3 or 5.
				if (Main._Player.BuscaItem(1) == true)
				{
					Chave_R.Exibe_Imagem(0,false,alfa,1f);
				}
				if (Main._Player.BuscaItem(3) == true)
				{
					Chave_G.Exibe_Imagem(0,false,alfa,1f);
				}
				if (Main._Player.BuscaItem(5) == true)
				{
					Chave_B.Exibe_Imagem(0,false,alfa,1f);
				}
				this.MensagemShowUp();
				this.BlinkFuelIndicator(alfa);
			}
			else
			{
				// While the overlay runs, only Img[9] covers the screen.
				DownShow -= Main.TempoGUI(0);
				GUI.depth = 2;
				GUI.DrawTexture(new Rect(0f,0f,Screen.width,Screen.height),this.Img[9]);
			}
		}
	}

	/// <summary>
	/// One HUD gauge: a texture rectangle, an optional caption rectangle with a prefix and
	/// threshold, and a one-second alert cycle that sets GUI.color before drawing.
	/// </summary>
	public class Tp_Indicador
	{
		private bool addflag = false;

		private Rect Posicao;

		/// <summary>
		/// Caption rectangle; it stays all zero unless SetAdicionais is called.
		/// </summary>
		private Rect AddR;

		private bool Alerta;

		private Texture[] Img;

		private string Legenda;

		private int VlAlerta;

		/// <summary>
		/// Alert phase that runs from 0 up to 1 and then wraps.
		/// </summary>
		private float TmpAlerta;

		private GUIStyle Estilo;


		public Tp_Indicador(Rect md,Texture Tx)
		{
			Posicao = md;
			// Array.Resize on the null field creates a one-element array to hold the single
			// texture.
			Array.Resize<Texture>(ref Img, 1);
			Img[0] = Tx;
			addflag = false;
		}
		public Tp_Indicador(Rect md,Texture[] Tx)
		{
			Posicao = md;
			Img = Tx;
			addflag = false;
		}
		public Tp_Indicador(Rect md,string leg,GUIStyle Mm,int vlalt)
		{
			Posicao = md;
			Legenda = leg;
			VlAlerta = vlalt;
			Estilo = Mm;
		}
		public Tp_Indicador()
		{
		}
		/// <summary>
		/// Scales both rectangles in place, so each instance must go through it only once.
		/// </summary>
		public void Redimencao()
		{
			Posicao.x *= Main.AspRate.x;
			Posicao.y *= Main.AspRate.y;
			Posicao.width *= Main.AspRate.x;
			Posicao.height *= Main.AspRate.y;
			AddR.x *= Main.AspRate.x;
			AddR.y *= Main.AspRate.y;
			AddR.width *= Main.AspRate.x;
			AddR.height *= Main.AspRate.y;
		}
		/// <summary>
		/// GUI.color tints every later GUI draw, so this runs before drawing. While alerting, a
		/// phase of 0 to 0.5 gives red and above that gives green; the phase wraps at 1, so each
		/// cycle is half red and half green.
		/// </summary>
		public void SistemaAlerta(float sint,bool al)
		{
			if (al == true)
			{
				if (TmpAlerta <= 0.5f)
				{
					GUI.color = new Color(1f,0f,0f,sint);
				}
				else
				{
					GUI.color = new Color(0f,1f,0f,sint);
				}
			}
			else
			{
				GUI.color = new Color(0f,1f,0f,sint);
			}
			TmpAlerta += Main.TempoGUI(1);
			if (TmpAlerta >= 1f)
			{
				TmpAlerta = 0f;
			}
		}
		/// <summary>
		/// Same cycle, but it alerts when val is at or below VlAlerta; for example, fuel 15 against
		/// a threshold of 20 blinks.
		/// </summary>
		public void SistemaAlerta(float sint,float val)
		{
			if (val <= VlAlerta)
			{
				if (TmpAlerta <= 0.5f)
				{
					GUI.color = new Color(1f,0f,0f,sint);
				}
				else
				{
					GUI.color = new Color(0f,1f,0f,sint);
				}
			}
			else
			{
				GUI.color = new Color(0f,1f,0f,sint);
			}
			TmpAlerta += Main.TempoGUI(1);
			if (TmpAlerta >= 1f)
			{
				TmpAlerta = 0f;
			}
		}
		/// <summary>
		/// Draws texture num_img with its width scaled by mult, where a negative mult becomes 0.
		/// </summary>
		public void Exibe_Imagem(int num_img,bool al,float sint,float mult)
		{
			this.SistemaAlerta(sint,al);
			Rect r = this.Posicao;
			if (mult < 0f)
			{
				mult = 0f;
			}
			r.width *= mult;
			GUI.FocusControl(null);
			GUI.DrawTexture(r,this.Img[num_img]);
			GUI.depth = 21;
		}
		/// <summary>
		/// Draws the bar widened by the integer mult, then the caption: Legenda followed by val
		/// rounded to a whole number. For example, 12 missiles give ": 12". Negative values print
		/// as 0.
		/// </summary>
		public void Exibe_Imagem(int num_img,float sint,int mult,float val)
		{
			this.SistemaAlerta(sint,val);
			Rect position = this.Posicao;
			if (mult < 0)
			{
				mult = 0;
			}
			position.width *= mult;
			GUI.FocusControl(null);
			GUI.DrawTexture(position,this.Img[num_img]);
			if (val < 0f)
			{
				val = 0f;
			}
			GUI.FocusControl(null);
			GUI.TextField(this.AddR,string.Empty + this.Legenda + string.Format("{0:0}",val),this.Estilo);
			GUI.depth = 21;
		}
		/// <summary>
		/// Text-only form drawn in Posicao with one decimal place. Passing 100 to SistemaAlerta
		/// means it alerts only when VlAlerta is 100 or more.
		/// </summary>
		public void Exibe_Imagem(float valor,float sint)
		{
			if (valor < 0f)
			{
				valor = 0f;
			}
			this.SistemaAlerta(sint,100f);
			GUI.FocusControl(null);
			GUI.TextField(this.Posicao,string.Empty + this.Legenda + string.Format("{0:0.0}",valor),this.Estilo);
		}
		/// <summary>
		/// Marks the gauge as captioned and sets its caption rectangle, prefix, threshold and
		/// style.
		/// </summary>
		public void SetAdicionais(Rect md,string leg,GUIStyle Mm,int vlalt)
		{
			addflag = true;
			AddR = md;
			Legenda = leg;
			VlAlerta = vlalt;
			Estilo = Mm;
		}
		~Tp_Indicador()
		{
		}
	}
}
