/*
 * Runs a timed, scripted map sequence before a level loads, then starts the load. ActiveMap builds
 * the label textures, picks a target point for the chosen map area, lays out a 40-by-4 grid of
 * blocks and resets the step counter Estad and its timer Temp. OnGUI then does all the work: it
 * advances Estad by timers through opening a frame, sweeping the block grid on, moving a crosshair
 * to the target, revealing labels and waiting for a key, and then closes everything in reverse.
 * The final step writes the next scene into the saved data, saves it and calls Main.CarregarNivel.
 * The SoundVol cached in Start supplies the sounds played between steps.
 */
using UnityEngine;
using static Tools;

public class MapShow : MonoBehaviour
{

    /// <summary>
    /// Set to true by ActiveMap and never cleared in this class. While it is false, OnGUI neither
    /// draws nor advances anything.
    /// </summary>
    private bool Show;
    private string _nxScene;
    /// <summary>
    /// Chooses the description text and target point in ActiveMap, for values 0 to 5. OnGUI draws
    /// _Imgs[MapArea + 2] as the pulsing area image, so areas 0 to 5 use images 2 to 7.
    /// </summary>
    public int MapArea;
    /// <summary>
    /// Indices 0, 1, 8 and 9 are drawn as frame layers, and 9 is also used for the blocks and the
    /// crosshair. Together with 2 to 7 for the areas, the array needs at least ten entries.
    /// </summary>
    public Texture2D[] _Imgs;
    /// <summary>
    /// Texture of the next level's name. _NXLevelTam holds its character count and sets the drawn
    /// width at 15 scaled units per character.
    /// </summary>
    private Texture2D _NXLevel;
    private bool _NXLevelShow;
    private float _NXLevelFade;
    private int _NXLevelTam;
    private Texture2D _Sector;
    private bool _SectorShow;
    /// <summary>
    /// Area description texture. _CrMapTam is its character count, and the drawn width is 10 scaled
    /// units per character.
    /// </summary>
    private Texture2D _CRMap;
    private int _CrMapTam;
    private bool _CRMapShow;
    private Texture2D _Analizing;
    private bool _AnalisShow;
    private float _AnalisFade;
    private Texture2D _Entra;
    private bool _EntraShow;

    /// <summary>
    /// Rectangle of the frame. It starts zero-sized at the screen centre, grows into a thin
    /// horizontal strip and then to full screen, and shrinks back the same way at the end.
    /// </summary>
    private Rect Altern;
    /// <summary>
    /// Time spent in the current step. Every step change resets it to 0, and each threshold in
    /// OnGUI is compared against it.
    /// </summary>
    private float Temp;
    /// <summary>
    /// Current step. Steps 0 to 9 and 11 to 15 have switch cases. Step 10 is handled after the
    /// switch and waits for a key. Step 16 has no handler, so the sequence stays idle there.
    /// </summary>
    private int Estad;
    /// <summary>
    /// Alpha of the _Imgs[9] overlay drawn over the frame. It starts at 1, fades to 0 during step 2
    /// and returns to 1 during step 13.
    /// </summary>
    private float CorTela;


    /// <summary>
    /// 160 blocks indexed as row * 40 + column, so one column spans indices c, c+40, c+80 and
    /// c+120.
    /// </summary>
    private BlocoImg[] _Bloc;
    private bool TargetShow;
    private bool BlocShow;
    /// <summary>
    /// Repeating 0-to-1 clock. It picks the flicker alpha of the grid layer and of the crosshair by
    /// which quarter of the cycle it is in.
    /// </summary>
    private float _GridFlip1;
    /// <summary>
    /// Scaled target point for the current map area. It stays (0,0) if MapArea has no case.
    /// </summary>
    private Vector2 _Local;
    /// <summary>
    /// First holds the crosshair's start point. Step 4 overwrites it with the remaining offset from
    /// the crosshair to _Local.
    /// </summary>
    private Vector2 _Origem;
    /// <summary>
    /// Crosshair centre, 2 by 2 scaled units. Only x and y change afterwards, and OnGUI stretches
    /// copies of it into full-screen lines.
    /// </summary>
    private Rect _Postarget;
    /// <summary>
    /// Repeating 0-to-1 clock for the pulse of the area image.
    /// </summary>
    private float MapAreaFlick;
    private bool MapAreaShow;
    /// <summary>
    /// When true, step 15 stores the scene without adding 1 to LevelsDone.
    /// </summary>
    private bool IniciarPartida;
    private SoundVol _GenSom;

