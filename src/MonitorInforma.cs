/*
 * Drives a full-screen monitor overlay that pauses the game and types out a DesktopMensage's
 * paragraphs. AcionaTela opens or closes it. On opening, the next OnGUI copies the current screen
 * into _Fundo before drawing begins. While shown, Update adds text one character at a time and
 * blinks the cursor. OnGUI draws the background, the screen layers, the text and a timed password
 * OK or error notice, and for Tipo 2 messages a keypad highlight placed by RecebePosCursos.
 * AtvAlarme starts those notices, and the OK notice, once it expires, sends the message back to
 * state 1 through _Desk.
 */
using UnityEngine;

public class MonitorInforma : MonoBehaviour
{
	public Texture[] _Imagem;
	public Texture2D _Fundo;
	public GUIStyle _Menssagem;

	/// <summary>
	/// Message being shown, set by AcionaTela; it is null whenever the overlay is closed.
	/// </summary>
	DesktopMensage _Desk;

	/// <summary>
	/// Show is 0 when closed, 1 while waiting for the screen capture, and 2 once the overlay is
	/// drawn.
	/// </summary>
	int Show;
	public class MSG_TYPE { public const int NORMAL = 0; }
	bool Cursor;
	float ShwCursor;
	int paragrafo;
	int caractere;
	string palavra;
	float TmpAddLet;

	float NumCursor;
	Vector2 NumKeyPos;

	float BtnAciona;

	string AddVisual;
	float AlarmeOK;
	float AlarmeErro;

	bool Ativado;
	void Start ()
	{
		AlarmeOK = 0;
		AlarmeErro = 0;
		NumKeyPos = new Vector2(0, 0);
		Show = 0;
		ShwCursor = 0.5f;
		Cursor = true;
		NumCursor = 0.6f;

		Ativado = false;
	}

	void Update ()
	{
		if(Main.Pronto){

			// Font size scales with the vertical aspect rate, e.g. 17 * 1.5 = 25.5, truncated to
			// 25.
			_Menssagem.fontSize = (int)(17 * Main.AspRate.y);

			if (Input.GetKeyDown ("p")) 
			{
				// Since every close clears _Desk, opening with "p" shows only the captured
				// background and no message; pressing it while open closes the overlay.
				AcionaTela(null);
			}

			if(Show == 2 && _Desk != null){

				// The cursor flips between shown and hidden every 0.5 s of game time.
				ShwCursor -= Main._TimeGame [2];
				if (ShwCursor <= 0) {
					if (Cursor) {
						Cursor = false;
					} else {
						Cursor = true;
					}
					ShwCursor = 0.5f;
				}

				// One character is added every 0.025 seconds, after a 0.75 second start delay.
				if (paragrafo < _Desk.Paragrafos.Length) {
					TmpAddLet -= Main._TimeGame [2];
					if (TmpAddLet <= 0) {
						// An empty paragraph is skipped with no newline and no delay.
						if (_Desk.Paragrafos [paragrafo].Length > 0) {
							palavra += _Desk.Paragrafos [paragrafo] [caractere];
							caractere++;
							Main._GenSom.PlayAudio (5, 0.75f);
							// Reaching the paragraph end adds a newline and resets caractere before
							// paragrafo advances, so the next paragraph starts at its first
							// character.
							if (caractere >= _Desk.Paragrafos [paragrafo].Length) {
								caractere = 0;
								palavra += "\n";
								paragrafo++; 
							}
							TmpAddLet = 0.025f;
						} else {
							paragrafo++;
						}
					}
				} 
			}
		}
	}

