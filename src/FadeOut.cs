/*
 * Plays a screen wipe. Tela_Rola, run as a coroutine, snapshots the rendered frame and cuts it
 * into a 16 by 10 grid of Bloco_Tela tiles; OnGUI then draws the tiles sliding right until the
 * accumulated time passes 6.5. Each tile holds its own texture copied from the snapshot, the
 * snapshot is destroyed once the copies exist, and the tile textures are destroyed when the wipe
 * ends.
 */
using UnityEngine;
using System.Collections;

public class FadeOut : MonoBehaviour {

    public Texture2D TexRoll;    
    private Bloco_Tela[][] Boll;
    private float TmpEnd;
    private Rect Muda;
    private bool Rolagem;

    public class Bloco_Tela {
        public Texture2D Tex;
        public Vector2 PosOld;
        public Rect Muda;
        public float Vel;

        public Bloco_Tela(Rect rct) {
            // rct.x is the column index here, not a pixel position, so columns further left move
            // faster. The integer Random.Range(8, 12) picks 8 to 11, so column 0 gets 160 to 220
            // and column 15 gets 40 to 55.
            Vel = (20 - rct.x) * Random.Range(8, 12);

            Muda = new Rect(rct.x * rct.width, rct.y * rct.height, rct.width, rct.height);
            PosOld = new Vector2(Muda.x, Muda.y);
        }

        public Bloco_Tela() {
        }
        public void Define_Retangulo(Rect rt) {
            Muda = rt;
        }

        public void Captura_Tela(Texture2D TTRoll) {
            // Restoring the saved position first means a recapture starts the tile back at its
            // grid place.
            Muda.x = PosOld.x;
            Muda.y = PosOld.y;
            int xx = Mathf.FloorToInt(Muda.x);
            int yy = Mathf.FloorToInt(Muda.y);
            int ww = Mathf.FloorToInt(Muda.width);
            int hh = Mathf.FloorToInt(Muda.height);

            Tex = new Texture2D(ww, hh, TextureFormat.RGB24, false);
            Color[] Cor = TTRoll.GetPixels(xx, yy, ww, hh);
            Tex.SetPixels(Cor);
            // Texture rows count up from the bottom while GUI rows count down from the top, so y
            // is flipped. On a 1080-high screen, the row-0 tile, 108 high, lands at GUI y 972.
            Muda.y = Screen.height - Muda.y - Muda.height;
            Tex.Apply();
        }

        public void Atualiza_Pos(float val) {
            GUI.DrawTexture(Muda, Tex);
            Muda.x += val * Vel;
        }

        ~Bloco_Tela() {
        }
    }

    void Inicia() {
        Vector2 NR = new Vector2(Screen.width, Screen.height);
        NR.x /= 16;
        NR.y /= 10;
        // Flooring can leave an edge strip uncovered: a width of 1366 gives 85-pixel tiles that
        // span 1360 pixels.
        NR.x = Mathf.Floor(NR.x);
        NR.y = Mathf.Floor(NR.y);
        Boll = new Bloco_Tela[16][];
        for (int i = 0; i < 16; i++) {
            Boll[i] = new Bloco_Tela[10];
            for (int j = 0; j < 10; j++) {
                Boll[i][j] = new Bloco_Tela(new Rect(i, j, NR.x, NR.y));
            }
        }
        Rolagem = false;
    }

    void Start() {
    }
	
	void Update () {
        
    }

    public IEnumerator Tela_Rola() {
        Inicia();
        // ReadPixels copies the current render target, so the capture waits until the frame has
        // finished rendering.
        yield return new WaitForEndOfFrame();
        Muda = new Rect(0, 0, Screen.width, Screen.height);
        TexRoll = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        TexRoll.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, true);
        TexRoll.Apply();

        for (int i = 0; i < 16; i++) {
            for (int j = 0; j < 10; j++) {
                Boll[i][j].Captura_Tela(TexRoll);
            }
        }
        Destroy(TexRoll);
        TmpEnd = 0;
        Rolagem = true;
    }

    void OnGUI() {
        if (Main.Pronto) {
            if (Rolagem) {
                GUI.depth = 5;
                float Vv = Main.TempoGUI(2);
                for (int i = 0; i < 16; i++) {
                    for (int j = 0; j < 10; j++) {
                        Boll[i][j].Atualiza_Pos(Vv);
                    }
                }
                TmpEnd += Vv;

                if (TmpEnd > 6.5f) {
                    Rolagem = false;
                    for (int i = 0; i < 16; i++) {
                        for (int j = 0; j < 10; j++) {
                            Destroy(Boll[i][j].Tex);
                        }
                    }
                }
            }
        }
    }
}
