/*
 * Builds text images from a bitmap font. NumPl maps each character to an index into _Char, and
 * CriaFrase copies a 40 by 64 pixel block from that glyph texture into consecutive 40-pixel cells
 * of a new texture. For example, "ab" gives an 80 by 64 image with glyph 29 in columns 0 to 39 and
 * glyph 30 in columns 40 to 79.
 */
using UnityEngine;

public class FonteCustom : MonoBehaviour {
    public Texture2D[] _Char;
    private float Tempo;    
    private Texture2D Swap;

	void Start () {
        Tempo = 5;
    }

    public Texture2D CriaFrase(string pal) {
        Texture2D cliente = new Texture2D(40 * pal.Length, 64, TextureFormat.ARGB32, false);
                    for (int jj = 0; jj < pal.Length; jj++) {
                        // The block is read from x 12, so each glyph texture must be readable and
                        // at least 52 pixels wide and 64 high. The string must hold only
                        // characters that NumPl maps, since -1 is not a valid array index.
                        Color[] tmVal = _Char[NumPl(pal[jj])].GetPixels(12, 0, 40, 64);
                        cliente.SetPixels(jj * 40, 0, 40, 64, tmVal);
                    }
        // Apply uploads the SetPixels changes to the GPU; until then the drawn texture does not
        // show them.
        cliente.Apply();
        return cliente;
    }

    public Texture2D CriaFrase(string pal, Color cor) {
        Texture2D cliente = new Texture2D(40 * pal.Length, 64, TextureFormat.ARGB32, false);
                    // Same cell layout as the overload above.
                    for (int jj = 0; jj < pal.Length; jj++) {
                        Color[] tmVal = _Char[NumPl(pal[jj])].GetPixels(12, 0, 40, 64);
                        cliente.SetPixels(jj * 40, 0, 40, 64, tmVal);
                    }
        cliente.Apply();
        return cliente;
    }

	void Update () {
        if (Main.Pronto) {
          
        }
	}

    /// <summary>
    /// Maps one character to a glyph index: digits 0 to 9 give 0 to 9, the listed punctuation gives
    /// 10 to 28, lowercase a to z gives 29 to 54, space gives 55 and colon gives 56. Uppercase
    /// letters and any other character return -1.
    /// </summary>
    public int NumPl(char Pal) {
        string val = string.Empty;
        int nv = -1;
        switch (Pal) {
            case ':':
                nv = 56;
                break;
            case ' ':
                nv = 55; break;
            case '0':
                nv = 0; break;
            case '1':
                nv = 1; break;
            case '2':
                nv = 2; break;
            case '3':
                nv = 3; break;
            case '4':
                nv = 4; break;
            case '5':
                nv = 5; break;
            case '6':
                nv = 6; break;
            case '7':
                nv = 7; break;
            case '8':
                nv = 8; break;
            case '9':
                nv = 9; break;
            case ',':
                nv = 10; break;
            case '-':
                nv = 11; break;
            case '_':
                nv = 12; break;
            case '.':
                nv = 13; break;
            case '[':
                nv = 14; break;
            case '@':
                nv = 15; break;
            case '*':
                nv = 16; break;
            case '|':
                nv = 17; break;
            case '$':
                nv = 18; break;
            case '!':
                nv = 19; break;
            case ']':
                nv = 20; break;
            case '=':
                nv = 21; break;
            case '/':
                nv = 22; break;
            case '?':
                nv = 23; break;
            case '>':
                nv = 24; break;
            case '<':
                nv = 25; break;
            case '%':
                nv = 26; break;
            case '#':
                nv = 27; break;
            case '+':
                nv = 28; break;
            case 'a':
                nv = 29; break;
            case 'b':
                nv = 30; break;
            case 'c':
                nv = 31; break;
            case 'd':
                nv = 32; break;
            case 'e':
                nv = 33; break;
            case 'f':
                nv = 34; break;
            case 'g':
                nv = 35; break;
            case 'h':
                nv = 36; break;
            case 'i':
                nv = 37; break;
            case 'j':
                nv = 38; break;
            case 'k':
                nv = 39; break;
            case 'l':
                nv = 40; break;
            case 'm':
                nv = 41; break;
            case 'n':
                nv = 42; break;
            case 'o':
                nv = 43; break;
            case 'p':
                nv = 44; break;
            case 'q':
                nv = 45; break;
            case 'r':
                nv = 46; break;
            case 's':
                nv = 47; break;
            case 't':
                nv = 48; break;
            case 'u':
                nv = 49; break;
            case 'v':
                nv = 50; break;
            case 'w':
                nv = 51; break;
            case 'x':
                nv = 52; break;
            case 'y':
                nv = 53; break;
            case 'z':
                nv = 54; break;
        }
        return nv;
    }
    void OnGUI() {
    }
}
