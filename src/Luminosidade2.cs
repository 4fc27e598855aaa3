/*
 * Follows the frame of an AnimSprites on the same object and enables one of two renderers: a true
 * FrmON entry shows _SpRender[1], and false shows _SpRender[0].
 */
using UnityEngine;

public class Luminosidade2 : MonoBehaviour
{
	public bool Ligado;

	public Acionador _Acionador;

	public bool[] FrmON;

	public SpriteRenderer[] _SpRender;

	private AnimSprites _AnSpt;

	private int SprtAtual;

	private void Start()
	{
		this._AnSpt = base.GetComponent<AnimSprites>();
	}

	private void Update()
	{
		if (Main.Pronto)
		{
			if (this.Ligado == true)
			{
				// Acts only when the frame index changes. SprtAtual starts at 0, so a starting
				// frame of 0 leaves both renderers as they were.
				if (this.SprtAtual != this._AnSpt.RetornaAtSprite())
				{
					this.SprtAtual = this._AnSpt.RetornaAtSprite();
					if (this.FrmON[this.SprtAtual] == true)
					{
						this._SpRender[0].enabled = false;
						this._SpRender[1].enabled = true;
					}
					else
					{
						this._SpRender[0].enabled = true;
						this._SpRender[1].enabled = false;
					}
				}
			}
		}
	}
}
