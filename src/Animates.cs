/*
 * Drives two animation layers on the object's Animation component, with each AnNome slot holding
 * the clip currently assigned to that layer. Troca_Animacao swaps the clip on a layer and stores a
 * mode in Modex. Update then steers each playing state every frame by that mode: it scrubs
 * normalizedTime from Giro_torre or Giro_Comum, or sets speed from Velocidade. Start creates the
 * arrays that Update indexes, and it needs AnNome to already hold two clip names known to the
 * Animation component.
 */
using UnityEngine;

public class Animates : MonoBehaviour {
    public string[] AnNome;
    public float Giro_torre;
    private float Giro_Comum;
    public float[] Velocidade;
    public int[] Modex;
    /// <summary>
    /// Counts down forced switches: while it is above zero, Troca_Animacao runs even when the
    /// requested name equals the current one.
    /// </summary>
    private int Begin;

    private string[] AnPrevios;

    public int Side;
	
    void Start () {
        Side = 1;
        Giro_torre = 0;
        Velocidade = new float[2]; Velocidade[0] = 1; Velocidade[1] = 1;
        AnPrevios = new string[2];
        AnPrevios[0] = string.Empty;
        AnPrevios[1] = string.Empty;
        // Two, one per call below, because each AnNome entry already equals the name passed here,
        // and without the force neither layer would be configured.
        Begin = 2;
        Modex = new int[2]; Modex[0] = 0; Modex[1] = 0;
        GetComponent<Animation>().wrapMode = WrapMode.Loop;
        Troca_Animacao(AnNome[0], 0, 2);
        Troca_Animacao(AnNome[1], 1, 0);
        // Set after the calls, so layer 1, in mode 0, starts at 56% of its clip once Update copies
        // Giro_torre into normalizedTime.
        Giro_torre = 0.56f;
	}

    /// <summary>
    /// Does nothing when the layer already holds Nome, unless Begin forces it. Mode picks the wrap
    /// mode, blend mode and Animation layer for the new state, and tells Update how to drive it.
    /// </summary>
    public void Troca_Animacao(string Nome, int layer, int Mode) {
        if (AnNome[layer] != Nome || Begin > 0) {
            AnPrevios[layer] = AnNome[layer];
            // The outgoing state is disabled with weight 0 and the incoming one is enabled with
            // weight 1, so each slot plays one clip at a time.
            GetComponent<Animation>()[AnNome[layer]].enabled = false;
            GetComponent<Animation>()[AnNome[layer]].weight = 0;
            AnNome[layer] = Nome;
            GetComponent<Animation>()[AnNome[layer]].enabled = true;
            GetComponent<Animation>()[AnNome[layer]].weight = 1;
            Modex[layer] = Mode;
            switch(Mode) {
                case 0:
                    GetComponent<Animation>()[AnNome[layer]].wrapMode = WrapMode.ClampForever;
                    GetComponent<Animation>()[AnNome[layer]].blendMode = AnimationBlendMode.Blend;
                    GetComponent<Animation>()[AnNome[layer]].normalizedSpeed = 0.01f;
                    GetComponent<Animation>()[AnNome[layer]].layer = 1;
                break;
                case 1:
                    // Mode 1 restarts the clip from time 0 and plays it once at speed 0.1; Update
                    // leaves it alone afterwards.
                    GetComponent<Animation>()[AnNome[layer]].wrapMode = WrapMode.Once;
                    GetComponent<Animation>()[AnNome[layer]].blendMode = AnimationBlendMode.Additive;
                    GetComponent<Animation>()[AnNome[layer]].normalizedSpeed = 0.1f;
                    GetComponent<Animation>()[AnNome[layer]].speed = 0.1f;
                    GetComponent<Animation>()[AnNome[layer]].normalizedTime = 0;
                    GetComponent<Animation>()[AnNome[layer]].layer = 10;                    
                break;
                case 2:
                    GetComponent<Animation>()[AnNome[layer]].wrapMode = WrapMode.Loop;
                    GetComponent<Animation>()[AnNome[layer]].blendMode = AnimationBlendMode.Additive;
                    GetComponent<Animation>()[AnNome[layer]].normalizedSpeed = 0.1f;
                    GetComponent<Animation>()[AnNome[layer]].layer = 10;
                break;
                case 3:
                    GetComponent<Animation>()[AnNome[layer]].wrapMode = WrapMode.Loop;
                    GetComponent<Animation>()[AnNome[layer]].blendMode = AnimationBlendMode.Blend;
                    GetComponent<Animation>()[AnNome[layer]].normalizedSpeed = 0.1f;
                    GetComponent<Animation>()[AnNome[layer]].speed = 0.1f;
                    GetComponent<Animation>()[AnNome[layer]].normalizedTime = 0;
                    Giro_Comum = 0;
                    GetComponent<Animation>()[AnNome[layer]].layer = 10;

                    // Index of the other slot: layer 0 gives 1, and layer 1 gives 2, which wraps
                    // back to 0.
                    int NAC = (layer + 1);
                    if (NAC > 1) {
                        NAC = 0;
                    }

                    // The other slot is disabled and then pointed at this clip, so after a mode 3
                    // switch both AnNome entries name the same state; that slot's Modex keeps its
                    // old value.
                    GetComponent<Animation>()[AnNome[NAC]].enabled = false;
                    AnNome[NAC] = AnNome[layer];
                break;
            }
            if (Begin > 0) {
                Begin--;
            }
        }
    }

	void Update () {
        if (Main.Pronto) {
            for (int e = 0; e < 2; e++) {
                // Clamped to -1..1 before use as a speed multiplier, so 1.4 becomes 1.
                if (Velocidade[e] > 1) {
                    Velocidade[e] = 1;
                }
                else if (Velocidade[e] < -1) {
                    Velocidade[e] = -1;
                }

                switch (Modex[e]) {
                    case 0:
                        if (Giro_torre > 1) {
                            Giro_torre = 1;
                        }
                        else if (Giro_torre < 0) {
                            Giro_torre = 0;
                        }

                        GetComponent<Animation>()[AnNome[e]].normalizedSpeed = 0.1f;
                        GetComponent<Animation>()[AnNome[e]].normalizedTime = Giro_torre;
                    break;
                    case 1:
                    break;
                    case 2:
                        // Side scales the clamped speed, so a negative Side with a positive
                        // Velocidade plays the clip backwards.
                        GetComponent<Animation>()[AnNome[e]].speed = Velocidade[e] * Side;
                    break;
                    case 3:
                        // Giro_Comum is a single field shared by both layers, so it advances twice
                        // per frame if both are in mode 3. It stops at 1, holding the clip's last
                        // frame, and only a new mode 3 switch resets it to 0.
                        Giro_Comum += Main._TimeGame[1];
                        if (Giro_Comum > 1) {
                            Giro_Comum = 1;
                        }                                                
                        GetComponent<Animation>()[AnNome[e]].normalizedSpeed = 0.1f;
                        GetComponent<Animation>()[AnNome[e]].normalizedTime = Giro_Comum;
                    break;
                }
            }
        }
    }
}
