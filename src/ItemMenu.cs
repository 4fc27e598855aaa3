/*
 * One entry of a menu owned by a MenuGAme, drawn either as a button in a horizontal message box or
 * as a row in a vertical list. AddGerente hands it the manager, its index IDt and a style, and
 * sets pronto to 1. Update then waits until Main.AspRate.x is non-zero, renders the title text to
 * a texture once, and moves pronto to 2. From then on, while Ativado, Update edits options for
 * settings rows, and OnGUI draws the frame, a pulsing highlight for the selected index and the
 * title, and runs the delayed selection started by Selecionar.
 */
using UnityEngine;

public partial class ItemMenu : MonoBehaviour {

    public string Titulo;
    public MenuGAme Chamada;
    public string Executa;

    private bool Ativado;

    public int IDt;
    private MenuGAme _Ger;
    private GUIStyle _fonte;

    /// <summary>
    /// 0 until AddGerente, 1 while waiting for the screen scale, and 2 once the title textures
    /// exist; Update and OnGUI act only on 1 and 2.
    /// </summary>
    private int pronto;
    private Texture _ImgString;
    private Vector2 Mud;

    public Color Cor;
    public int SlotOption;

    public bool RollBar;
    public bool CheckBox;
    public bool TextBox;
    public int ValName;
    public bool FreePOS;

    public void AddGerente(MenuGAme gen, int idd, GUIStyle ftn) {
        _Ger = gen;
        IDt = idd;
        _fonte = ftn;        
        pronto = 1;
    }

    private float TmpMuda;
    private bool pisca;
    private float TmpSel;
    public void AtvItem(bool atv) { 
        Ativado = atv;
        TmpSel = 0;
    }

    public void Selecionar() {
        // Starts the selection timer. OnGUI counts it down while tinting the title, and calls the
        // manager's AcionaSelecao once it reaches zero, so the action runs after a delay rather
        // than at once.
        TmpSel = 1.125f;
    }

    private int valnum;
    private bool valbom;

    void Start() {
        valnum = 0;
        valbom = false;
        TmpSel = 0;
        pisca = false;
        TmpMuda = 0;
        Mud = new Vector2(0, 0);
        ChangeState = false;
        TmpPresskey = 0;
        changerok = false;
    }
	