	void OnGUI ()
	{
		if(Main.Pronto){
			if(Show == 2)
			{
				GUI.depth = 20;
				GUI.color = new Color(0, 0, 1, 1);
				GUI.contentColor = new Color(0, 1, 0, 1);
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), _Fundo);
				if(_Desk != null)
				{

					GUI.color = new Color (1, 1, 1, 1);
					GUI.depth = 19;
					// Screen frame at 170,20 with size 378x262 in reference units, scaled per axis
					// by Main.AspRate.
					Rect tela = new Rect(170 * Main.AspRate.x, 20 * Main.AspRate.y, 378 * Main.AspRate.x, 262 * Main.AspRate.y);
					GUI.DrawTexture (tela, _Imagem [0]);

					GUI.depth = 18;
					string pt = string.Empty;
					if (Cursor) {
						pt = "_";
					}

					string re = string.Empty;
					if (AlarmeOK > 0) {
						re = "\r\n \r\n ***Password OK***";
						// When the OK notice runs out, the typed code and the displayed input are
						// cleared, the query ends and the message moves to state 1.
						AlarmeOK -= Main.TempoGUI(2);
						if (AlarmeOK <= 0) {
							_Desk.ApagaSenha ();
							AddVisual = string.Empty;
							_Desk.TerminaConsulta ();
							_Desk.MudaEstado (1);
						}
					} else if(AlarmeErro > 0){
						// The error notice shows only if no OK notice is pending, and it turns the
						// text red for that draw.
						GUI.contentColor = new Color(1, 0, 0, 1);
						re = "\r\n \r\n !!!ERRO IN PASSWORD!!!";
						AlarmeErro -= Main.TempoGUI(2);
						if (AlarmeErro <= 0) {
							_Desk.ApagaSenha ();
							AddVisual = string.Empty;
							// This restores the HUD text colour that AtvAlarme turned red.
							Main._HUD._Menssagem.normal.textColor = new Color(0, 1, 0, 1);
						}
					}

					GUI.FocusControl (null);
					// The text is the typed paragraphs, then the entered code, then any notice,
					// then the blinking underscore.
					GUI.TextArea (new Rect (205.5f * Main.AspRate.x, 40 * Main.AspRate.y, 2, 2), palavra + AddVisual + re + pt, _Menssagem);

					GUI.depth = 17;
					GUI.color = new Color (1, 1, 1, 1);
					// _Imagem[1] is drawn over the text with the same rect, as a layer above it.
					GUI.DrawTexture (tela, _Imagem [1]);

					if (_Desk.Tipo == 2) {

						// The keypad highlight alpha falls from 0.6 to 0.4 at one-eighth of the
						// GUI time step, then jumps back to 0.6, so it pulses in a sawtooth.
						if (NumCursor > 0.4f) {
							NumCursor -= Main.TempoGUI(2) / 8f;
							if (NumCursor <= 0.4f) {
								NumCursor = 0.6f;
							}
						}

						tela = new Rect (450 * Main.AspRate.x, 290 * Main.AspRate.y, 200 * Main.AspRate.x, 200 * Main.AspRate.y);
						GUI.DrawTexture (tela, _Imagem [2]);
						// The highlight sits at (480 + x, 434 + y) in reference units. For
						// example, key 4 gives (480, 346).
						tela = new Rect ((480 + NumKeyPos.x) * Main.AspRate.x,
							(434 + NumKeyPos.y) * Main.AspRate.y,
							46 * Main.AspRate.x, 42 * Main.AspRate.y);

						// Image 3 is the normal highlight and image 4 is the pressed one, shown
						// while BtnAciona counts down after key 10.
						int tipo = 3;
						if (BtnAciona > 0) {
							BtnAciona -= Main.TempoGUI(2);
							tipo = 4;
						}

						GUI.color = new Color (1, 1, 1, NumCursor);
						GUI.DrawTexture (tela, _Imagem [tipo]);

					}
				}
			}else if(Show == 1)
			{
				// The screen pixels are read into a new texture during OnGUI, and it becomes the
				// backdrop. Only then does Show reach 2, so Update starts typing one frame later.
				_Fundo = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
				_Fundo.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
				_Fundo.Apply();
				Show = 2;
			}
		} 
	}

	public void AtvAlarme(bool OK)
	{
		if (OK) {
			// Each notice lasts 3.75 units of Main.TempoGUI(2) before OnGUI resolves it.
			AlarmeOK = 3.75f;
		} else {
			AlarmeErro = 3.75f;
			Main._HUD._Menssagem.normal.textColor = new Color(1, 0, 0, 1);
		}
	}

	public void AdicionaCodigo(string cdc)
	{
		// The code is shown after the typed text until a notice expires and clears it.
		AddVisual = cdc;
	}

	public int ShowMonitor()
	{
		return Show;
	}

	public bool Ativo()
	{
		return Ativado;
	}

	public void Desliga()
	{
		Ativado = false;
	}

	public void AcionaTela(DesktopMensage dt)
	{
		// palavra is emptied both on open and on close, so each opening retypes from the first
		// paragraph.
		palavra = string.Empty;
		if (Show == 0) {
			// Opening resets the typing state and starts with a 0.75 s delay before the first
			// character. A null dt keeps the current _Desk.
			Main.Pause = true;
			TmpAddLet = 0.75f;
			paragrafo = 0;
			caractere = 0;
			Show = 1;
			if(dt != null){
				_Desk = dt;
			}
			Ativado = true;		
		} else {
			_Desk = null;
			Main.Pause = false;
			Show = 0;
			Ativado = false;
		}
	}

	/// <summary>
	/// Maps a key index to grid offsets, with columns at x 0, 47 and 92 and rows at y 0, -44, -88
	/// and -132. Indices -2 to 0 form the row at y 0, and 1 to 3, 4 to 6 and 7 to 9 each go one row
	/// higher. Index 10 triggers the press flash, and any other value changes nothing.
	/// </summary>
	public void RecebePosCursos(int ps)
	{
		switch (ps) {
		case -2:
			NumKeyPos.x = 0;
			NumKeyPos.y = 0;
			break;
		case -1:
			NumKeyPos.x = 47;
			NumKeyPos.y = 0;
			break;
		case 0:
			NumKeyPos.x = 92;
			NumKeyPos.y = 0;
			break;
		case 1:
			NumKeyPos.x = 0;
			NumKeyPos.y = -44;
			break;
		case 2:
			NumKeyPos.x = 47;
			NumKeyPos.y = -44;
			break;
		case 3:
			NumKeyPos.x = 92;
			NumKeyPos.y = -44;
			break;
		case 4:
			NumKeyPos.x = 0;
			NumKeyPos.y = -88;
			break;
		case 5:
			NumKeyPos.x = 47;
			NumKeyPos.y = -88;
			break;
		case 6:
			NumKeyPos.x = 92;
			NumKeyPos.y = -88;
			break;
		case 7:
			NumKeyPos.x = 0;
			NumKeyPos.y = -132;
			break;
		case 8:
			NumKeyPos.x = 47;
			NumKeyPos.y = -132;
			break;
		case 9:
			NumKeyPos.x = 92;
			NumKeyPos.y = -132;
			break;
		case 10:
			BtnAciona = 0.75f;
			break;
		}
	}
}
