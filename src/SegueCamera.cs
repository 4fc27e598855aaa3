/*
 * Makes the camera follow the player. On the first ready frame it jumps straight to the player.
 * After that, each frame it eases the zoom, builds a look-ahead offset from the player's speed,
 * and moves a seventh of the way toward the target. It then applies any shake and moves up to four
 * background layers by the camera's movement at different ratios. Setting Parada freezes all of
 * this.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SegueCamera : MonoBehaviour 
{
	Transform _Player;
	public bool Load;

	Vector2 PosAnterior;

	GameObject Alvo;
	public bool Parada;

	Camera _Cam;
	public BackGround[] BG;

	float TmpTreme;
	float Sismo;

	Vector2 DirR;

	/// <summary>
	/// LigarZoom must be called every frame to keep zooming out, because AtvZoom clears the request
	/// after each use.
	/// </summary>
	bool PedidoZoom;
	float AspRDif;

	void Start () 
	{
		Load = false;
		DirR = new Vector2(0, 0);
		PosAnterior = new Vector2(0, 0);
		PosAnterior.x = gameObject.transform.position.x;
		PosAnterior.y = gameObject.transform.position.y;
		_Cam = GetComponent<Camera> ();
	}

	public float DiferencialAsp()
	{
		return AspRDif;
	}

	public void LigarZoom()
	{
		PedidoZoom = true;
	}

	public void AtvZoom()
	{
		if (PedidoZoom) {
			// Zooming out grows the size by dt/2 up to 1.45. Otherwise it shrinks by dt/3.25 down
			// to 1.15. AspRDif is the ratio to 1.15, so it ranges from 1 to about 1.26.
			_Cam.orthographicSize += Main._TimeGame [1] / 2f;
			if (_Cam.orthographicSize > 1.45f) {
				_Cam.orthographicSize = 1.45f;
			}
			PedidoZoom = false;
		} else {
			_Cam.orthographicSize -= Main._TimeGame [1] / 3.25f;
			if (_Cam.orthographicSize < 1.15f) {
				_Cam.orthographicSize = 1.15f;
			}
		}

		AspRDif = _Cam.orthographicSize / 1.15f;

	}

	public void TurnOff_BG(int bgi, bool tn)
	{
		BG[bgi].gameObject.SetActive(tn);
	}

	public void Tremer()
	{
		// Each call adds 2.5 s of shake, capped at 3, and clearing Sismo makes the first jolt land
		// on the next frame.
		TmpTreme += 2.5f;
		if (TmpTreme > 3) {
			TmpTreme = 3;
		}
		Sismo = 0f;
	}

	public void AcompanhaTelca()
	{
		// Skipped when game time is zero, which also keeps the decay below from dividing by zero.
		if (Main._TimeGame [1] != 0) {
			// The offset gathers player velocity times dt/1.5 and is clamped to ±0.75 in x and
			// ±0.5 in y.
			DirR.x += Main._Player.VelX () * (Main._TimeGame [1] / 1.5f);
			if (DirR.x > 0.75f) {
				DirR.x = 0.75f;
			} else if (DirR.x < -0.75f) {
				DirR.x = -0.75f;
			}

			if (Input.GetAxis ("Lateral") == 0) {
				// Without input, the offset decays by DirR/(dt*750), e.g. one-fifteenth per frame
				// at dt = 0.02.
				DirR.x += -DirR.x / (Main._TimeGame [1] * 750f);
			}

			DirR.y += Main._Player.VelY () * (Main._TimeGame [1] / 1.5f);
			if (DirR.y > 0.5f) {
				DirR.y = 0.5f;
			} else if (DirR.y < -0.5f) {
				DirR.y = -0.5f;
			}

			if (Input.GetAxis ("Sobe") == 0) {
				DirR.y += -DirR.y / (Main._TimeGame [1] * 750f);
			}
		}
	}

	void Update () 
	{
		if(Main.Pronto)
		{
			if (!Parada) {
				if (!Load) {
					if (Main._Player != null) {
						_Player = Main._Player.gameObject.transform;
						Load = true;
						Vector2 Diferenca = new Vector2 (0, 0);
						Diferenca.x = _Player.position.x - gameObject.transform.position.x;
						Diferenca.y = _Player.position.y - gameObject.transform.position.y;
						// Translate is in local space, so this assumes an unrotated camera when it
						// centres on the player.
						gameObject.transform.Translate (Diferenca);
					}
				} else {
					AtvZoom ();

					if (Load) {
						Vector2 Direcao = new Vector2 (0, 0);

						AcompanhaTelca ();

						// ladoAnt shifts the target 0.2 units per unit toward the side it holds.
						float cm = Main._Player._Per.ladoAnt * 0.2f;

						Direcao.x = _Player.position.x - gameObject.transform.position.x + DirR.x + cm;
						Direcao.y = _Player.position.y - gameObject.transform.position.y + DirR.y;

						// Each frame the camera covers a seventh of the gap, e.g. 0.7 becomes a
						// 0.1 step. The extra 0.05 makes it settle 0.35 above the target, because
						// the step is zero when the gap is -0.35.
						Direcao /= 7f;
						Direcao.y += 0.05f;

						gameObject.transform.Translate (Direcao);

						//efeito de tremer
						if (TmpTreme > 0) {
							TmpTreme -= Main._TimeGame [1];
							// Jolt size is TmpTreme/50, e.g. 0.06 at the cap, with a new jolt
							// every 0.05 s. Jolts are not undone directly, and the follow step
							// pulls the camera back. Random values outside -3 to 3 give no jolt.
							float mod = TmpTreme / 50f;
							Sismo -= Main._TimeGame [1];
							if (Sismo <= 0) {
								switch (Main._Rand.Retorna ()) {
								case -3:
								case -1:
									transform.Translate (-mod, mod, 0);
									break;
								case -2:
								case 0:
									transform.Translate (mod, -mod, 0);
									break;
								case 1:
								case 3:
									transform.Translate (mod, mod, 0);
									break;
								case 2:
									transform.Translate (-mod, -mod, 0);
									break;
								}
								Sismo = 0.05f;
							}
						}

						//parallax
						if (BG [0]) {
							// BG needs at least four entries, and empty ones are skipped.
							// Horizontal movement is divided by 10, 20, 150 and 20. The first
							// three layers get the full vertical movement, and the fourth gets it
							// inverted and divided by 3.75.
							BG [0].Movimento ((gameObject.transform.position.x - PosAnterior.x) / 10f, gameObject.transform.position.y - PosAnterior.y);
						} 
						if (BG [1]) {
							BG [1].Movimento ((gameObject.transform.position.x - PosAnterior.x) / 20f, gameObject.transform.position.y - PosAnterior.y);
						} 
						if (BG [2]) {
							BG [2].Movimento ((gameObject.transform.position.x - PosAnterior.x) / 150f, gameObject.transform.position.y - PosAnterior.y);
						}
						if (BG [3]) {
							BG [3].Movimento ((gameObject.transform.position.x - PosAnterior.x)/20f, -(gameObject.transform.position.y - PosAnterior.y) /3.75f);
						}

						// The previous position is stored after the shake, so the next parallax
						// step includes it.
						PosAnterior.x = gameObject.transform.position.x;
						PosAnterior.y = gameObject.transform.position.y;
					}
				}
			}
		}
	}

}
