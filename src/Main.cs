/*
 * Drives a scene: Start finds the player and the shared components, publishes them through static
 * fields, then has ListaGatilhos load the current slot. Each Update fills the frame clocks in
 * _TimeGame, applies pause to physics and updates the screen scale; the first Update after a scene
 * load starts the get-ready sequence and returns. Saving and loading share one countdown:
 * SavarChkPoint and CarregarNivel set TmpLoadLevel and LoadSave, and when it ends Update either
 * loads the slot's scene or just unpauses.
 */
using UnityEngine;

public class Main : MonoBehaviour
{
    public string LevelCurrent;

    public static string _LevelCurrent = null;
	
	public bool ResetarDados;
	public static bool Pronto;
	public static float[] _TimeGame;
	public static bool Pause, Pause_Psc;

	public static Personagem[] _Person;

    public static Play_er _Player;

	public bool TLApresenta;
	public static bool _TLApresenta;

	public bool Menu_Game;
	public static bool _Menu_Game;

    public static Vector2 AspRate;
    public static SegueCamera _Camera;
    public static FonteCustom _FCMen;
    public static HeadUpDisplay _HUD;
    public static GUISprite[] Fades;
    public static MonitorInforma _Monitor;
    public static FadeOut _FadeScreen;
    bool MonitorJaAtivado;

    public static Tools.NatRandom _Rand;

    public MenuGAme MenuMain;
    public static MenuGAme _Menu;

    public MenuGAme MnLoading;
    public static MenuGAme _MnLoading;

    public static HUDTupan _HUDTupan;

    public MenuGAme MnSaving;
    public static MenuGAme _MnSaving;

	public static ListaGatilhos _ListGat;
    public Texture Pontos;

    int[] RptPoints;
    bool Started;

	static bool LoadSave;
	static float TmpLoadLevel;
	
    public static Vector2 CenterCam;
    public static Vector2 PosCamera;

    public static bool SemMenu;

    public GUISprite GameOver;
    public static GUISprite _GameOver;

    public static SoundVol _GenSom;
    public static MusicThemes _GemMusic;

    public static void CarregarNivel()
    {
        // LoadSave true makes Update load _ListGat._Dados.Cena when the 2.5-second countdown ends,
        // with the loading menu shown meanwhile.
        TmpLoadLevel = 2.5f;
        _Menu.AtivandoMenu(false);
        _MnLoading.AtivandoMenu(true);
        LoadSave = true;
    }

    /// <summary>
    /// Determina a pausa em todos os objetos com Rigidbody2D
    /// </summary>
    static void Pause_Physics() {
        // Bodies change only when Pause differs from the last applied value, so the scene search
        // runs once per change, not each frame.
        if (Pause_Psc != Pause) {
            Pause_Psc = Pause;
            var rb_frozen = (Rigidbody2D[])GameObject.FindObjectsOfType(typeof(Rigidbody2D));
            foreach (Rigidbody2D frz_rb in rb_frozen) {
                frz_rb.velocity = Vector3.zero;
                frz_rb.isKinematic = Pause;
            }
        }
    }
    
	public static void SavarChkPoint(string chkp) {
		// The save is written at once; the countdown only keeps the saving menu up and the game
		// paused for 2.5 seconds, after which Update unpauses without loading.
		_ListGat.CheckPoint (chkp);
		
		TmpLoadLevel = 2.5f;
		_Menu.AtivandoMenu (false);
		_Monitor.AcionaTela (null);
		_MnSaving.AtivandoMenu(true);
		
		LoadSave = false;
		
		_Menu_Game = true;
		Pause = true;
		// Setting Pause_Psc with Pause means Pause_Physics sees no change and leaves the bodies as
		// they were.
		Pause_Psc = Pause;
	}
    
    static void Tempo_Game() {
        // Slot 0 is raw frame time, slot 1 is 0 while paused or in a menu, and slot 2 is 0 in a
        // menu only; with a 0.033 s frame, slot 1 reads 0.033 in play and 0 when paused.
        _TimeGame[0] = Time.deltaTime;
        
        if(_Menu_Game) _TimeGame[2] = 0;
        else _TimeGame[2] = Time.deltaTime;

		if(Pause || _Menu_Game) _TimeGame[1] = 0;
        else {
            _TimeGame[1] = Time.deltaTime;
			
			if(!_GameOver.Show) {
				// Level time counts only in unpaused play while the game over screen is hidden.
				_ListGat._Average.TimeLevel += Time.deltaTime;
			}
        }

		Pause_Physics();
    }

