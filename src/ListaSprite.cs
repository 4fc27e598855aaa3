/*
 * Frame animator over _Sprite. Sequencia[i] holds the first (x) and last (y) frame index of
 * animation i, MudaSprite selects an animation, and Update steps through frames using
 * Main._TimeGame[1].
 */
using UnityEngine;

public class ListaSprite : MonoBehaviour
{
	public Sprite[] _Sprite;

	public Vector2[] Sequencia;

	private int SptAtual;

	private int AnimAtual;

	private SpriteRenderer SptR;

	private float Velocidade;

	private float Atualiza;

	private bool Loop;

	private void Start()
	{
		this.SptAtual = 0;
		this.SptR = base.GetComponent<SpriteRenderer>();
	}

	public void MudaSprite(int md,float vel,bool lp)
	{
		this.Velocidade = vel;
		// Only a change of animation restarts playback; repeated calls just update the speed.
		if (md != this.AnimAtual)
		{
			this.Loop = lp;
			this.Atualiza = 1f;
			this.AnimAtual = md;
			this.SptAtual = (int)this.Sequencia[this.AnimAtual].x;
			this.SptR.sprite = this._Sprite[this.SptAtual];
		}
	}

	public void Atualizador()
	{
		if (this.Atualiza > 0f)
		{
			// Atualiza counts down from 1 at Velocidade per time unit, so Velocidade 10 gives a
			// new frame every 0.1.
			this.Atualiza -= Main._TimeGame[1] * this.Velocidade;
			if (this.Atualiza <= 0f)
			{
				this.SptAtual++;
				if (this.SptAtual > this.Sequencia[this.AnimAtual].y)
				{
					this.SptAtual = (int)this.Sequencia[this.AnimAtual].x;
				}
				this.SptR.sprite = this._Sprite[this.SptAtual];
				// Without Loop the countdown stays at 0 after this single step, and the animation
				// freezes on the new frame.
				if (this.Loop == true)
				{
					this.Atualiza = 1f;
				}
			}
		}
	}

	private void Update()
	{
		if (Main.Pronto)
		{
			this.Atualizador();
		}
	}
}