    /// <summary>
    /// Reports whether ActiveMap has started the sequence. It stays true after the sequence
    /// finishes, because Show is never set false here.
    /// </summary>
    public bool Actived()
    {
        return Show;
    }

    /// <summary>
    /// Resets the sequence and starts it on the next OnGUI. It needs Main._FCMen, Main._GemMusic
    /// and Main.AspRate to be ready. nxlevel must not be null, because its Length is read.
    /// </summary>
    public void ActiveMap(string nxlevel, string nxscene, int nxmap, bool iniciar)
    {
        Main._GemMusic.RunMusic(false);
        Main._GemMusic.MudaMusica(2);
        _GridFlip1 = 0;

        // Main._FCMen.CriaFrase turns each text into the Texture2D that OnGUI draws for that
        // label.
        _NXLevel = Main._FCMen.CriaFrase("_");
        _Analizing = Main._FCMen.CriaFrase("analyzing...");
        _Entra = Main._FCMen.CriaFrase("entering in...");

        _Sector = Main._FCMen.CriaFrase("sector:");
        _NXLevel = Main._FCMen.CriaFrase(nxlevel);
        // For example, a 7-character name gives a width of 7 * 15 = 105 units, times AspRate.x.
        _NXLevelTam = nxlevel.Length;
        _nxScene = nxscene;
        MapArea = nxmap;
        IniciarPartida = iniciar;
        _Local = new Vector2(0, 0);

        // Each case sets the description texture and a target point in design coordinates scaled
        // by AspRate. For example, case 3 with AspRate (1.5, 1.2) gives (1039.5, 513.6). Any other
        // value leaves _Local at (0,0) and _CRMap unchanged.
        switch (MapArea)
        {
            case 0://CRD
                string _CrD = " -data processing center";
                _CRMap = Main._FCMen.CriaFrase(_CrD);
                _Local.x = 476 * Main.AspRate.x;
                _Local.y = 295 * Main.AspRate.y;
                // The length includes the leading space and dash. For example, " -power plant" has
                // 13 characters, which gives a label 130 units wide before scaling.
                _CrMapTam = _CrD.Length;
                break;
            case 1://CII
                string _CII = " -recycling industry";
                _CRMap = Main._FCMen.CriaFrase(_CII);
                _Local.x = 543 * Main.AspRate.x;
                _Local.y = 368 * Main.AspRate.y;
                _CrMapTam = _CII.Length;
                break;
            case 2://CRC
                string _CRC = " -routing and communication station";
                _CRMap = Main._FCMen.CriaFrase(_CRC);
                _Local.x = 425 * Main.AspRate.x;
                _Local.y = 511 * Main.AspRate.y;
                _CrMapTam = _CRC.Length;
                break;
            case 3://USINA
                string _Usina = " -power plant";
                _CRMap = Main._FCMen.CriaFrase(_Usina);
                _Local.x = 693 * Main.AspRate.x;
                _Local.y = 428 * Main.AspRate.y;
                _CrMapTam = _Usina.Length;
                break;
            case 4://Fabrica
                string _Fabrica = " -industrial park";
                _CRMap = Main._FCMen.CriaFrase(_Fabrica);
                _Local.x = 560 * Main.AspRate.x;
                _Local.y = 112 * Main.AspRate.y;
                _CrMapTam = _Fabrica.Length;
                break;
            case 5://AC
                string _AC = " -deposit of armaments and garrison";
                _CRMap = Main._FCMen.CriaFrase(_AC);
                _Local.x = 246 * Main.AspRate.x;
                _Local.y = 250 * Main.AspRate.y;
                _CrMapTam = _AC.Length;
                break;
        }

        // The frame starts as a zero-sized rectangle at the centre. Screen.width / 2 is integer
        // division, so a width of 1025 gives 512.
        Altern = new Rect(0, 0, 0, 0);
        Altern.x = Screen.width / 2;
        Altern.y = Screen.height / 2;
        // The crosshair starts at the same centre point as the frame.
        _Postarget.y = Altern.y;
        _Postarget.x = Altern.x;
        _Postarget.width = 2 * Main.AspRate.x;
        _Postarget.height = 2 * Main.AspRate.y;

        _Origem = new Vector2(_Postarget.x, _Postarget.y);
        // Sets step 0, the timer and full overlay alpha, so a new call restarts the sequence from
        // the beginning.
        Estad = 0;
        Show = true;
        Temp = 0;
        CorTela = 1;

        // 40 columns by 4 rows. Steps 3 and 12 rely on this layout when they address one column
        // across all rows.
        _Bloc = new BlocoImg[40 * 4];
        _AnalisFade = 0;
        _NXLevelFade = 0;

        int x = 0;
        int y = 0;
        //16.5 | 13.5
        float tW = 16.5f * Main.AspRate.x;
        float tH = 13.5f * Main.AspRate.y;
        float sW = 18 * Main.AspRate.x;
        float sH = 15 * Main.AspRate.y;
        float uW = 15 * Main.AspRate.y;
        float vW = 5 * Main.AspRate.x;

        // Fills the grid row by row. For example, a = 41 gives column 1, row 1, at x = sW + vW and
        // y = sH + uW.
        for (int a = 0; a < 160; a++)
        {
            _Bloc[a] = new BlocoImg(new Rect(x * sW + vW, y * sH + uW, tW, tH));
            x++;
            if (x >= 40)
            {
                x = 0;
                y++;
            }
        }

    }