    /// <summary>
    /// Clock slot i for timers stepped in OnGUI: OnGUI runs for several events each frame, so the
    /// frame time counts on the Repaint event only.
    /// </summary>
    public static float TempoGUI(int i) {
        return Event.current.type == EventType.Repaint ? _TimeGame[i] : 0;
    }

    /// <summary>
    /// Retornar o Aspect da Resolução atual da tela
    /// </summary>
    static void AspectRate() {
        AspRate = new Vector2(Screen.width, Screen.height);
        // Scale is relative to 800 by 600, so a 1600 by 1200 screen gives (2, 2); CenterCam uses
        // integer halves, so a width of 801 gives 400.
        AspRate.x /= 800.0f;
        AspRate.y /= 600.0f;

        CenterCam = new Vector2(Screen.width / 2, Screen.height / 2);
    }

    void Start()
    {
        Application.targetFrameRate = 30;

        GameObject[] Player = GameObject.FindGameObjectsWithTag("Personagem");

        for (int x = 0; x < Player.Length; x++)
        {
            if (Player[x].name == "PLayer1")
            {
                _Player = Player[x].GetComponent<Play_er>();
            }
        }

		_ListGat = GetComponentInChildren<ListaGatilhos>();
		
		if(ResetarDados)
		{
			// Deleting every key before IniciarDados makes Registrar_Slots treat the run as a
			// first run.
			PlayerPrefs.DeleteAll();
		}

        Started = true;

        _TLApresenta = TLApresenta;
        // IniciarDados reads _TLApresenta, so it must be copied before this call.
        _ListGat.IniciarDados();

		_GenSom = GetComponent<SoundVol>();
        _GemMusic = GetComponent<MusicThemes>();

		TmpLoadLevel = 0;
		_Menu = MenuMain;
		_MnLoading = MnLoading;
		_MnSaving = MnSaving;

		_GameOver = GameOver;	// Game Over

        _HUDTupan = GetComponent<HUDTupan>();

        _Rand = new Tools.NatRandom(-3, 3, 64);

        _HUD = GetComponent<HeadUpDisplay>();
        _FCMen = GetComponentInChildren<FonteCustom>();
        _Monitor = GetComponentInChildren<MonitorInforma>();
        _FadeScreen = GetComponent<FadeOut>();

        MonitorJaAtivado = false;

        Fades = new GUISprite[5];
        GUISprite[] FadeR = GetComponentsInChildren<GUISprite>();
        // Only the first five GUISprite children are checked and each is placed by name, so
        // Fades[4] must end up as GetReady for Update.
        for (int x = 0; x < 5; x++)
        {
            if (FadeR[x].name == "FadeBlack")
            {
                Fades[0] = FadeR[x];
            }
            else if (FadeR[x].name == "FadeRed")
            {
                Fades[1] = FadeR[x];
            }
            else if (FadeR[x].name == "FadeWhite")
            {
                Fades[2] = FadeR[x];
            }
            else if (FadeR[x].name == "DarkZone01")
            {
                Fades[3] = FadeR[x];
            }
            else if (FadeR[x].name == "GetReady")
            {
                Fades[4] = FadeR[x];
            }
        }
        _Camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SegueCamera>();
        _Menu_Game = Menu_Game;

		_TimeGame = new float[3];
		Pause = false;
		Pause_Psc = Pause;

        AspRate = new Vector2(0, 0);

        RptPoints = new int[2];
        float RSW;
        // Screen.width / 256 is integer division, so 1280 gives 5 and RptPoints[0] becomes 6.
        RSW = Screen.width / 256;
        RptPoints[0] = Mathf.RoundToInt(RSW) + 1;
        RSW = Screen.height / 256;
        RptPoints[1] = Mathf.RoundToInt(RSW) + 1;

        _LevelCurrent = LevelCurrent;
	}
    
