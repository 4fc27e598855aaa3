/*
 * Runs one panel of a keyboard menu built from ItemMenu entries. Start registers each item with
 * this menu and word-wraps Mensagem. Once Main is ready and AspRate is known, Update scales the
 * layout one time. After that, while Foco is set, Update moves the highlighted index with the
 * arrow keys and selects with Return. OnGUI draws a dimmed backdrop and one of four panel layouts.
 * AcionaSelecao either gives focus to the highlighted item's submenu or passes the item's Executa
 * to CasosFinais.Analisador, and in both cases it turns this menu off.
 */
using UnityEngine;

public class MenuGAme : MonoBehaviour
{

    public GUIStyle _Fonte;
    public string Titulo;
    public Texture[] _Imagem;
    public ItemMenu[] _Items;
    public Vector2 Posicao;
    public bool CaixaMensagem;
    public string Mensagem;
    public bool Foco;
    public bool Loading;
    public bool Saving;
    /// <summary>
    /// Index of the highlighted item. Wrapping keeps it within 0 to _Items.Length - 1, and
    /// deactivation resets it to 0.
    /// </summary>
    private int ItemFocu;
    private MenuGAme _Anterior;
    public int ItemSelelcionado()
    {
        return ItemFocu;
    }


    /// <summary>
    /// The submenu, or the action, runs before this menu is deactivated, because deactivation
    /// resets ItemFocu.
    /// </summary>
    public void AcionaSelecao()
    {
        if (_Items[ItemFocu].Chamada != null)
        {
            _Items[ItemFocu].Chamada.AtivandoMenu(true);
            AtivandoMenu(false);
        }
        else
        {
              CasosFinais.Analisador(_Items[ItemFocu].Executa);
              AtivandoMenu(false);
        }
    }


    /// <summary>
    /// Sets Foco and passes the same state to every item. When activating with QUIT set, it plays
    /// clip 7 to 11 chosen by Main._Rand.Retorna(): -2 and 1 share clip 10, -1 and 3 share clip 11,
    /// and values outside -3 to 3 play nothing.
    /// </summary>
    public void AtivandoMenu(bool atv)
    {
        Foco = atv;
        if (atv == false)
        {
            ItemFocu = 0;
        }
        else if (QUIT)
        {
            switch (Main._Rand.Retorna())
            {
                case -3: Main._HUDTupan.PlayAudio(7);
                    break;
                case 0: Main._HUDTupan.PlayAudio(8);
                    break;
                case 2: Main._HUDTupan.PlayAudio(9);
                    break;
                case -2:
                case 1: Main._HUDTupan.PlayAudio(10);
                    break;
                case -1: 
                case 3: Main._HUDTupan.PlayAudio(11);
                    break;
            }
        }
        for (int a = 0; a < _Items.Length; a++)
        {
            _Items[a].AtvItem(atv);
        }
    }
    /// <summary>
    /// Becomes true after the one-time scaling in Update. OnGUI draws nothing before then.
    /// </summary>
    private bool pronto = false;
    private Texture _ImgString;
    /// <summary>
    /// Half the title texture's size, scaled. It sets the size of the title and also of the message
    /// text area.
    /// </summary>
    private Vector2 Mud = new Vector2(0, 0);

