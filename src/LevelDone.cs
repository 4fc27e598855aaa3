/*
 * Runs the end-of-level results panel. Once Show is set, Update calls Atv_Show, which on its
 * second call does three things in order: it turns the level number and the stats held in
 * Main._ListGat._Average into text textures, shows the backdrop sprites, and then clears those
 * stats. OnGUI then reveals the title and one stat row at a time on a timer, with each label first
 * and its value shortly after, and a blinking cursor after the last text drawn. Fogo1 releases
 * step the reveal forward, and past Es_ItemSel 7 they set MapaFase. While MapaFase is set and
 * _MapShow.Actived() is false, Update hides the sprites and passes the stored next level, scene,
 * map and start flag to _MapShow.ActiveMap.
 */
using UnityEngine;

public class LevelDone: MonoBehaviour {
    public Texture2D    Tarja;
    public bool         Show;
    /// <summary>
    /// Update and Atv_Show index _Expl[0] to _Expl[2] directly, so it needs at least three sprites;
    /// _Fum needs at least one.
    /// </summary>
    public GUISprite[]  _Expl;
    public GUISprite[]  _Fum;
    public GUISprite    _SecPlan;
    public MapShow      _MapShow;

    private SoundVol    _GenSom;
    /// <summary>
    /// Index of the _Expl sprite now shown; Update cycles it 0, 1, 2, 0.
    /// </summary>
    private int         Frame;
    /// <summary>
    /// Counts Atv_Show calls: 0 before the first, 1 before the second (which builds everything),
    /// and 2 afterwards, when calls do nothing.
    /// </summary>
    private int         pulaframe;
    private Texture2D   LevelName;
    private Texture2D[] TimeDone;
    private Texture2D[] GotItens;
    private Texture2D[] EnemysDown;
    private Texture2D[] Secrets;
    private Texture2D[] Defeats;
    private Texture2D   _Cursor;
    /// <summary>
    /// Sub-step of the current row: 0 shows only its label, above 0 also its value. It starts at 1,
    /// so the first timeout wraps it to 0 and moves Es_ItemSel from -1 to 0.
    /// </summary>
    private int         Es_Estado;
    /// <summary>
    /// Highest row revealed. -2 keeps OnGUI idle until Atv_Show has built the textures, and -1
    /// shows only the cursor. 0 is the level name, and 1 to 5 are enemies, items, secrets, losses
    /// and time. 6 and 7 only count Fogo1 releases before MapaFase.
    /// </summary>
    private int         Es_ItemSel;
    /// <summary>
    /// Countdown to the next reveal step, reduced by Main.TempoGUI(2) in OnGUI; 7.5 is the wait
    /// before the title appears.
    /// </summary>
    private float       Es_TmpEst;
    /// <summary>
    /// Screen margin scaled by Main.AspRate; OnGUI also uses it as the unit for row indent and
    /// spacing.
    /// </summary>
    private Vector2     PosWord;
    private float       TmpCursor;
    /// <summary>
    /// Once true, OnGUI stops drawing, and Update stops cycling explosions and opens the map
    /// instead.
    /// </summary>
    private bool        MapaFase;
    private string      NxLevel;
    private string      NxScene;
    private int         NxMap;
    private bool        IniPartida;

    // Use this for initialization
    private void Start () {
        pulaframe=0;
        Es_Estado  = 1;
        Es_ItemSel = -2;
        Es_TmpEst  = 7.5f;
        _GenSom    = GetComponent<SoundVol>();
    }
    
    /// <summary>
    /// Stores the target later passed to _MapShow.ActiveMap, without setting MapaFase, so the
    /// results sequence still plays first.
    /// </summary>
    public void RecebeReferencias(string nxl, string nxs, int mp, bool ini)
    {
        NxLevel    = nxl;
        NxScene    = nxs;
        NxMap      = mp;
        IniPartida = ini;
    }

