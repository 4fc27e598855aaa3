using UnityEngine;

/// <summary>
/// Weapon that spawns Tiro at Cano, with a repeat delay and a brief muzzle flash.
/// </summary>
public class Arma : MonoBehaviour {
	
	public float TmpDisparo; //O tempo de disparo do tiro.
	public GameObject Tiro; //O tiro disparado quando INPUT.
	public SpriteRenderer Cano; //O cano de disparo.
	public float Repeticao; //delay opcional para repetição.
	public bool DesAngulado; //Defina true caso queira dar uma angulada aleatória no disparo.
	private float TmpRep; //Tempo de repetição.
	private float TmpBeam; //Tempo de beam.
	public bool Baixo;
	private AnimSprites _DispAnm;
	[HideInInspector] public bool Mostra;
	[HideInInspector] public bool Perseguidor;
	
	/// <summary>
	/// Disparar the specified invert, Idt, Ini and FreeAngle
	/// 0 = Padrão interno da arma sem espelhamento
	/// 1 = Calcula valor aleatorio para o angulo da arma e espelha o disparo para o lado oposto
	/// 4 = Sem espelhamento, dispara padrão do local nativo do cano.
	/// </summary>
	/// <param name="invert">If set to <c>true</c> invert.</param>
	/// <param name="Idt">Idt.</param>
	/// <param name="Ini">If set to <c>true</c> ini.</param>
	/// <param name="FreeAngle">If set to <c>true</c> free angle.</param>
	public bool Disparar(bool invert, int Idt, bool Ini, int FreeAngle) {
		// Returns false while the repeat delay runs, so callers can tell whether a shot left.
		if(TmpRep<=0) { //Se ativo e tempo zerado, entao..
			GameObject temp;
			Vector3 where;
				where = Cano.transform.position;
				temp = (GameObject)Instantiate(Tiro,Cano.transform.position,Quaternion.identity);
				temp.GetComponent<Projetis>().AssInimigo = Ini;
				temp.GetComponent<Projetis>().Identidade = Idt;
                temp.GetComponent<Projetis>().PosAnt = Cano.transform.position; // para mira direta
				where = temp.transform.localScale;
                temp.GetComponent<Projetis>().Seeker = Perseguidor;
			// Modes: 0 barrel angle with a fixed tilt, 1 random angle with horizontal mirror, 2
			// mirror only, 3 reversed barrel, 4 barrel as is, 5 and 6 based on the weapon's own
			// rotation.
			if(FreeAngle == 0) {
				temp.transform.rotation = Cano.transform.rotation;
				temp.transform.localScale = Cano.transform.lossyScale;
				// The tilt is asymmetric: +25 degrees when inverted, -23 otherwise.
				if(invert) temp.transform.Rotate(0,0,25);
				else temp.transform.Rotate(0,0,-23);
			} else if(FreeAngle == 1) {
				if(invert) {
					where.x *= -1;
					temp.GetComponent<Projetis>().Velocidade *= -1;
					temp.transform.localScale = where;
				}
				int ang = Main._Rand.Retorna();
				// The random value is scaled by 1.25 degrees.
				temp.transform.Rotate(0,0,ang*1.25f);
			} else if(FreeAngle == 2) {
				temp.transform.localScale = Cano.transform.lossyScale;
				if(invert) {
					where.x *= -1;	
					temp.transform.localScale = where;
				}
			} else if(FreeAngle == 3) {
				temp.transform.rotation = Cano.transform.rotation;
				temp.transform.localScale = Cano.transform.lossyScale;
				temp.transform.Rotate(0,0,180);
			} else if(FreeAngle == 4) {
				temp.transform.rotation = Cano.transform.rotation;
                temp.transform.localScale = Cano.transform.lossyScale;
            } else if (FreeAngle == 5) {
                temp.transform.rotation = base.transform.rotation;
                float ang = 0;
                if (!invert) ang = 180;
                temp.transform.Rotate(0, 0, ang);
            } else if (FreeAngle == 6) {
                temp.transform.rotation = base.transform.rotation;
                if (invert) {
                    float ang = temp.transform.eulerAngles.z + 180f;
                    temp.transform.eulerAngles = new Vector3(0, 0, -ang);
                }
            }
			where = temp.transform.position;
			where.z = -6;
			temp.transform.position = where;
				if(DesAngulado) {
					int ang = Main._Rand.Retorna();
					temp.transform.Rotate(0,0,ang);
				}
			TmpRep = Repeticao;
			// The muzzle flash shows for 0.075 seconds of game time.
			TmpBeam = 0.075f;
			if(_DispAnm != null) _DispAnm.Stop = false;
			return true;
		} else return false;
	}

	private void Start () {
		// Zero means a default of half a second between shots.
		if(Repeticao == 0) Repeticao = .5f;
		_DispAnm = GetComponent<AnimSprites>();
	}
	
	private void Update () {
		if(Main.Pronto) {
			if(TmpRep>0) TmpRep -= Main._TimeGame[1];
			if(TmpBeam>0) {
				Cano.color = new Color(1,1,1,1);
				TmpBeam -= Main._TimeGame[1];
			} else {
				// Hides the barrel sprite and resets its animation to frame 0 when no flash is
				// active.
				Cano.color = new Color(1,1,1,0);
				if(_DispAnm != null) { _DispAnm.Stop = true; _DispAnm.TrocaSprite(0); }
			}
		}
	}
}
