// Scenery and camera: following, zoom, shake and parallax, sprite animation and lights, sparks, the music change.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class CenarioTests
{
	[Fact]
	public void Camera_follows_and_shakes_scenery_animates_sparks_fly_and_the_music_changes()
	{
		Jogo.Nivel();
		var cam = Main._Camera.transform;
		var fundo = Cenas.Obj("Fundo", 0, 0, cam.gameObject).AddComponent<MeshRenderer>();
		Main._Camera.BG[0] = fundo.gameObject.AddComponent<BackGround>();
		float x0 = cam.position.x;
		// Running right, the camera follows, zooms out near the soldier, and the far layer scrolls a tenth of its move.
		Jogo.Segundos(1, "Lateral=1");
		Assert.InRange(cam.position.x - x0, 1.3f, 1.8f);
		Assert.InRange(Camera.main.orthographicSize, 1.25f, 1.45f);
		Assert.Equal((cam.position.x - x0) / 10, fundo.material.mainTextureOffset.x, 4);
		// A shake throws the camera about for a while.
		Jogo.Segundos(1);
		float y0 = cam.position.y, desvio = 0;
		Main._Camera.Tremer();
		for (int i = 0; i < 10; i++) { Jogo.Quadros(1); desvio = Math.Max(desvio, Math.Abs(cam.position.y - y0)); }
		Assert.InRange(desvio, 0.03f, 0.25f);

		// A lamp: its frames loop, one per 10/Velocidade s (four frames here), and its glow follows the frames marked on.
		var lampada = Cenas.Obj("Lampada", 1, 1);
		Assets.Spr(lampada, "lampada");
		var anim = lampada.AddComponent<AnimSprites>();
		anim._Sprites = Assets.Sprs("lampada", 3);
		anim.Velocidade = 120;
		anim.Loop = true;
		var luz = lampada.AddComponent<Luminosidade>();
		luz.Ligado = true;
		luz.FrmON = new[] { true, false, false };
		luz._Sinueta = Assets.Sprs("brilho", 2);
		luz._Sprt = Assets.Spr(Cenas.Obj("Brilho", 0, 0, lampada), "brilho");
		var marca = Cenas.Obj("Marca", 0, 0);
		Assets.Spr(marca, "marca");
		marca.AddComponent<Desaparece>();
		// A turning part: its looping channel plays at full speed. A tiled background takes its texture scale from its quad.
		var giro = Cenas.Obj("Giro", 2, 1);
		var animacao = giro.AddComponent<Animation>();
		giro.AddComponent<Animates>().AnNome = new[] { "giro", "base" };
		var ladrilho = Cenas.Obj("Ladrilho", 0, 0);
		ladrilho.AddComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new[] {
			new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(-0.5f, 0.5f, 0), new Vector3(0.5f, 0.5f, 0) } };
		var tela = ladrilho.AddComponent<MeshRenderer>();
		tela.sharedMaterial = new Material((Shader)null);
		var bg = ladrilho.AddComponent<BackGround>();
		bg.AjusteSprite = true;
		bg.Frames = new Texture[0];
		var impacto = (GameObject)UnityEngine.Object.Instantiate(Assets.Impacto);
		impacto.GetComponent<Impacto>().Direcao = new Vector3(1, 0, 0);
		impacto.GetComponent<Impacto>().Ponto = new Vector3(1, 0.5f, 0);
		for (int q = 1; q <= 13; q++) {
			Jogo.Quadros(1);
			Assert.Equal(q / 4 % 3, anim.RetornaAtSprite());
			Assert.Equal(luz._Sinueta[q / 4 % 3 == 0 ? 0 : 1], luz._Sprt.sprite);
		}
		Assert.Equal(anim._Sprites[0], lampada.GetComponent<SpriteRenderer>().sprite);
		Assert.Null(marca.GetComponent<SpriteRenderer>());
		Assert.Equal(1f, animacao["giro"].speed);
		Assert.Equal((1 / 2.6f, 1 / 2.2f), (tela.sharedMaterial.mainTextureScale.x, tela.sharedMaterial.mainTextureScale.y));
		// The impact made six sparks at its point, each flying its own way at its own speed since the next frame.
		var faiscas = UnityEngine.Object.FindObjectsOfType(typeof(VoaFaisca)).Cast<VoaFaisca>().ToArray();
		Assert.Equal(6, faiscas.Length);
		foreach (var f in faiscas) {
			Assert.Equal(1f, f.Direcao.magnitude, 3);
			var esperado = new Vector3(1, 0.5f, 0) + f.Direcao * f.Velocidade * 12 * Exemplo.Dt;
			Assert.Equal(0f, (f.transform.position - esperado).magnitude, 3);
		}
		Jogo.Segundos(0.5f);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(VoaFaisca)));
		Assert.True(impacto);
		Jogo.Segundos(0.5f);
		Assert.False(impacto);

		// A music trigger stops the theme for a second, then the level plays theme 2.
		var musica = Cenas.Obj("Musica", 0, 0).AddComponent<ExecutaAlgo>();
		musica.TocaMusica = true;
		musica.MusicaNumero = 2;
		Jogo.Segundos(1.5f);
		var som = Main._GemMusic.GetComponent<AudioSource>();
		Assert.False(musica);
		Assert.Equal((2, "tema2", true), (Main._GemMusic.Selecao, som.clip.name, som.isPlaying));
	}
}