	void Update () {
        if (Main.Pronto) {
            if (pronto == 1) {
                // Setup is deferred while AspRate.x is zero, because every size below is scaled by
                // AspRate.
                if (Main.AspRate.x != 0) {
                    // Runs once, since pronto then moves to 2; the font size is multiplied by the
                    // integer part of AspRate.y minus one, so at AspRate.y 3 a size of 20 becomes
                    // 40.
                    _fonte.fontSize *= ((int)Main.AspRate.y - 1);
                    // Slot rows replace their title with the saved progress. SlotOption 1 and 2
                    // read their own key, and any other non-zero value reads slot 3. A stored 40
                    // shows "progress in 40%", and 0 shows "empty".
                    if (SlotOption != 0) {
                        int soto = 0;
                        if (SlotOption == 1) {
                            soto = PlayerPrefs.GetInt("Slt1_Progresso");
                        } else if (SlotOption == 2) {
                            soto = PlayerPrefs.GetInt("Slt2_Progresso");
                        } else {
                            soto = PlayerPrefs.GetInt("Slt3_Progresso");
                        }
                        if (soto == 0) {
                            Titulo = "empty";
                        } else {
                            Titulo = "progress in " + soto + "%";
                        }
                    }
                    // Titulo must contain only characters the custom font maps, because CriaFrase
                    // looks glyphs up through NumPl.
                    _ImgString = Main._FCMen.CriaFrase(Titulo);
                    TituloB = Main._FCMen.CriaFrase("press new key");
                    // Both branches give half the rendered texture size scaled by AspRate.y; a
                    // 10-character title, 400 by 64 pixels, at AspRate.y 2 is drawn 400 by 64.
                    if (_Ger.CaixaMensagem) {
                        Mud.x = (_ImgString.width / 2) * Main.AspRate.y;
                        Mud.y = (_ImgString.height / 2) * Main.AspRate.y;
                    } else {
                        Mud.x = (_ImgString.width / 2) * Main.AspRate.y;
                        Mud.y = (_ImgString.height / 2) * Main.AspRate.y * 1;
                    }
                    pronto = 2;
                }
            } else {
                if (pronto == 2)  {
                    if (Ativado) {
                        // Reset every frame so that a row whose case sets nothing shows 0 and
                        // unchecked instead of a leftover value.
                        valnum = 0;
                        valbom = false;
                        if (RollBar || CheckBox || TextBox) {
                            switch (ValName) {
                                case 0:
                                    // Keys are read only when this row is the manager's selected
                                    // item, but valnum is refreshed for every active row so each
                                    // volume bar can be drawn.
                                    if (_Ger.ItemSelelcionado() == IDt) {
                                        if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D)) {
                                            _Ger._GenSom.PlayAudio(4, 0.25f);
                                            // Steps of 10, clamped to 0..100 and saved after each
                                            // change; at 95, one press gives 105, which is stored
                                            // as 100.
                                            Main._ListGat._Options.MusicVol += 10;
                                            if (Main._ListGat._Options.MusicVol > 100) {
                                                Main._ListGat._Options.MusicVol = 100;
                                            }
                                            Main._ListGat._Options.Save_Options();
                                        } else if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A)) {
                                            _Ger._GenSom.PlayAudio(4, 0.25f);
                                            Main._ListGat._Options.MusicVol -= 10;
                                            if (Main._ListGat._Options.MusicVol < 0) {
                                                Main._ListGat._Options.MusicVol = 0;
                                            }
                                            Main._ListGat._Options.Save_Options();
                                        }
                                    }
                                    valnum = Main._ListGat._Options.MusicVol;
                                    break;
                                case 1:
                                    if (_Ger.ItemSelelcionado() == IDt) {
                                        if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D)) {
                                            _Ger._GenSom.PlayAudio(4, 0.25f);
                                            Main._ListGat._Options.SoundVol += 10;
                                            if (Main._ListGat._Options.SoundVol > 100) {
                                                Main._ListGat._Options.SoundVol = 100;
                                            }
                                            Main._ListGat._Options.Save_Options();
                                        } else if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A)) {
                                            _Ger._GenSom.PlayAudio(4, 0.25f);
                                            Main._ListGat._Options.SoundVol -= 10;
                                            if (Main._ListGat._Options.SoundVol < 0) {
                                                Main._ListGat._Options.SoundVol = 0;
                                            }
                                            Main._ListGat._Options.Save_Options();
                                        }
                                    }
                                    valnum = Main._ListGat._Options.SoundVol;
                                    break;
                                case 2:
                                    if (_Ger.ItemSelelcionado() == IDt) {
                                        // Return toggles TargetMouse between 0 and 1; any stored
                                        // value other than 1 becomes 1 on the first press.
                                        if (Input.GetKeyDown(KeyCode.Return)) {
                                            _Ger._GenSom.PlayAudio(4, 0.25f);
                                            if (Main._ListGat._Options.TargetMouse == 1) {
                                                Main._ListGat._Options.TargetMouse = 0;
                                            }
                                            else {
                                                Main._ListGat._Options.TargetMouse = 1;
                                            }
                                            Main._ListGat._Options.Save_Options();
                                        }
                                    }
                                    if (Main._ListGat._Options.TargetMouse == 1) {
                                        valbom = true;
                                    }                                    
                                    break;
                                case 3:
                                    // Each binding row hands its current control value to
                                    // SetaControle and stores whatever comes back, so SetaControle
                                    // decides whether the binding changes this frame.
                                    Main._ListGat._Options.Ctrl_Jump = SetaControle(Main._ListGat._Options.Ctrl_Jump);
                                break;
                                case 4:
                                    Main._ListGat._Options.Ctrl_Shoot = SetaControle(Main._ListGat._Options.Ctrl_Shoot);
                                break;
                                case 5:
                                    Main._ListGat._Options.Ctrl_Shoot2 = SetaControle(Main._ListGat._Options.Ctrl_Shoot2);
                                break;
                                case 6:
                                    Main._ListGat._Options.Ctrl_Up = SetaControle(Main._ListGat._Options.Ctrl_Up);
                                break;
                                case 7:
                                    Main._ListGat._Options.Ctrl_Down = SetaControle(Main._ListGat._Options.Ctrl_Down);
                                break;
                                case 8:
                                    Main._ListGat._Options.Ctrl_Left = SetaControle(Main._ListGat._Options.Ctrl_Left);
                                break;
                                case 9:
                                    Main._ListGat._Options.Ctrl_Right = SetaControle(Main._ListGat._Options.Ctrl_Right);
                                break;
                                case 10:
                                    Main._ListGat._Options.Ctrl_Dodge = SetaControle(Main._ListGat._Options.Ctrl_Dodge);
                                break;
                                case 11:
                                    Main._ListGat._Options.Ctrl_AltUpTarg = SetaControle(Main._ListGat._Options.Ctrl_AltUpTarg);
                                break;
                                case 12:
                                    Main._ListGat._Options.Ctrl_AltDownTarg = SetaControle(Main._ListGat._Options.Ctrl_AltDownTarg);
                                break;
                                case 13:
                                    Main._ListGat._Options.Ctrl_AltDodge = SetaControle(Main._ListGat._Options.Ctrl_AltDodge);
                                break;                                
                            }

                        }
                    }
                }
            }
        }
    }
    private bool ChangeState;
    private Texture TituloB;
    private float TmpPresskey;
    private bool changerok;

    void OnGUI() {
        if (Main.Pronto) {
            if (pronto == 2) {
                if (Ativado) {
                    GUI.depth = 8;
                    if (_Ger.CaixaMensagem) {
                        // Buttons sit in a row starting 54 by 330 scaled units from the manager's
                        // position. Each is 128 by 64 and they are 132 apart, leaving a 4-unit
                        // gap, so IDt 2 starts 264 times AspRate.x to the right.
                        Vector2 Cont = new Vector2(_Ger.Posicao.x + 54 * Main.AspRate.x, _Ger.Posicao.y + 330 * Main.AspRate.y);
                        Rect RectPos = new Rect(Cont.x + 132 * Main.AspRate.x * IDt, Cont.y, 128 * Main.AspRate.x, 64 * Main.AspRate.y);
                        GUI.DrawTexture(RectPos, _Ger._Imagem[6]);
                        
                        if (_Ger.ItemSelelcionado() == IDt) {
                            // The highlight alpha falls by TempoGUI(0)/1.75 per OnGUI call and
                            // jumps back to 1 after passing -0.125, which makes a repeating fade.
                            // Unity can call OnGUI several times per frame, once per GUI event.
                            GUI.color = new Color(1f, 1f, 1f, TmpMuda);
                            TmpMuda -= Main.TempoGUI(0) / 1.75f;
                            if (TmpMuda <= -0.125f) {
                                TmpMuda = 1;
                            }
                            GUI.DrawTexture(RectPos, _Ger._Imagem[5]);
                        }
                        float Sop = 0;
                        // Both branches reset GUI.color, so the title is not drawn with the
                        // highlight's alpha.
                        if (TmpSel <= 0) {
                            GUI.color = new Color(1f, 1f, 1f, 1);
                        } else {
                            // Just after Selecionar, TmpSel is 1.125, so green and blue fall below
                            // zero and the title shows red, fading back to white as the timer runs
                            // out; Sop shifts the text while it runs.
                            GUI.color = new Color(1f, 1-TmpSel, 1f-TmpSel, 1);
                            TmpSel -= Main.TempoGUI(0);
                            Sop = _Ger.Aspc.y / 50;
                            // The selection fires on the call that takes TmpSel to zero or below,
                            // once per Selecionar, because later calls take the first branch.
                            if (TmpSel <= 0) {
                                _Ger.AcionaSelecao();
                                Main._HUDTupan.HideTupan();
                            }
                        }
                        GUI.depth = 7;
                        RectPos.x += 20 * Main.AspRate.x + Sop;
                        RectPos.y += 15 * Main.AspRate.y + Sop;
                        RectPos.width = Mud.x;
                        RectPos.height = Mud.y;

                        GUI.DrawTexture(RectPos, _ImgString);
                    } else {
                        Vector2 Cont = new Vector2(_Ger.Posicao.x + _Ger.Aspc.y, _Ger.Posicao.y + _Ger.Aspc.y + 2);
                        // List rows are spaced Aspc.y + 2 apart, multiplied by IDt.
                        Rect RectPos = new Rect(Cont.x, Cont.y + (_Ger.Aspc.y + 2) * IDt, _Ger.Aspc.x, _Ger.Aspc.y);
                        bool Pulatudo = false;
                        int Foto = 1;
                        if (TextBox) {
                            // Text boxes use half height and pull each row up by that half height
                            // times IDt; with Aspc.y 40, IDt 3 sits 126 - 60 = 66 below Cont.y.
                            RectPos.height /= 2;
                            RectPos.y -= RectPos.height * IDt;
                        } else if (RollBar){
                            Foto = 7;
                            Pulatudo = true;
                        }  else if (CheckBox) {
                            // The checkbox image index follows the stored TargetMouse value: 11
                            // for 1 and 10 for anything else.
                            if (Main._ListGat._Options.TargetMouse == 1) {
                                Foto = 11;
                            } else {
                                Foto = 10;
                            }
                        } else if (FreePOS) {
                            RectPos.y -= (RectPos.height / 2) * IDt;
                        }
                        GUI.DrawTexture(RectPos, _Ger._Imagem[Foto]);

                        if (_Ger.ItemSelelcionado() == IDt) {
                            GUI.color = new Color(1f, 1f, 1f, TmpMuda);
                            TmpMuda -= Main.TempoGUI(0) / 1.75f;
                            if (TmpMuda <= -0.125f) {
                                TmpMuda = 1f;
                            }
                            Foto = 2;
                            if (RollBar) {
                                Foto = 8;
                            }
                            GUI.DrawTexture(RectPos, _Ger._Imagem[Foto]);
                        }
                        float Sop = 0;
                        if (TmpSel <= 0) {
                            GUI.color = new Color(1f, 1f, 1f, 1);
                        } else {
                            GUI.color = new Color(1f, 1f - TmpSel, 1f - TmpSel, 1);
                            TmpSel -= Main.TempoGUI(0);
                            Sop = _Ger.Aspc.y / 10;
                            if (TmpSel <= 0) {
                                _Ger.AcionaSelecao();
                            }
                        }
                        GUI.depth = 7;

                        RectPos.x += _Ger.Aspc.y + Sop;
                        RectPos.y += _Ger.Aspc.y / 4 + Sop;                    
                        // Roll bar rows lift their text by a further twelfth of the row height.
                        if (Pulatudo) {
                            RectPos.y -= _Ger.Aspc.y / 12;
                        }
                        RectPos.width = Mud.x;
                        RectPos.height = Mud.y;
                        if (TextBox) {
                            RectPos.y -= RectPos.height / 2;
                        }
                        // While ChangeState is set, text box rows show the "press new key" image
                        // in yellow instead of the title, and only while TmpPresskey is at most
                        // 0.5.
                        if (TextBox && ChangeState) {
                            if (TmpPresskey <= 0.5f) {
                                GUI.color = new Color(1, 1f, 0f, 1f);
                                GUI.DrawTexture(RectPos, TituloB);
                            }
                        } else {
                            GUI.DrawTexture(RectPos, _ImgString);
                        }
                        if (RollBar) {
                            RectPos.width = (_Ger.Aspc.x / 10);
                            // The knob is a tenth of the row width, placed from valnum on a 0..150
                            // scale plus two knob widths. With Aspc.x 300, volume 100 puts it 200
                            // + 60 = 260 past Cont.x, and volume 0 puts it at 60.
                            RectPos.x = Cont.x + (_Ger.Aspc.x * valnum) / 150 + (RectPos.width * 2);
                            RectPos.y = Cont.y + (_Ger.Aspc.y + 2) * IDt;
                            RectPos.height = _Ger.Aspc.y;
                            GUI.DrawTexture(RectPos, _Ger._Imagem[9]);
                        }
                    }
                }
            }
        }
    }
}
