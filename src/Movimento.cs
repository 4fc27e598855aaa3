/*
 * Moves the object along a normalized direction each frame while Ativado, scaled by VelMov and
 * Main._TimeGame[1], and does nothing while paused. It can also accelerate or turn at random.
 * Parar stops it and can flip its direction. With SwtAuto set, it restarts after SwtTmpDelay. Pos
 * holds the last frame's displacement for MoveDirect.
 */
using UnityEngine;

public class Movimento : MonoBehaviour
{
	public Vector3 Move;

	public float VelMov;
	public bool Aceleracao;

	public float Gira;
	public float VelGiro;

	public bool Ativado;
	public bool SwtAuto;
	public float SwtTmpDelay;

	public bool DirAleatorio;
	float TmpAleMov;
	float AngAle;

	float TmpDelay;
	bool Inverte;

	Vector3 Pos;
	bool Parado;

	void Start ()
	{
		Parado = false;
		// Zero inspector values fall back to defaults of 1.25 for the delay and 1.5 for both
		// speeds.
		if (SwtTmpDelay == 0) {
			SwtTmpDelay = 1.25f;
		}
		if(VelMov == 0)
		{
			VelMov = 1.5f;
		}
		if(VelGiro == 0)
		{
			VelGiro = 1.5f;
		}

		Move = Tools.Normal(Move);

		Pos = new Vector3(0, 0, 0);
	}

	void Update ()
	{
		if(Main.Pronto){
			if (!Main.Pause) {
				Pos = transform.position;
				if (Ativado) {
					int inv = 1;
					if (Inverte) {
						inv = -1;
					}

					float mod = 0;
					if (Main._TimeGame [1] != 0) {
						// The step is VelMov * dt / 10, e.g. 1.5 * 0.02 / 10 = 0.003 units per
						// frame.
						mod = VelMov * Main._TimeGame [1] / 10f;
					}

					transform.position += Move * mod * inv;

					if (Aceleracao) {
						// Acceleration compounds per frame, not per second, so VelMov grows by a
						// factor of 1 + 1/7.5 every frame.
						VelMov += VelMov / 7.5f;
					}

					if (DirAleatorio) {
						TmpAleMov += Main._TimeGame [1];
						// Every 0.5 s the direction is rotated by twice a value from Main._Rand.
						if (TmpAleMov > 0.5f) {
							AngAle = Main._Rand.Retorna () * 2;
							Move = Tools.Euler_Rot2d (Move, AngAle);
							TmpAleMov = 0;
						}
					}
					Parado = false;
				} else if (SwtAuto) {
					TmpDelay -= Main._TimeGame [1];
					if (TmpDelay <= 0) {
						Ativado = true;
					}
				}
				// This is the displacement for this frame. It is zero when inactive, and it keeps
				// its old value while paused.
				Pos = transform.position - Pos;
			} 
		}
	}

	public void Parar(bool acm_Invert)
	{
		Ativado = false;
		TmpDelay = SwtTmpDelay;
		Parado = true;
		TmpAleMov = 0;
		if (acm_Invert) {
			if (Inverte) {
				Inverte = false;
			} else {
				Inverte = true;
			}
		}
	}

	public void New_Direction(Vector3 vt)
	{
		// The new direction is stored as given, without normalizing, so its length scales the
		// speed.
		Move = vt;
	}

	public Vector3 MoveDirect()
	{
		return Pos;
	}

}