    /// <summary>
    /// Like RecebeReferencias, but also sets MapaFase, so OnGUI skips the results and Update hands
    /// over to the map on its next pass while Show is true.
    /// </summary>
    public void AtvMapa(string nxl, string nxsc, int map, bool ini)
    {
        MapaFase=true;
        NxLevel = nxl;
        NxScene = nxsc;
        NxMap = map;
        IniPartida = ini;
    }

    public void Atv_Show()
    {
        // The first call only advances pulaframe, so textures and sprites are set up one call
        // later; later calls match neither branch.
        if (pulaframe==1)
        {
            Es_ItemSel = -1;
            PosWord    = new Vector2(0f,0f);
            // Example: AspRate (1, 1) gives a 25 by 25 margin, and the level name is drawn at (25,
            // 25).
            PosWord.x  = 25f*Main.AspRate.x;
            PosWord.y  = 25f*Main.AspRate.y;
            Frame     = 0;
            Show      = true;

            _Cursor    = Main._FCMen.CriaFrase("_");
            LevelName  = Main._FCMen.CriaFrase("level "+Main._LevelCurrent+" "+"finalized!");
        
            TimeDone = new Texture2D[2];
            TimeDone[0] = Main._FCMen.CriaFrase("time =           ");
            TimeDone[1] = Main._FCMen.CriaFrase(Tools.TempoConvert(Main._ListGat._Average.TimeLevel));

            GotItens = new Texture2D[2];
            GotItens[0]=Main._FCMen.CriaFrase("itens =          ");
            GotItens[1]=Main._FCMen.CriaFrase(Main._ListGat._Average.Get_Itens+"");

            EnemysDown = new Texture2D[2];
            EnemysDown[0] = Main._FCMen.CriaFrase("fallen enemies = ");
            EnemysDown[1] = Main._FCMen.CriaFrase(Main._ListGat._Average.EnemyKills+"");

            Secrets = new Texture2D[2];
            Secrets[0] = Main._FCMen.CriaFrase("secrets =        ");
            Secrets[1] = Main._FCMen.CriaFrase(Main._ListGat._Average.SecretsFound+"");

            Defeats = new Texture2D[2];
            Defeats[0] = Main._FCMen.CriaFrase("losses =         ");
            Defeats[1] = Main._FCMen.CriaFrase(Main._ListGat._Average.Defeats+"");

            GetComponent<GUISprite>().Show=true;
            _SecPlan.Show     =true;
            _Expl[0].Show       =true;
            // _Expl[0] is made opaque, so when MapaFase is not set, the same Update that made this
            // call hides it at once and shows _Expl[1].
            _Expl[0].Cor=new Color(1f,1f,1f,1f);
            _Expl[1].Show=true;
            _Expl[2].Show=true;
            _Fum[0].Show=true;
            // Must stay after the stat textures above are built, since they read from the same
            // _Average that this clears.
            Main._ListGat._Average.Erase_Average();
            pulaframe++;
        } else if (pulaframe==0) {
            pulaframe++;
        }
    }

    // Update is called once per frame
    private void Update () {
        // Show must already be true, set from outside, for Atv_Show or anything else here to run.
        if (Main.Pronto && Show)        
        {
            Atv_Show();

            // Each explosion sprite gives way to the next once its colour reads fully opaque.
            if (_Expl[Frame].Cor.a >= 1f && !MapaFase)
            {
                _Expl[Frame].Show=false;
                Frame++;
                if (Frame>2)
                {
                    Frame=0;
                }
                _Expl[Frame].Show=true;
            } else if (MapaFase && !_MapShow.Actived()) {
                GetComponent<GUISprite>().Show=false;
                _SecPlan.Show     =false;
                _Expl[0].Show       =false;
                _Expl[0].Cor=new Color(1f,1f,1f,0f);
                _Expl[1].Cor=new Color(1f,1f,1f,0f);
                _Expl[2].Cor=new Color(1f,1f,1f,0f);
                _Expl[1].Show=false;
                _Expl[2].Show=false;
                _Fum[0].Show=false;

                _MapShow.ActiveMap(NxLevel, NxScene, NxMap, IniPartida);
            }
        }
    }

