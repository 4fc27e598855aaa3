/*
 * Draws one texture from Pages through the immediate-mode GUI, cycling pages on a timer. Its alpha
 * fades toward Alfa_Teto while Show is set and toward zero otherwise. Update picks the time step
 * from Main._TimeGame[0] or [2] according to OffGAme, and both the animation and the fade use that
 * step. Start scales Dimensoes from an 800 by 600 layout to the screen, while Dim keeps the
 * unscaled rectangle for Dimensoes_R.
 */
using UnityEngine;

public class GUISprite : MonoBehaviour {
	public bool OffGAme;
	private float DTCurrent;
	
	public Texture[] Pages;
	public Color Cor;

	public Vector2 Ratio;

	private bool Animado;
	public int Pagina_Atual=0;
	public float Delta_Time;
	private float Tempo;

	public int guiDepth;
	public Rect Dimensoes;
	private Rect Dim;

	public string Word;

	public bool Evento;
	public int Progresso;
	public bool Play;
	public bool Show;
	public float Vel_Fade;
	public float Alfa_Teto;

	public void Muda_teto(float NT){
		Alfa_Teto = NT;
	}

	private void Fade(){
		if(Show){
			// Each step moves alpha by DTCurrent/Vel_Fade and clamps it at the target; for
			// example, a Vel_Fade of 2 with a step of 0.1 changes alpha by 0.05.
			if(Cor.a != Alfa_Teto){
				if(Cor.a < Alfa_Teto){
					Cor.a += (DTCurrent/Vel_Fade);
					if(Cor.a > Alfa_Teto ){
						Cor.a = Alfa_Teto;
					}
				}else if(Cor.a > Alfa_Teto){
					Cor.a -= (DTCurrent/Vel_Fade);
					if(Cor.a < Alfa_Teto ){
						Cor.a = Alfa_Teto;
					}
				}
			}
		}else{
			if(Cor.a>0){
				Cor.a -= (DTCurrent/Vel_Fade);
				if(Cor.a<0){
					Cor.a=0;
				}
			}
		}
	}

	public void ATV_Show(bool atv){
		Show = atv;
	}
	
	private void Animando(){
		if(Tempo<=0){
			// Progresso may be negative, and stepping past either end wraps: with 4 pages, page 3
			// plus 1 gives 0, and page 0 minus 1 gives 3.
			Pagina_Atual+=Progresso;
			if(Pagina_Atual >= Pages.Length){
				Pagina_Atual = 0;
			}else if(Pagina_Atual < 0){
				Pagina_Atual = Pages.Length-1;
			}
			Tempo = Delta_Time;
		}else{
			Tempo -= DTCurrent;
		}
	}

	private void Executa_Evento(int Progr,int Salto){
		Progresso = Progr;
		if(Salto>0){
			Pagina_Atual = Salto-1;
		}
	}

	public Rect Dimensoes_R(){
		return Dim;
	}

	void Start () {
		if(Alfa_Teto == 0){
			Alfa_Teto = 1;
		}
		if(Vel_Fade == 0){
			Vel_Fade = 1;
		}
		if(Delta_Time == 0){
			Delta_Time = .25f;
		}
		Tempo = 0;
		Ratio = new Vector2(Screen.width,Screen.height);
		Ratio.x /= 800;
		Ratio.y /= 600;
		Animado = false;
		if(Pages.Length > 1){
			Animado = true;
		}
		if(guiDepth==0){
			guiDepth=1;
		}
		Dim = Dimensoes;
		Dimensoes.x *= Ratio.x;
		Dimensoes.y *= Ratio.y;
		Dimensoes.width *= Ratio.x;
		Dimensoes.height *= Ratio.y;
		Progresso=1;
	}

	void Update () {
		if(OffGAme){
			DTCurrent = Main._TimeGame[0];
		}else{
			DTCurrent = Main._TimeGame[2];
		}
		if(Play){
			if(Animado){
				Animando();
			}
		}
	}
	
	void OnGUI () {
		if(Cor.a > 0 && Pages.Length > 0){
			Rect Rx = Dimensoes;
			GUI.depth = guiDepth;
			GUI.color = Cor;
			GUI.DrawTexture(Rx,Pages[Pagina_Atual]);
			GUI.backgroundColor = new Color(0,0,0,0);
			GUI.color = new Color(1,1,1,1);
		}
		// Fading is driven from OnGUI, on the Repaint event, so it advances once per frame.
		if(Event.current.type == EventType.Repaint){
			Fade();
		}
	}
}