    public void Chama_Menu1() {
		// Opening calls AcionaTela(null) only for a NORMAL monitor state; any other sets
		// MonitorJaAtivado, which makes the next close skip its own AcionaTela(null) call once.
		if (Menu_Game) {
            if (!MonitorJaAtivado) _Monitor.AcionaTela(null);
            MonitorJaAtivado = false;

			Menu_Game = false;
            _Menu._GenSom.PlayAudio(5);
            
            if(_TLApresenta) Fades[0].Show = false;
		} else {
            if (_Monitor.ShowMonitor() == MonitorInforma.MSG_TYPE.NORMAL) _Monitor.AcionaTela(null);
            else MonitorJaAtivado = true;

			Menu_Game = true;
            _Menu._GenSom.PlayAudio(6);

            if (_TLApresenta) Fades[0].Show = true;
		}

		_Menu_Game = Menu_Game;
		_Menu.AtivandoMenu (Menu_Game);

		// Pause follows the menu, so opening it stops slot 1 of _TimeGame and the physics.
		Pause = Menu_Game;
	}

    public static void Chama_Menu2() {
        // Enters the paused menu state without changing Menu_Game or calling _Menu.AtivandoMenu,
        // unlike Chama_Menu1.
        _Monitor.AcionaTela(null);
        _Menu_Game = true;
        _Menu._GenSom.PlayAudio(6);
        Pause = true;
    }

    /// <summary>
    /// Cria o prefab com tela de Level Complete na cena, informando os parâmetros de referências
    /// para os caminhos da cena e offsets da câmera da scen
    /// </summary>
    /// <param name="jumpshow">Se não for a primeira instância, acionar este parametro</param>
    /// <param name="nxlevel">Referência do nome do level para acesso em Dados</param>
    /// <param name="nxscene">Referência do nome da cena do level</param>
    /// <param name="nxmap">Referência do mapa em Scene</param>
    /// <param name="ini">O posicionamento inicial do personagem ao carregar a cena</param>
    public static void LevelComplete(bool jumpshow, string nxlevel, string nxscene, int nxmap, bool ini) {
        GameObject obmdone = (GameObject)GameObject.Instantiate(Resources.Load("LevelComplete"));
        obmdone.name = "LevelComplet";
        obmdone.GetComponent<LevelDone>().Show = true;     
        // With jumpshow true the map data goes to AtvMapa; otherwise the music changes and the
        // level-complete screen gets the references. The game is paused in both cases.
        if (jumpshow) obmdone.GetComponent<LevelDone>().AtvMapa(nxlevel, nxscene, nxmap, ini);
        else {
            _GemMusic.MudaMusica(1);
            obmdone.GetComponent<LevelDone>().RecebeReferencias(nxlevel, nxscene, nxmap, ini);
        }

        Pause = true;
    }
	
	// Update is called once per frame
	void Update ()
	{        
		Tempo_Game ();
        AspectRate();

        if (!Pronto) {
            // Pronto is static and LoadSave clears it before loading, so this runs on the first
            // Update after each scene load; the return skips input and the countdown for that
            // frame.
            if (!Started) {
                Start();
            }
            
            Fades[4].GetComponent<GetReady>().Iniciar();
            
            Pronto = true;
            return;
        }
        
        PosCamera.x = _Camera.transform.position.x;
        PosCamera.y = _Camera.transform.position.y;

		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(!SemMenu) Chama_Menu1();
		}
        
		if(TmpLoadLevel > 0) {
			// The countdown uses slot 0, raw frame time, because the game stays paused while it
			// runs.
			TmpLoadLevel -= _TimeGame[0];
			if(TmpLoadLevel <= 0) {
				if (!MonitorJaAtivado) _Monitor.AcionaTela(null);
				MonitorJaAtivado = false;
				
				if(LoadSave) {
					Pronto = false;

					Fades[0].Show = true;
					Fades[0].Cor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
					// Loads the scene held by the current PlayerData, as set by Seleciona_Slot or
					// a level save.
					Application.LoadLevel(_ListGat._Dados.Cena);
				}				
				_Menu_Game = false;
				Pause = false;
			}
		}
	}

    void OnGUI() {
    }
}
