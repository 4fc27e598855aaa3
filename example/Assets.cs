// Assets.cs: the example's art and prefabs, made in code as the Unity project's would be (blank placeholder art).
using System.Collections.Generic;
using UnityEngine;

public static class Assets
{
	// Names of the placeholder textures: the status line tells a drawn texture from a drawn text by them.
	public static readonly HashSet<string> Nomes = new HashSet<string>();
	static readonly Dictionary<string, Texture2D> cache = new Dictionary<string, Texture2D>();

	public static Texture2D Preto;
	public static Texture2D[] Glifos;   // FonteCustom: 57 glyphs, 52x64 (it reads a 40x64 strip from x = 12)
	// Prefabs (assets: not in the scene; Instantiate gives a scene copy)
	public static GameObject Tiro, TiroInimigo, Foguete, Faisca, Impacto, Explosao, Fumaca, FumacaPulo, FumacaChao,
		Estilhaco, Estilhaco2, LevelComplete;
	public static GameObject[] Itens;    // by Item.Tipo: 0 energy, 1 ammo, 2 rockets, 3 fuel, 5/6/7 red/green/blue key

	public static Texture2D Tex(string nome, int w = 8, int h = 8)
	{
		Texture2D t;
		if (cache.TryGetValue(nome, out t)) return t;
		t = new Texture2D(w, h);
		t.name = nome;
		Nomes.Add(nome);
		return cache[nome] = t;
	}

	public static Texture[] Texs(string nome, int n)
	{
		var r = new Texture[n];
		for (int i = 0; i < n; i++) r[i] = Tex(nome + i);
		return r;
	}

	public static Sprite[] Sprs(string nome, int n)
	{
		var r = new Sprite[n];
		for (int i = 0; i < n; i++) r[i] = new Sprite(Tex(nome + i));
		return r;
	}

	public static AudioClip[] Sons(string nome, int n, float dur = 0.3f)
	{
		var r = new AudioClip[n];
		for (int i = 0; i < n; i++) r[i] = new AudioClip(nome + i, dur);
		return r;
	}

	// SoundVol with n clips (the highest PlayAudio index the object's scripts use, plus one).
	public static SoundVol Som(GameObject go, int n)
	{
		var s = go.AddComponent<SoundVol>();
		s._Audios = Sons(go.name + "_som", n);
		return s;
	}

	public static SpriteRenderer Spr(GameObject go, string arte)
	{
		var sr = go.AddComponent<SpriteRenderer>();
		sr.sprite = new Sprite(Tex(arte));
		return sr;
	}

	// Destruir already counting, as a prefab's would be.
	static void Vida(GameObject go, float t)
	{
		var d = go.AddComponent<Destruir>();
		d.TempoDestroi = t;
		d.Ativado = true;
	}

	static GameObject Efeito(string nome, int quadros, float vida)
	{
		var go = new GameObject(nome);
		Spr(go, nome);
		var an = go.AddComponent<AnimSprites>();
		an._Sprites = Sprs(nome, quadros);
		Vida(go, vida);
		return go;
	}

	static GameObject Bala(string nome, float vel, int dano, float w)
	{
		var go = new GameObject(nome);
		go.tag = "Ignorar";
		Spr(go, nome);
		Cenas.Box(go, w, 0.05f, true);
		var p = go.AddComponent<Projetis>();
		p.Velocidade = vel;
		p.Dano = dano;
		p._Impacto = Impacto;
		return Host.Asset(go);
	}

	static GameObject Estilhacos(string nome, bool giro)
	{
		var go = new GameObject(nome);
		Spr(go, nome);
		var e = go.AddComponent<Estilhaco>();
		e.Fumaca = Fumaca;
		e.Espalhado = !giro;
		e.Giro = giro;
		Vida(go, 2.5f);
		return go;
	}

	// Called by Cenas.Registrar (after Host.Reset the old assets are gone).
	public static void Criar()
	{
		cache.Clear();
		Nomes.Clear();
		Preto = Tex("preto");
		Glifos = new Texture2D[57];
		for (int i = 0; i < 57; i++) Glifos[i] = Tex("glifo" + i, 52, 64);

		Fumaca = Host.Asset(Efeito("Fumaca", 4, 0.5f));
		FumacaPulo = Host.Asset(Efeito("FumacaPulo", 4, 0.5f));
		FumacaChao = Host.Asset(Efeito("FumacaChao", 4, 0.5f));
		Explosao = Host.Asset(Efeito("Explosao", 6, 1f));
		Faisca = new GameObject("Faisca");
		Spr(Faisca, "faisca");
		Faisca.AddComponent<VoaFaisca>();
		Vida(Faisca, 0.5f);
		Host.Asset(Faisca);
		Impacto = new GameObject("Impacto");
		Impacto.AddComponent<Impacto>()._Faisca = Faisca;
		Vida(Impacto, 1f);
		Host.Asset(Impacto);
		Tiro = Bala("Tiro", 6f, 1, 0.1f);
		TiroInimigo = Bala("TiroInimigo", 3f, 1, 0.1f);
		Foguete = Bala("Foguete", 4f, 3, 0.2f);

		// Shards: Estilhaco (characters) leaves smoke; Estilhaco2 (crates) shows one of four sprites and spins.
		Estilhaco = Host.Asset(Estilhacos("Estilhaco", false));
		Estilhaco2 = Estilhacos("Estilhaco2", true);
		var an = Estilhaco2.AddComponent<AnimSprites>();
		an._Sprites = Sprs("estilhaco2_", 4);
		an.Stop = true;
		Host.Asset(Estilhaco2);

		Itens = new GameObject[8];
		foreach (int t in new[] { 0, 1, 2, 3, 5, 6, 7 })
			Itens[t] = Host.Asset(Cenas.Item("Item" + t, t, 0, 0).gameObject);

		LevelComplete = Host.Asset(FimDeFase());

		Host.RegisterResource("Preto", Preto);
		Host.RegisterResource("Estilhaco", Estilhaco);
		Host.RegisterResource("Estilhaco2", Estilhaco2);
		Host.RegisterResource("FumacaPulo", FumacaPulo);
		Host.RegisterResource("FumacaChao", FumacaChao);
		Host.RegisterResource("LevelComplete", LevelComplete);
	}

	// The stats screen (LevelDone) with its sprites, and the sector map (MapShow) on the same object.
	static GameObject FimDeFase()
	{
		var go = new GameObject("LevelComplete");
		var ld = go.AddComponent<LevelDone>();
		ld.Tarja = Tex("tarja");
		Cenas.Tela(go, null, "levelcomplete");
		Som(go, 5);
		var map = go.AddComponent<MapShow>();
		map._Imgs = new Texture2D[10];
		for (int i = 0; i < 10; i++) map._Imgs[i] = Tex("mapa" + i);
		ld._MapShow = map;
		ld._Expl = new[] { Cenas.Tela(go, "Expl0", "explosao0"), Cenas.Tela(go, "Expl1", "explosao1"), Cenas.Tela(go, "Expl2", "explosao2") };
		ld._Fum = new[] { Cenas.Tela(go, "Fumaca", "fumacatela") };
		ld._SecPlan = Cenas.Tela(go, "SegundoPlano", "segundoplano");
		return go;
	}
}