    /// <summary>
    /// Cooldown after Return on a plain item. All key handling is skipped while it is above 0.
    /// </summary>
    private float TmpSel = 0;
    /// <summary>
    /// Panel size. Both dimensions are scaled by AspRate.x.
    /// </summary>
    public Vector2 Aspc;
    public Color Cor;
    public SoundVol _GenSom;
    public bool QUIT;
    // Use this for initialization
    void Start()
    {
        TmpSel = 0;
        Mud = new Vector2(0, 0);
        pronto = false;
        // Each item is given this menu, its own index and the shared font style.
        for (int a = 0; a < _Items.Length; a++)
        {
            _Items[a].AddGerente(GetComponent<MenuGAme>(), a, _Fonte);
        }

        // Word wrap. A '^' becomes a line break and is dropped. Once a line has passed 28
        // characters, the next space starts a new line and is kept at that line's start. For
        // example, "ab^cd" becomes "ab", a line break, then "cd".
        if (Mensagem.Length > 0)
        {
            int colunas = 0;
            string mensagemFormatada = string.Empty;
            bool quebrou = false;
            for (int a = 0; a < Mensagem.Length; a++)
            {
                colunas++;
                if (Mensagem[a] == '^')
                {
                    mensagemFormatada += "\n";
                    colunas = 0;
                    quebrou = true;
                }
                else
                    if (colunas > 28)
                    if (Mensagem[a] == ' ')
                    {
                        colunas = 0;
                        mensagemFormatada += "\n";
                    }
                if (quebrou == false)
                    mensagemFormatada += Mensagem[a];
                quebrou = false;
            }
            Mensagem = mensagemFormatada;
        }
        _GenSom = GetComponent<SoundVol>();
    }

    // Update is called once per frame
    void Update()
    {

        if (Main.Pronto)
        {
            // Recomputed every frame. For example, AspRate.y 1.5 gives size 42.
            _Fonte.fontSize = (int)(28 * Main.AspRate.y);
            if (!pronto)
            {
                // Waits until AspRate.x is nonzero, because every size below is scaled by it.
                if (Main.AspRate.x != 0)
                {
                    if (CaixaMensagem)
                    {
                        Aspc.x = 480 * Main.AspRate.x;
                        Aspc.y = 320 * Main.AspRate.x;
                    }
                    else
                    {
                        Aspc.x = 320 * Main.AspRate.x;
                        Aspc.y = 64 * Main.AspRate.x;
                    }
                    // Scales Posicao in place. The pronto flag keeps this from running a second
                    // time and compounding.
                    Posicao.x *= Main.AspRate.x;
                    Posicao.y *= Main.AspRate.y;
                    pronto = true;
                    _ImgString = Main._FCMen.CriaFrase(Titulo);
                    // Integer halves of the texture size, then scaled. For example, a 200 by 40
                    // title with AspRate (1.5, 1.5) gives (150, 30).
                    Mud.x = (_ImgString.width / 2) * Main.AspRate.x;
                    Mud.y = (_ImgString.height / 2) * Main.AspRate.y;
                }
            }
            else
                if (Foco)
            {
                if (!Main._Menu_Game)
                {
                    AtivandoMenu(false);
                }
                bool Trigg = false;
                // Keys are read only once the cooldown has expired. Otherwise the cooldown counts
                // down by Main._TimeGame[0].
                if (TmpSel <= 0)
                {
                    // Down is checked before Up. Message boxes also accept Right and Left.
                    if (Input.GetKeyDown(KeyCode.DownArrow) || (CaixaMensagem && Input.GetKeyDown(KeyCode.RightArrow)))
                    {
                        _GenSom.PlayAudio(3);
                        ItemFocu += 1;
                        Trigg = true;
                    }
                    else
                        if (Input.GetKeyDown(KeyCode.UpArrow) || (CaixaMensagem && Input.GetKeyDown(KeyCode.LeftArrow)))
                    {
                        _GenSom.PlayAudio(3);
                        ItemFocu -= 1;
                        Trigg = true;
                    }
                    else
                            if (Input.GetKeyDown(KeyCode.Return))
                    {

                        _GenSom.PlayAudio(1);
                        // On RollBar, CheckBox or TextBox items, Return only plays the sound.
                        // Other items start a 1.125 cooldown and are selected.
                        if (!_Items[ItemFocu].RollBar && !_Items[ItemFocu].CheckBox && !_Items[ItemFocu].TextBox)
                        {
                            TmpSel = 1.125f;
                            _Items[ItemFocu].Selecionar();
                        }
                    }
                    if (Trigg)
                    {
                        // Wraps around: Up from 0 goes to the last item, and Down from the last
                        // goes to 0.
                        if (ItemFocu < 0)
                        {
                            ItemFocu = _Items.Length - 1;
                        }
                        else
                            if (ItemFocu > _Items.Length - 1)
                        {
                            ItemFocu = 0;
                        }
                    }
                }
                else
                {
                    TmpSel -= Main._TimeGame[0];
                }
            }
        }
    }