    private void OnGUI()
    {
        // OnGUI runs once per GUI event rather than once per frame. The countdowns and the fire
        // check below act on the Repaint event only.
        if (Main.Pronto && Es_ItemSel > -2 && !MapaFase)
        {       
            // COrig carries position between rows: x and y build up, and each row overwrites width
            // and height. tam holds an unscaled width that the cursor uses to sit right of the
            // last text drawn.
            Rect COrig = new Rect(PosWord.x, PosWord.y, 0f,0f);
            float tam = 0f;

            if (Es_ItemSel >= 0)
            {
                tam=LevelName.width;
                // The title is drawn at 1/1.25 of its texture size and the rows below at 1/1.4,
                // both scaled by AspRate.y. Tarja goes underneath each text in translucent black.
                COrig.width=LevelName.width/1.25f*Main.AspRate.y;
                COrig.height=LevelName.height/1.25f*Main.AspRate.y;
                GUI.color=new Color(0f,0f,0f,0.50f);
                GUI.depth=10;
                GUI.DrawTexture(COrig, Tarja);                              
                GUI.depth=9;
                GUI.color=new Color(1f,0f,0f,1.50f);
                GUI.DrawTexture(COrig, LevelName);
            }

            // Rows are indented to twice the margin, so with AspRate (1, 1) x becomes 50.
            COrig.x=COrig.x+PosWord.x;
            tam=tam+PosWord.x;

            if (Es_ItemSel >= 1)
            {
                // Row offsets in margin units are 4.125 below the title, 2 between stat rows and 3
                // before the time row. With a 25 margin this puts the rows at y 128.125, 178.125,
                // 228.125, 278.125 and 353.125.
                COrig.y=COrig.y+PosWord.y*4.125f;
                tam=EnemysDown[0].width;
                COrig.width=EnemysDown[0].width/1.4f*Main.AspRate.y;
                COrig.height=EnemysDown[0].height/1.4f*Main.AspRate.y;
                GUI.color=new Color(0f,0f,0f,0.50f);
                GUI.depth=10;
                GUI.DrawTexture(COrig, Tarja);                              
                GUI.depth=9;
                GUI.color=new Color(1f,0f,0f,1.50f);
                GUI.DrawTexture(COrig, EnemysDown[0]);
                // The value appears once this row's sub-step passes 0, or at once if a later row
                // is already showing.
                if (Es_Estado>0 || Es_ItemSel>1)
                {
                    // The value sits right after the scaled label. Example: with a 25 margin,
                    // AspRate (1, 1) and a 140-pixel label, x is 50 + 100 = 150.
                    COrig.x=PosWord.x*2f+tam/1.4f*Main.AspRate.y;
                    // Raw width of label, value and one margin; the cursor code scales it to land
                    // right of the value.
                    tam=EnemysDown[0].width+EnemysDown[1].width+PosWord.x;
                    COrig.width=EnemysDown[1].width/1.4f*Main.AspRate.y;
                    COrig.height=EnemysDown[1].height/1.4f*Main.AspRate.y;
                    GUI.color=new Color(0f,0f,0f,0.50f);
                    GUI.depth=10;
                    GUI.DrawTexture(COrig, Tarja);                              
                    GUI.depth=9;
                    GUI.color=new Color(1f,0f,0f,1.75f);
                    GUI.DrawTexture(COrig, EnemysDown[1]);
                    // Puts x back at the row indent for the next row.
                    COrig.x=PosWord.x*2f;
                }
            }

            if (Es_ItemSel >= 2)
            {
                COrig.y=COrig.y+PosWord.y*2.0f;
                tam=GotItens[0].width;
                COrig.width=GotItens[0].width/1.4f*Main.AspRate.y;
                COrig.height=GotItens[0].height/1.4f*Main.AspRate.y;
                GUI.color=new Color(0f,0f,0f,0.50f);
                GUI.depth=10;
                GUI.DrawTexture(COrig, Tarja);                              
                GUI.depth=9;
                GUI.color=new Color(1f,0f,0f,1.50f);
                GUI.DrawTexture(COrig, GotItens[0]);
                if (Es_Estado>0 || Es_ItemSel>2)
                {
                    COrig.x=PosWord.x*2f+tam/1.4f*Main.AspRate.y;
                    tam=GotItens[0].width+GotItens[1].width+PosWord.x;
                    COrig.width=GotItens[1].width/1.4f*Main.AspRate.y;
                    COrig.height=GotItens[1].height/1.4f*Main.AspRate.y;
                    GUI.color=new Color(0f,0f,0f,0.50f);
                    GUI.depth=10;
                    GUI.DrawTexture(COrig, Tarja);                              
                    GUI.depth=9;
                    GUI.color=new Color(1f,0f,0f,1.75f);
                    GUI.DrawTexture(COrig, GotItens[1]);
                    COrig.x=PosWord.x*2f;
                }
            }

            if (Es_ItemSel >= 3)
            {
                COrig.y=COrig.y+PosWord.y*2.0f;
                tam=Secrets[0].width;
                COrig.width=Secrets[0].width/1.4f*Main.AspRate.y;
                COrig.height=Secrets[0].height/1.4f*Main.AspRate.y;
                GUI.color=new Color(0f,0f,0f,0.50f);
                GUI.depth=10;
                GUI.DrawTexture(COrig, Tarja);                              
                GUI.depth=9;
                GUI.color=new Color(1f,0f,0f,1.50f);
                GUI.DrawTexture(COrig, Secrets[0]);
                if (Es_Estado>0 || Es_ItemSel>3)
                {
                    COrig.x=PosWord.x*2f+tam/1.4f*Main.AspRate.y;
                    tam=Secrets[0].width+Secrets[1].width+PosWord.x;
                    COrig.width=Secrets[1].width/1.4f*Main.AspRate.y;
                    COrig.height=Secrets[1].height/1.4f*Main.AspRate.y;
                    GUI.color=new Color(0f,0f,0f,0.50f);
                    GUI.depth=10;
                    GUI.DrawTexture(COrig, Tarja);                              
                    GUI.depth=9;
                    GUI.color=new Color(1f,0f,0f,1.75f);
                    GUI.DrawTexture(COrig, Secrets[1]);
                    COrig.x=PosWord.x*2f;
                }
            }

            if (Es_ItemSel >= 4)
            {
                COrig.y=COrig.y+PosWord.y*2.0f;
                tam=Defeats[0].width;
                COrig.width=Defeats[0].width/1.4f*Main.AspRate.y;
                COrig.height=Defeats[0].height/1.4f*Main.AspRate.y;
                GUI.color=new Color(0f,0f,0f,0.50f);
                GUI.depth=10;
                GUI.DrawTexture(COrig, Tarja);                              
                GUI.depth=9;
                GUI.color=new Color(1f,0f,0f,1.50f);
                GUI.DrawTexture(COrig, Defeats[0]);
                if (Es_Estado>0 || Es_ItemSel>4)
                {
                    COrig.x=PosWord.x*2f+tam/1.4f*Main.AspRate.y;
                    tam=Defeats[0].width+Defeats[1].width+PosWord.x;
                    COrig.width=Defeats[1].width/1.4f*Main.AspRate.y;
                    COrig.height=Defeats[1].height/1.4f*Main.AspRate.y;
                    GUI.color=new Color(0f,0f,0f,0.50f);
                    GUI.depth=10;
                    GUI.DrawTexture(COrig, Tarja);                              
                    GUI.depth=9;
                    GUI.color=new Color(1f,0f,0f,1.75f);
                    GUI.DrawTexture(COrig, Defeats[1]);
                    COrig.x=PosWord.x*2f;
                }
            }

            if (Es_ItemSel >= 5)
            {
                COrig.y=COrig.y+PosWord.y*3.0f;
                tam=TimeDone[0].width;
                COrig.width=TimeDone[0].width/1.4f*Main.AspRate.y;
                COrig.height=TimeDone[0].height/1.4f*Main.AspRate.y;
                GUI.color=new Color(0f,0f,0f,0.50f);
                GUI.depth=10;
                GUI.DrawTexture(COrig, Tarja);                              
                GUI.depth=9;
                GUI.color=new Color(1f,0f,0f,1.50f);
                GUI.DrawTexture(COrig, TimeDone[0]);
                // Es_ItemSel is at least 5 inside this block, so the time value is drawn together
                // with its label.
                if (Es_Estado>0 || Es_ItemSel>=5)
                {
                    COrig.x=PosWord.x*2f+tam/1.4f*Main.AspRate.y;
                    tam=TimeDone[0].width+TimeDone[1].width+PosWord.x;
                    COrig.width=TimeDone[1].width/1.4f*Main.AspRate.y;
                    COrig.height=TimeDone[1].height/1.4f*Main.AspRate.y;
                    GUI.color=new Color(0f,0f,0f,0.50f);
                    GUI.depth=10;
                    GUI.DrawTexture(COrig, Tarja);                              
                    GUI.depth=9;
                    GUI.color=new Color(1f,0f,0f,1.75f);
                    GUI.DrawTexture(COrig, TimeDone[1]);
                    COrig.x=PosWord.x*2f;
                }
            }
                       
            //Cursor
            TmpCursor=TmpCursor-Main.TempoGUI(2);
            if (TmpCursor<=0f)
            {
                // Blink cycle: the timer restarts at 0.5 when it runs out.
                TmpCursor=.50f;
            }
            // The cursor shows only from 0.25 down to 0, about half of each cycle.
            if (TmpCursor<=.25f)
            {
                // The cursor takes its y and height from the last row drawn. While Es_ItemSel is
                // -1 no row has been drawn, so its height is still 0.
                COrig.x=PosWord.x*2f+tam/1.4f*Main.AspRate.y;
                COrig.width=_Cursor.width/1.4f*Main.AspRate.y;
                GUI.color=new Color(0f,0f,0f,0.50f);
                GUI.depth=10;
                GUI.DrawTexture(COrig, Tarja);                              
                GUI.depth=9;
                GUI.color=new Color(1f,0f,0f,1.5f);
                GUI.DrawTexture(COrig, _Cursor);
            }
            //Cursor

            if (Es_ItemSel<5)
            {
                // Trace: after 7.5, Es_Estado wraps from 1 to 0, Es_ItemSel goes from -1 to 0 and
                // sound 0 plays. After 1.25, Es_Estado becomes 1, the row's value shows and the
                // wait becomes 3.25. Then the next row's label appears with sound 1, or sound 2
                // for the time row, where the timer stops.
                Es_TmpEst-=Main.TempoGUI(2);
                if (Es_TmpEst<=0f)
                {
                    Es_Estado++;
                    if (Es_Estado>1)
                    {
                        Es_Estado = 0;
                        Es_ItemSel++;
                        Es_TmpEst = 1.25f;
                        if (Es_ItemSel == 0) {
                            _GenSom.PlayAudio(0, 0f);
                        } else if (Es_ItemSel == 5) {
                            _GenSom.PlayAudio(2, 0f);
                        } else {
                            _GenSom.PlayAudio(1, 0f);
                        }
                    } else {
                        Es_TmpEst=3.25f;
                        _GenSom.PlayAudio(1, 0f);
                    }
                }
            }

            // A release reveals the next row at once, with its value hidden until the running
            // timer next expires, since the timer is not reset. From the time row at 5, three
            // releases reach 8 and set MapaFase.
            if (Input.GetButtonUp("Fogo1") && Event.current.type == EventType.Repaint)
            {
                Es_Estado = 0;
                Es_ItemSel++;
                if (Es_ItemSel>7)
                {
                    MapaFase=true;
                }
            }
        }
    }
}
