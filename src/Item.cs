/*
 * Collectible that passes its Tipo to a touching player's AddItem, counts the pickup in Main's
 * stats, and destroys itself only when AddItem accepts it; otherwise it stays for a later touch.
 */
using System;
using UnityEngine;

public class Item : MonoBehaviour
{
	public int Tipo;

	private void Start()
	{
	}

	private void Update()
	{
		if (Main.Pronto)
		{
		}
	}

	private void OnTriggerEnter2D(Collider2D hit)
	{
		if (Main.Pronto)
		{
			if (hit.tag != "Ignorar")
			{
				Play_er jogador = hit.GetComponentInParent<Play_er>();
				if (jogador != null && hit.tag != "Ignorar" && jogador.AddItem(Tipo) == true)
				{
					Main._ListGat._Average.Get_Itens++;
					UnityEngine.Object.Destroy(base.gameObject);
				}
			}
		}
	}
}