    void OnGUI()
    {
        if (Main.Pronto)
            if (Foco)
                if (pronto)
                { 
                    // A full-screen _Imagem[3] at 0.25 alpha dims everything behind the panel. The
                    // panel itself is drawn at full alpha.
                    GUI.depth = 9;
                    GUI.color = new Color(1, 1, 1, 0.25f);
                    Rect area = new Rect(0, 0, Screen.width, Screen.height);
                    GUI.DrawTexture(area, _Imagem[3]);
                    GUI.depth = 8;
                    GUI.color = new Color(1, 1, 1, 1);
                    // Message box layout: the _Imagem[4] panel, the title offset (25, 22), and the
                    // text a further (35, 55) in, sized like the title.
                    if (CaixaMensagem)
                    {
                        area = new Rect(Posicao.x, Posicao.y, Aspc.x, Aspc.y);
                        GUI.DrawTexture(area, _Imagem[4]);
                        GUI.depth = 7;
                        area.x += 25 * Main.AspRate.x;
                        area.y += 22 * Main.AspRate.y;
                        area.width = Mud.x;
                        area.height = Mud.y;

                        GUI.DrawTexture(area, _ImgString);
                        area.x += 35 * Main.AspRate.x;
                        area.y += 55 * Main.AspRate.y;
                        area.width = Mud.x;
                        area.height = Mud.y;
                        // Clears GUI keyboard focus before the TextArea is drawn.
                        GUI.FocusControl(null);
                        GUI.TextArea(area, Mensagem, _Fonte);
                    }
                    else
                        if (Loading)
                    {
                        area = new Rect()
                        {
                            x = Posicao.x,
                            y = Posicao.y,
                            width = Aspc.x,
                            height = Aspc.y
                        };
                        GUI.DrawTexture(area, _Imagem[0]);
                        GUI.depth = 7;
                        area.x += 60 * Main.AspRate.x;
                        area.y += 22 * Main.AspRate.y;
                        area.width = Mud.x;
                        area.height = Mud.y;
                        GUI.DrawTexture(area, _ImgString);
                        area.x += 160 * Main.AspRate.x;
                        area.y += 150 * Main.AspRate.y;
                        area.width = 192 * Main.AspRate.x;
                        area.height = 150 * Main.AspRate.x;
                        GUI.DrawTexture(area, _Imagem[1]);
                    }
                    else
                            if (Saving)
                    {
                        area = new Rect()
                        {
                            x = Posicao.x,
                            y = Posicao.y,
                            width = Aspc.x,
                            height = Aspc.y
                        };
                        GUI.DrawTexture(area, _Imagem[0]);
                        GUI.depth = 7;
                        area.x += 60 * Main.AspRate.x;
                        area.y += 22 * Main.AspRate.y;
                        area.width = Mud.x;
                        area.height = Mud.y;
                        GUI.DrawTexture(area, _ImgString);
                        area.x += 160 * Main.AspRate.x;
                        area.y += 150 * Main.AspRate.y;
                        area.width = 192 * Main.AspRate.x;
                        area.height = 150 * Main.AspRate.x;
                        GUI.DrawTexture(area, _Imagem[4]);
                    }
                    else
                    {
                        area = new Rect()
                        {
                            x = Posicao.x,
                            y = Posicao.y,
                            width = Aspc.x,
                            height = Aspc.y
                        };

                        GUI.DrawTexture(area, _Imagem[0]);
                        GUI.depth = 7;
                        // Plain item panel. The title is offset right by the panel height and down
                        // by a quarter of it. For example, Aspc (480, 96) places it at +96, +24.
                        area.x += Aspc.y;
                        area.y += Aspc.y / 4;
                        area.width = Mud.x;
                        area.height = Mud.y;
                        GUI.DrawTexture(area, _ImgString);
                    }
                }
    }
}
