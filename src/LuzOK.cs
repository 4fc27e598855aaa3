/*
 * Blinks a sprite between _Estado[0] and _Estado[1] every 0.25 of Main._TimeGame[1] while ON is
 * set, and restores _Estado[0] once ON is cleared.
 */
using UnityEngine;

public class LuzOK : MonoBehaviour
{
	public Sprite[] _Estado;

	public bool ON;

	private float Tmp;

	private bool Std;

	private SpriteRenderer _Sprt;

	private void Start()
	{
		this.Std = false;
		this.Tmp = 0.25f;
		this._Sprt = base.GetComponent<SpriteRenderer>();
	}

	private void Update()
	{
		if (Main.Pronto)
		{
			if (this.ON == true)
			{
				this.Tmp -= Main._TimeGame[1];
				if (this.Tmp <= 0f)
				{
					if (this.Std == true)
					{
						this._Sprt.sprite = this._Estado[0];
						this.Std = false;
					}
					else
					{
						this._Sprt.sprite = this._Estado[1];
						this.Std = true;
					}
					this.Tmp = 0.25f;
				}
			}
			else if (this.Std == true)
			{
				this._Sprt.sprite = this._Estado[0];
				this.Std = false;
			}
		}
	}
}