    // Use this for initialization
    void Start()
    {
        // Caches the SoundVol on this GameObject. OnGUI uses it to play clip 3 when step 1 ends
        // and clip 4 when step 12 ends.
        TargetShow = false;
        _GenSom = GetComponent<SoundVol>();
    }

    // Update is called once per frame
    void Update()
    {


    }

    private void ConstroiBloco(int vl)
    {

    }

    /// <summary>
    /// All animation state advances here, not in Update. Since OnGUI runs more than once per
    /// frame, timers add _TimeGame[2] on the Repaint event only.
    /// </summary>
    void OnGUI()
    {
        // Nothing is drawn or advanced until Main reports ready and ActiveMap has set Show.
        if (Main.Pronto)
            if (Show)
            {
                // Wraps to 0 once it reaches 1, so the flicker pattern repeats once per unit of
                // TempoGUI(2) time.
                _GridFlip1 += Main.TempoGUI(2);
                if (_GridFlip1 >= 1)
                {
                    _GridFlip1 = 0;
                }

                // All step thresholds below are compared against this one accumulated timer.
                Temp += Main.TempoGUI(2);
                switch (Estad)
                {
                    // Step 0 waits 2.75, then turns the frame into a strip 8 scaled units tall,
                    // centred vertically.
                    case 0:
                        if (Temp >= 2.75f)
                        {
                            Estad++;
                            Temp = 0;
                            Altern.height = Main.AspRate.y * 8;
                            Altern.y = Screen.height / 2 - Altern.height / 2;
                        }
                        break;
                    case 1:
                        // Step 1 widens the strip linearly about the centre. For example, Temp
                        // 0.625 gives half the screen width. At 1.25 the width snaps to exactly
                        // full, because the last increment can overshoot, and clip 3 plays.
                        Altern.width = (Temp / 1.25f) * Screen.width;
                        Altern.x = Screen.width / 2 - Altern.width / 2;
                        if (Temp >= 1.25f)
                        {
                            Altern.width = Screen.width;
                            Altern.x = 0;
                            Estad++;
                            Temp = 0;
                            _GenSom.PlayAudio(3);
                        }
                        break;
                    case 2:
                        // Step 2 opens the frame to full height while the overlay fades. For
                        // example, at Temp 1 the height is half the screen and CorTela is 0.5. At
                        // 2 the frame is set to full size and the block grid becomes visible.
                        Altern.height = (Temp / 2) * Screen.height;
                        Altern.y = Screen.height / 2 - Altern.height / 2;
                        CorTela = 1 - Temp / 2;
                        if (Temp >= 2)
                        {
                            Altern.height = Screen.height;
                            Altern.y = 0;
                            Estad++;
                            Temp = 0;
                            BlocShow = true;
                        }
                        break;
                    case 3:
                        // Step 3 picks the column from the tenths of Temp, rounded down and capped
                        // at 39. For example, Temp 2.35 gives w = 23, which turns on blocks 23,
                        // 63, 103 and 143. Each column is switched on in the frame that reaches
                        // its tenth.
                        int w = 0;
                        if (Temp >= 3.9f)
                            w = 39;
                        else
                            if (Temp >= 3.8f)
                            w = 38;
                        else
                            if (Temp >= 3.7f)
                            w = 37;
                        else
                            if (Temp >= 3.6f)
                            w = 36;
                        else
                            if (Temp >= 3.5f)
                            w = 35;
                        else
                            if (Temp >= 3.4f)
                            w = 34;
                        else
                            if (Temp >= 3.3f)
                            w = 33;
                        else
                            if (Temp >= 3.2f)
                            w = 32;
                        else
                            if (Temp >= 3.1f)
                            w = 31;
                        else
                            if (Temp >= 3f)
                            w = 30;
                        else
                            if (Temp >= 2.9f)
                            w = 29;
                        else
                            if (Temp >= 2.8f)
                            w = 28;
                        else
                            if (Temp >= 2.7f)
                            w = 27;
                        else
                            if (Temp >= 2.6f)
                            w = 26;
                        else
                            if (Temp >= 2.5f)
                            w = 25;
                        else
                            if (Temp >= 2.4f)
                            w = 24;
                        else
                            if (Temp >= 2.3f)
                            w = 23;
                        else
                            if (Temp >= 2.2f)
                            w = 22;
                        else
                            if (Temp >= 2.1f)
                            w = 21;
                        else
                            if (Temp >= 2f)
                            w = 20;
                        else
                            if (Temp >= 1.9f)
                            w = 19;
                        else
                            if (Temp >= 1.8f)
                            w = 18;
                        else
                            if (Temp >= 1.7f)
                            w = 17;
                        else
                            if (Temp >= 1.6f)
                            w = 16;
                        else
                            if (Temp >= 1.5f)
                            w = 15;
                        else
                            if (Temp >= 1.4f)
                            w = 14;
                        else
                            if (Temp >= 1.3f)
                            w = 13;
                        else
                            if (Temp >= 1.2f)
                            w = 12;
                        else
                            if (Temp >= 1.1f)
                            w = 11;
                        else
                            if (Temp >= 1f)
                            w = 10;
                        else
                            if (Temp >= 0.9f)
                            w = 9;
                        else
                            if (Temp >= 0.8f)
                            w = 8;
                        else
                            if (Temp >= 0.7f)
                            w = 7;
                        else
                            if (Temp >= 0.6f)
                            w = 6;
                        else
                            if (Temp >= 0.5f)
                            w = 5;
                        else
                            if (Temp >= 0.4f)
                            w = 4;
                        else
                            if (Temp >= 0.3f)
                            w = 3;
                        else
                            if (Temp >= 0.2f)
                            w = 2;
                        else
                            if (Temp >= 0.1f)
                            w = 1;
                        // The same column in all four rows, at offsets of one row (40) each.
                        _Bloc[w].AtvBloco(true);
                        _Bloc[w + 40].AtvBloco(true);
                        _Bloc[w + 80].AtvBloco(true);
                        _Bloc[w + 120].AtvBloco(true);
                        // After 4, the crosshair and the "analyzing..." label appear.
                        if (Temp >= 4)
                        {
                            Estad++;
                            Temp = 0;
                            TargetShow = true;
                            _AnalisShow = true;
                        }
                        break;
                    // Step 4 holds the crosshair at the centre for 2 before its path is computed.
                    case 4:
                        //Ajusta target 
                        if (Temp >= 2)
                        {
                            Temp = 0;
                            Estad++;
                            // The offset to travel. For example, a crosshair at (512, 384) with a
                            // target at (476, 295) gives (-36, -89).
                            _Origem = _Local - new Vector2(_Postarget.x, _Postarget.y);

                        }
                        break;
                    case 5:
                        // Step 5 adds offset * tick / 3.5 on each tick, so over 3.5 units of Temp
                        // the additions sum to the whole offset. For example, -36 moves about
                        // -10.3 per unit. The snap to _Local at the end removes any leftover.
                        _Postarget.x += (_Origem.x * Main.TempoGUI(2)) / 3.5f;
                        _Postarget.y += (_Origem.y * Main.TempoGUI(2)) / 3.5f;
                        if (Temp >= 3.5f)
                        {
                            Estad++;
                            _Postarget.y = _Local.y;
                            _Postarget.x = _Local.x;
                            Temp = 0;
                        }
                        break;
                    // Step 6 holds for 1.5, then swaps the analyzing label for "sector:" and
                    // starts the area pulse.
                    case 6:
                        if (Temp >= 1.5f)
                        {
                            Estad++;
                            Temp = 0;
                            _AnalisShow = false;
                            _SectorShow = true;
                            MapAreaShow = true;
                        }
                        break;
                    // Steps 7, 8 and 9 each wait 2.5 and then reveal, in turn, the area
                    // description, "entering in..." and the blinking level name.
                    case 7:
                        if (Temp >= 2.5f)
                        {
                            Estad++;
                            Temp = 0;
                            _CRMapShow = true;
                        }
                        break;
                    case 8:
                        if (Temp >= 2.5f)
                        {
                            Estad++;
                            Temp = 0;
                            _EntraShow = true;
                        }
                        break;
                    case 9:
                        if (Temp >= 2.5f)
                        {
                            Estad++;
                            Temp = 0;
                            _NXLevelShow = true;
                            _NXLevelFade = 0;

                        }
                        break;
                    // Step 11 is reached only through the key check after the switch. It pauses
                    // 1.5 before the grid is cleared.
                    case 11:
                        if (Temp >= 1.5f)
                        {
                            Estad++;
                            Temp = 0;
                        }
                        break;
                    case 12:
                        // Step 12 mirrors step 3 with AtvBloco(false), hiding the columns left to
                        // right by the tenths of Temp. It lasts until 4.5 and then plays clip 4.
                        int r = 0;
                        if (Temp >= 3.9f)
                            r = 39;
                        else
                            if (Temp >= 3.8f)
                            r = 38;
                        else
                            if (Temp >= 3.7f)
                            r = 37;
                        else
                            if (Temp >= 3.6f)
                            r = 36;
                        else
                            if (Temp >= 3.5f)
                            r = 35;
                        else
                            if (Temp >= 3.4f)
                            r = 34;
                        else
                            if (Temp >= 3.3f)
                            r = 33;
                        else
                            if (Temp >= 3.2f)
                            r = 32;
                        else
                            if (Temp >= 3.1f)
                            r = 31;
                        else
                            if (Temp >= 3f)
                            r = 30;
                        else
                            if (Temp >= 2.9f)
                            r = 29;
                        else
                            if (Temp >= 2.8f)
                            r = 28;
                        else
                            if (Temp >= 2.7f)
                            r = 27;
                        else
                            if (Temp >= 2.6f)
                            r = 26;
                        else
                            if (Temp >= 2.5f)
                            r = 25;
                        else
                            if (Temp >= 2.4f)
                            r = 24;
                        else
                            if (Temp >= 2.3f)
                            r = 23;
                        else
                            if (Temp >= 2.2f)
                            r = 22;
                        else
                            if (Temp >= 2.1f)
                            r = 21;
                        else
                            if (Temp >= 2f)
                            r = 20;
                        else
                            if (Temp >= 1.9f)
                            r = 19;
                        else
                            if (Temp >= 1.8f)
                            r = 18;
                        else
                            if (Temp >= 1.7f)
                            r = 17;
                        else
                            if (Temp >= 1.6f)
                            r = 16;
                        else
                            if (Temp >= 1.5f)
                            r = 15;
                        else
                            if (Temp >= 1.4f)
                            r = 14;
                        else
                            if (Temp >= 1.3f)
                            r = 13;
                        else
                            if (Temp >= 1.2f)
                            r = 12;
                        else
                            if (Temp >= 1.1f)
                            r = 11;
                        else
                            if (Temp >= 1f)
                            r = 10;
                        else
                            if (Temp >= 0.9f)
                            r = 9;
                        else
                            if (Temp >= 0.8f)
                            r = 8;
                        else
                            if (Temp >= 0.7f)
                            r = 7;
                        else
                            if (Temp >= 0.6f)
                            r = 6;
                        else
                            if (Temp >= 0.5f)
                            r = 5;
                        else
                            if (Temp >= 0.4f)
                            r = 4;
                        else
                            if (Temp >= 0.3f)
                            r = 3;
                        else
                            if (Temp >= 0.2f)
                            r = 2;
                        else
                            if (Temp >= 0.1f)
                            r = 1;
                        _Bloc[r].AtvBloco(false);
                        _Bloc[r + 40].AtvBloco(false);
                        _Bloc[r + 80].AtvBloco(false);
                        _Bloc[r + 120].AtvBloco(false);
                        if (Temp >= 4.5f)
                        {
                            Estad++;
                            Temp = 0;
                            _GenSom.PlayAudio(4);
                        }
                        break;
                    case 13:
                        // Step 13 reverses step 2. At Temp 1 the height is half the screen and
                        // CorTela is 0.5. It ends as the thin centred strip again.
                        Altern.height = Screen.height - (Screen.height * (Temp / 2));
                        Altern.y = Screen.height / 2 - Altern.height / 2;
                        CorTela = Temp / 2;
                        if (Temp >= 2)
                        {

                            Altern.height = Main.AspRate.y * 8;
                            Altern.y = Screen.height / 2 - Altern.height / 2;
                            Estad++;
                            Temp = 0;
                        }
                        break;
                    case 14:
                        // Step 14 reverses step 1. The width shrinks to zero, and then both sizes
                        // are set to 0 so the frame disappears.
                        Altern.width = Screen.width - (Screen.width * (Temp / 1.25f));
                        Altern.x = Screen.width / 2 - Altern.width / 2;
                        if (Temp >= 1.25f)
                        {
                            Altern.width = 0;
                            Altern.height = 0;
                            Estad++;
                            Temp = 0;
                        }
                        break;
                    case 15:
                        // Step 15 waits 1, stores the next scene name in Main._ListGat._Dados,
                        // adds 1 to LevelsDone unless IniciarPartida is set, saves through
                        // Dados.Registrar_SaveGeral and calls Main.CarregarNivel. Estad then
                        // becomes 16, which has no case, so this runs once.
                        if (Temp >= 1f)
                        {
                            Main._ListGat._Dados.Cena = _nxScene;
                            if (!IniciarPartida)
                            {
                                Main._ListGat._Dados.LevelsDone += 1;
                            }

                            Dados.Registrar_SaveGeral(true, Main._ListGat._Dados);
                            Main.CarregarNivel();

                            Estad++;
                            Temp = 0;
                        }
                        break;
                }
                // Step 10 has no case in the switch, so the sequence waits here until Input.anyKey
                // reports a key held. It then hides every label, the crosshair and the area pulse,
                // and moves to step 11.
                if (Estad == 10)
                {
                    if (Input.anyKey)
                    {
                        Estad++;
                        _NXLevelShow = false;
                        _EntraShow = false;
                        _CRMapShow = false;
                        _SectorShow = false;
                        TargetShow = false;
                        MapAreaShow = false;
                        Temp = 0;
                    }
                }

                // Draw order on each call: the full-screen background _Imgs[8], the frame
                // _Imgs[1], _Imgs[0] with a faint flicker, and then the _Imgs[9] overlay at
                // CorTela alpha. The optional layers follow.
                GUI.depth = 12;
                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), _Imgs[8]);
                GUI.depth = 11;
                GUI.DrawTexture(Altern, _Imgs[1]);
                //For Flicker
                if (_GridFlip1 < .25f)
                {
                    GUI.color = new Color(1, 1, 1, 0.05f);
                }
                else
                    if (_GridFlip1 < .5f)
                {
                    GUI.color = new Color(1, 1, 1, 0.075f);
                }
                else
                        if (_GridFlip1 < .75f)
                {
                    GUI.color = new Color(1, 1, 1, 0.065f);
                }
                else
                {
                    GUI.color = new Color(1, 1, 1, 0.06f);
                }
                GUI.depth = 9;
                GUI.DrawTexture(Altern, _Imgs[0]);
                GUI.depth = 7;
                // GUI.color stays in effect for every later draw in this call until it is assigned
                // again.
                GUI.color = new Color(1, 1, 1, CorTela);
                GUI.DrawTexture(Altern, _Imgs[9]);
                //For Flicker
                if (MapAreaShow)
                {
                    GUI.depth = 8;
                    // Triangle pulse. Alpha rises with the clock up to 0.5, then falls as 1 minus
                    // the clock, so both 0.25 and 0.75 give 0.25. The clock wraps once it passes
                    // 1.
                    MapAreaFlick += Main.TempoGUI(2);
                    float alfa = MapAreaFlick;
                    if (MapAreaFlick < .5f)
                    {
                        GUI.color = new Color(1, 1, 1, alfa);
                    }
                    else
                    {
                        alfa = 1 - alfa;
                        GUI.color = new Color(1, 1, 1, alfa);
                    }
                    if (MapAreaFlick > 1)
                    {
                        MapAreaFlick = 0;
                    }
                    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), _Imgs[MapArea + 2]);
                }

                if (BlocShow)
                {
                    // Each block draws itself through ShowBloco, given 6 and the _Imgs[9] texture.
                    for (int c = 0; c < 160; c++)
                    {
                        _Bloc[c].ShowBloco(6, _Imgs[9]);
                    }
                }

                if (_AnalisShow)
                {
                    GUI.depth = 5;
                    // Red label alpha. At fade 0.2 it is 1.45, and at 0.7 it is 1.75 - 0.7 = 1.05.
                    // The fade wraps once it passes 1.
                    _AnalisFade += Main.TempoGUI(2);
                    float alfa = _AnalisFade;
                    if (_AnalisFade < .5f)
                    {
                        alfa += 1.25f;
                        GUI.color = new Color(1, 0, 0, alfa);
                    }
                    else
                    {
                        alfa = 1.75f - alfa;
                        GUI.color = new Color(1, 0, 0, alfa);
                    }
                    if (_AnalisFade > 1)
                    {
                        _AnalisFade = 0;
                    }
                    GUI.DrawTexture(new Rect()
                    {
                        x = 35 * Main.AspRate.x,
                        y = 20 * Main.AspRate.y,
                        width = 180 * Main.AspRate.x,
                        height = 30 * Main.AspRate.y
                    }, _Analizing);
                }

                // The area description is nested here, so it only appears while "sector:" is
                // shown.
                if (_SectorShow)
                {
                    GUI.color = new Color(1, 0, 0, 1.75f);
                    GUI.depth = 5;
                    GUI.DrawTexture(new Rect()
                    {
                        x = 30 * Main.AspRate.x,
                        y = 20 * Main.AspRate.y,
                        width = 105 * Main.AspRate.x,
                        height = 30 * Main.AspRate.y
                    }, _Sector);

                    if (_CRMapShow)
                    {
                        GUI.color = new Color(1, 1, 1, 1.75f);
                        GUI.DrawTexture(new Rect()
                        {
                            x =  10 * Main.AspRate.x,
                            y = 42 * Main.AspRate.y,
                            width = _CrMapTam * 10 * Main.AspRate.x,
                            height = 20 * Main.AspRate.y
                        }, _CRMap);
                    }
                }
                 
                // The level name is nested here, so it only appears with "entering in...".
                if (_EntraShow)
                {
                    GUI.color = new Color(1, 0, 0, 1.75f);
                    GUI.depth = 5;
                    GUI.DrawTexture(new Rect()
                    {
                        x = 300 * Main.AspRate.x,
                        y = 20 * Main.AspRate.y,
                        width = 210 * Main.AspRate.x,
                        height = 30 * Main.AspRate.y
                    }, _Entra);

                    if (_NXLevelShow)
                    {

                        // Blinks yellow: half alpha for the first half of each cycle and full for
                        // the second.
                        _NXLevelFade += Main.TempoGUI(2);
                        if (_NXLevelFade < .5f)
                        {
                            GUI.color = new Color(1, 1, 0, 0.5f);
                        }
                        else
                        {
                            GUI.color = new Color(1, 1, 0, 1.75f);
                        }
                        if (_NXLevelFade > 1)
                        {
                            _NXLevelFade = 0;
                        }
                        GUI.DrawTexture(new Rect()
                        {
                            x = 300 * Main.AspRate.x,
                            y = 42 * Main.AspRate.y,
                            width = _NXLevelTam * 15 * Main.AspRate.x,
                            height = 30 * Main.AspRate.y
                        }, _NXLevel);
                    }

                }

                // Crosshair: one full-height strip at _Postarget.x and one full-width strip at
                // _Postarget.y, both drawn with _Imgs[9], alternating alpha 0.35 and 0.25 each
                // quarter of _GridFlip1.
                if (TargetShow)
                {
                    GUI.depth = 6;
                    // Rect is a struct, so copia is a separate value and changing it leaves
                    // _Postarget untouched.
                    Rect copia = _Postarget;
                    copia.y = 0;
                    copia.height = Screen.height;
                    if (_GridFlip1 < .25f)
                    {
                        GUI.color = new Color(1, 1, 1, 0.35f);
                    }
                    else
                        if (_GridFlip1 < .5f)
                    {
                        GUI.color = new Color(1, 1, 1, 0.25f);
                    }
                    else
                            if (_GridFlip1 < .75f)
                    {
                        GUI.color = new Color(1, 1, 1, 0.35f);
                    }
                    else
                    {
                        GUI.color = new Color(1, 1, 1, 0.25f);
                    }
                    GUI.DrawTexture(copia, _Imgs[9]);
                    copia = _Postarget;
                    copia.x = 0;
                    copia.width = Screen.width;
                    GUI.DrawTexture(copia, _Imgs[9]);
                }
            }
    }
}
