/*
 * Spawns a fan of six spark objects at Ponto, once, on the first Update after Main.Pronto, each
 * flying outward from Direcao at a small random speed.
 */
using System;
using UnityEngine;

public class Impacto : MonoBehaviour
{
	public Vector3 Direcao;

	public GameObject _Faisca;

	public Vector3 Ponto;

	private bool Pronto;

	private void Start()
	{
		Pronto = false;
	}

	private void Update()
	{
		if (Main.Pronto && Pronto == false)
		{
			Vector3 rotacao = new Vector3(0f,0f,-0.5f);
			// The fan starts at z -0.5, or at 0 when Direcao points right, and steps 0.13 per
			// spark: -0.5 to 0.15, or 0 to 0.65.
			if (Direcao.x > 0f)
			{
				rotacao = new Vector3(0f,0f,0f);
			}
			Vector3 euler;
			for (int i = 0; i < 6; i++)
			{
				euler = Tools.Euler_Rotation(this.Direcao,rotacao.z,false);
				GameObject faisca = (GameObject)UnityEngine.Object.Instantiate(this._Faisca,this.Ponto,Quaternion.identity);
				faisca.transform.localEulerAngles = rotacao;
				faisca.GetComponent<VoaFaisca>().Direcao = Tools.Normal(euler);
				// Range gives 10 to 34. Integer division by 12 leaves speed 0 (10 and 11), 1 (12
				// to 23) or 2 (24 to 34).
				int velocidade = UnityEngine.Random.Range(10,35);
				velocidade /= 12;
				faisca.GetComponent<VoaFaisca>().Velocidade = velocidade;
				rotacao.z += 0.13f;
			}
			Pronto = true;
		}
	}
}
