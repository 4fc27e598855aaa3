/*
 * Swaps a lighting sprite between two silhouettes following the frame of an AnimSprites on the
 * same object. While Ligado is set, a true FrmON entry at the current frame index selects
 * _Sinueta[0], and false selects _Sinueta[1].
 */
using UnityEngine;

public class Luminosidade : MonoBehaviour
{
	public bool Ligado;

	public Acionador _Acionador;

	public bool[] FrmON;

	public Sprite[] _Sinueta;

	private bool Show;

	public SpriteRenderer _Sprt;

	private AnimSprites _AnSpt;

	private Vector3 EscalaAlt;

	private Vector3 EscalaNormal;

	private void Start()
	{
		this._AnSpt = base.GetComponent<AnimSprites>();
		this.Show = false;
		this.EscalaNormal = this._Sprt.gameObject.transform.localScale;
		this.EscalaAlt = new Vector3(this._Sinueta[0].rect.width * this.EscalaNormal.x,this._Sinueta[0].rect.height * this.EscalaNormal.y,1f);
	}

	private void Update()
	{
		if (Main.Pronto)
		{
			if (this.Ligado == true)
			{
				// FrmON needs an entry for every frame index RetornaAtSprite can return.
				if (this.FrmON[this._AnSpt.RetornaAtSprite()] == true)
				{
					this._Sprt.sprite = this._Sinueta[0];
				}
				else
				{
					this._Sprt.sprite = this._Sinueta[1];
				}
			}
		}
	}
}
