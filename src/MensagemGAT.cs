/*
 * Trigger zone that publishes its Mensagem to the HUD when a player touches it, at most once per
 * 0.5 of Main._TimeGame[1].
 */
using System;
using UnityEngine;

public class MensagemGAT : MonoBehaviour
{
	public string Mensagem;

	private float TmpShow;

	private void Start()
	{
		// GetComponentInChildren also searches this object, so this destroys the GameObject
		// holding the first sprite found here or below.
		SpriteRenderer sprite = base.GetComponentInChildren<SpriteRenderer>();
		if (sprite != null)
		{
			UnityEngine.Object.Destroy(sprite.gameObject);
		}
		this.TmpShow = 0f;
	}

	private void Update()
	{
		if (Main.Pronto && this.TmpShow > 0f)
		{
			this.TmpShow -= Main._TimeGame[1];
		}
	}

	private void OnTriggerEnter2D(Collider2D hit)
	{
		Play_er jogador = hit.GetComponentInParent<Play_er>();
		if (jogador != null && this.TmpShow <= 0f)
		{
			Main._HUD.PublicaMensagem(this.Mensagem);
			this.TmpShow = 0.5f;
		}
	}
}
