/*
 * Flickers or pulses a sprite's alpha while Tools.PositionCamera returns true for this object.
 * Alpha1 is the starting alpha and Alpha2 is half of it.
 */
using UnityEngine;

public class LuzSintilante : MonoBehaviour
{
	private float Sintila;

	private SpriteRenderer Spt;

	private float Alpha1;

	private float Alpha2;

	public float Velocidade;

	public bool Degrada;

	private bool inv;

	private void Start()
	{
		this.Sintila = 0f;
		this.Spt = base.GetComponent<SpriteRenderer>();
		this.Alpha1 = this.Spt.color.a;
		this.Alpha2 = this.Alpha1 / 2f;
		this.inv = true;
		// A speed of zero set in the inspector means the default of 1.5.
		if (this.Velocidade == 0f)
		{
			this.Velocidade = 1.5f;
		}
	}

	private void Update()
	{
		if (Main.Pronto && !Main.Pause)
		{
			if (Tools.PositionCamera(base.gameObject.transform,false))
			{
				Color color = this.Spt.color;
				if (this.Degrada == false)
				{
					// Hard flicker: swaps between Alpha1 and Alpha2 every 0.02.
					if (this.Sintila <= 0f)
					{
						if (color.a == this.Alpha1)
						{
							color.a = this.Alpha2;
						}
						else
						{
							color.a = this.Alpha1;
						}
						this.Sintila = 0.02f;
					}
					else
					{
						this.Sintila -= Main._TimeGame[1];
					}
				}
				else
				{
					// Smooth pulse: Sintila starts at 0, rises to Alpha1, then bounces between
					// Alpha2 and Alpha1. With Alpha1 at 0.8 and speed 1.5, each 0.4 swing takes
					// about 0.27.
					if (this.inv == true)
					{
						this.Sintila += Main._TimeGame[1] * this.Velocidade;
						if (this.Sintila >= this.Alpha1)
						{
							this.Sintila = this.Alpha1;
							this.inv = false;
						}
					}
					else
					{
						this.Sintila -= Main._TimeGame[1] * this.Velocidade;
						if (this.Sintila <= this.Alpha2)
						{
							this.Sintila = this.Alpha2;
							this.inv = true;
						}
					}
					color.a = this.Sintila;
				}
				this.Spt.color = color;
			}
		}
	}
}
