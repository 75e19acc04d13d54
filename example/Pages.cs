// The start: the page prefabs that TesteAnimacao loads (Livros/<page>) and the backpack items
// (Mochila/<item>). Each prefab is the smallest tree the code looks up; art is never drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Registers one prefab per page type and variant. A page prefab is a root named like the prefab
/// with one child named like the page type (Chef, Mecanico, ...): that child holds the Animation
/// that becomes TesteAnimacao.livroAtual and the page's script (TesteAnimacao reads both with
/// GetComponent on livroAtual). Everything a person clicks lies on layer 17 inside the book's
/// small play area (OnMouseDownDragg keeps items within x ±0.04, z -0.019..0.029 of the book).
/// </summary>
public static class Pages
{
	/// <summary>The layer Home.Update picks from (mouse-up and mouse-down rays).</summary>
	public const int Clicavel = 17;

	/// <summary>The finished dish that each Chef page reveals (the names Home.clickUpObj knows).</summary>
	static readonly Dictionary<string, string> pratos = new Dictionary<string, string>
	{
		{ "ChefBolo", "bolo007" },
		{ "ChefPeixe", "Peixe_Bife" },
		{ "ChefPizza", "Pizza_Pedaco06" },
		{ "ChefSteak", "Steak_Bife" },
		{ "ChefSundae", "Sundae_05" },
	};

	/// <summary>The dirt objects Home.clickUpObj cleans on mouse-down (ColiderScaleZero).</summary>
	static readonly string[] sujeiras = { "sujeira8", "sujeira13", "sujeira17", "sujeira18" };

	/// <summary>The page types a story page's floor may announce (HistoriaScript.chaoNames).</summary>
	static readonly string[] tiposJogo = { "Chef", "Mecanico", "Astronauta", "Dentista", "Arqueologo" };

	public static void RegisterAll()
	{
		// The full list, then the demo list, whose only extra page is Buy (index 6, type Buy).
		List<string[]> paginas = new List<string[]>();
		string[] tipos = TesteAnimacao.sequenciaLivros.Split(',');
		string[] cargas = TesteAnimacao.sequenciaLivrosToLoad.Split(',');
		for (int i = 0; i < tipos.Length && i < cargas.Length; i++)
		{
			paginas.Add(new string[] { tipos[i], cargas[i] });
		}
		paginas.Add(new string[] { "Buy", "Buy" });

		HashSet<string> feitos = new HashSet<string>();
		foreach (string[] p in paginas)
		{
			string tipo = p[0];
			string carga = p[1];
			if (tipo == string.Empty)
			{
				continue;
			}
			string prefab = NomePrefab(tipo, carga);
			if (!feitos.Add(prefab))
			{
				continue;
			}
			GameObject root = Build(tipo, carga, prefab);
			Placeholders.Fill(root, true);
			Player.RegisterResource("Livros/" + prefab, root);
		}

		foreach (string item in ItensMochila())
		{
			GameObject root = BuildItemMochila(item);
			Placeholders.Fill(root, true);
			Player.RegisterResource("Mochila/" + item, root);
		}
	}

	/// <summary>
	/// The prefab name as TesteAnimacao.montaItens / insereProximoItemMemoria build it: every story
	/// page loads "Historia", the numbered dentist and astronaut variants share one prefab (the
	/// variant goes into the script's modoPagina), the rest load their own name.
	/// </summary>
	public static string NomePrefab(string tipo, string carga)
	{
		if (tipo == "Historia")
		{
			return "Historia";
		}
		if (carga.StartsWith("Dentista"))
		{
			return "Dentista";
		}
		if (carga.StartsWith("Astronauta"))
		{
			return "Astronauta";
		}
		return carga;
	}

	/// <summary>
	/// Backpack items: the base entries "Nave" (backpack) and "Normal" (book) are not loaded; the
	/// backpack loads every game page's load name and "Trator" (Trofeus.montaItens/ativaObjeto),
	/// and a won dentist page loads Mochila/Dentista1..4 as its reward (TesteAnimacao.mostraDialogo).
	/// </summary>
	public static List<string> ItensMochila()
	{
		List<string> itens = new List<string>();
		itens.Add("Nave");
		foreach (string s in TesteAnimacao.sequenciaLivrosToLoad.Split(','))
		{
			if (s != string.Empty && s != "Normal" && s != "Historia" && s != "Final" && !itens.Contains(s))
			{
				itens.Add(s);
			}
		}
		itens.Add("Trator");
		return itens;
	}

	static GameObject Build(string tipo, string carga, string prefab)
	{
		switch (tipo)
		{
			case "Normal": return BuildNormal(prefab);
			case "Historia": return BuildHistoria(prefab);
			case "Chef": return BuildChef(prefab, pratos.ContainsKey(carga) ? pratos[carga] : "bolo007");
			case "Mecanico": return BuildEncaixe(prefab, "Mecanico", "carCollider");
			case "Arqueologo": return BuildEncaixe(prefab, "Arqueologo", "dinoCollider");
			case "Astronauta": return BuildAstronauta(prefab);
			case "Dentista": return BuildDentista(prefab);
			case "Buy":
			case "Final": return BuildBuy(prefab, tipo);
		}
		throw new ArgumentException("page type " + tipo);
	}

	// ----------------------------------------------------------------- shared pieces

	/// <summary>The prefab root and its page child (Animation + the page's script).</summary>
	static GameObject Pagina(string prefab, string tipo, out GameObject pagina)
	{
		GameObject root = new GameObject(prefab);
		pagina = Placeholders.Child(root, tipo);
		// The clips TesteAnimacao plays on livroAtual (the Animation keeps clips by name).
		Placeholders.Add<Animation>(pagina);
		return root;
	}

	internal static GameObject Obj(GameObject parent, string name, float x, float y, float z)
	{
		GameObject go = Placeholders.Child(parent, name);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>An object with a renderer and a blank material of its own.</summary>
	internal static GameObject Visivel(GameObject parent, string name, float x, float y, float z)
	{
		GameObject go = Obj(parent, name, x, y, z);
		MeshRenderer mr = Placeholders.Add<MeshRenderer>(go);
		mr.material = Mat("m_" + name);
		return go;
	}

	/// <summary>A cube collider of the given side on the clickable layer.</summary>
	static BoxCollider Clicavel3D(GameObject go, float lado)
	{
		BoxCollider box = Placeholders.Add<BoxCollider>(go);
		box.size = new Vector3(lado, lado, lado);
		go.layer = Clicavel;
		return box;
	}

	/// <summary>
	/// A pick-up item as the drag games use it: tag "CerejaBox" (Home starts the drag on it),
	/// a trigger box, a kinematic rigidbody without gravity (it rests until picked) and the drag
	/// script.
	/// </summary>
	static GameObject ItemDrag(GameObject parent, string name, float x, float y, float z, float lado)
	{
		GameObject go = Visivel(parent, name, x, y, z);
		BoxCollider box = Clicavel3D(go, lado);
		box.isTrigger = true;
		go.tag = "CerejaBox";
		Rigidbody rb = Placeholders.Add<Rigidbody>(go);
		rb.isKinematic = true;
		rb.useGravity = false;
		rb.mass = 0.1f;
		Placeholders.Add<OnMouseDownDragg>(go);
		return go;
	}

	internal static Material Mat(string name)
	{
		return (Material)Resources.Load("Materiais/" + name, typeof(Material));
	}

	static Texture2D[] Texturas(string prefixo, int n)
	{
		Texture2D[] v = new Texture2D[n];
		for (int i = 0; i < n; i++)
		{
			v[i] = (Texture2D)Resources.Load("Texturas/" + prefixo + (i + 1), typeof(Texture2D));
		}
		return v;
	}

	// ----------------------------------------------------------------- page types

	/// <summary>Normal (the first page): a plant that spins while its Click3D is tapped on and off.</summary>
	static GameObject BuildNormal(string prefab)
	{
		GameObject pagina;
		GameObject root = Pagina(prefab, "Normal", out pagina);
		Placeholders.Add<NormalScript>(pagina);
		GameObject planta = Visivel(pagina, "Planta", 0f, 0.01f, 0f);
		Clicavel3D(Obj(planta, "Click3D", 0f, 0f, 0f), 0.012f);
		// TesteAnimacao turns every AutoRotate of a Normal page on at arrival; a tap on the sibling
		// Click3D toggles it (Home.clickUpObj).
		AutoRotate gira = Placeholders.Add<AutoRotate>(Obj(planta, "Rotate3D", 0f, 0f, 0f));
		gira.up = true;
		gira.enabled = false;
		return root;
	}

	/// <summary>Historia: the story sprite, its text, and the two floor halves that announce the next game.</summary>
	static GameObject BuildHistoria(string prefab)
	{
		GameObject pagina;
		GameObject root = Pagina(prefab, "Historia", out pagina);
		HistoriaScript h = Placeholders.Add<HistoriaScript>(pagina);
		h.sprite = Placeholders.Add<PackedSprite>(Obj(pagina, "Sprite", 0f, 0.02f, 0f));
		h.txtConteudo = Placeholders.Add<SpriteText>(Obj(pagina, "TxtConteudo", 0f, 0.035f, 0f));
		h.chaoEsq = Visivel(pagina, "ChaoEsq", 0.025f, 0f, 0f);
		h.chaoDir = Visivel(pagina, "ChaoDir", -0.025f, 0f, 0f);
		h.chaoNames = (string[])tiposJogo.Clone();
		h.chaoTextures = Texturas("chao", tiposJogo.Length);
		for (int i = 0; i < tiposJogo.Length; i++)
		{
			h.chaoTextures[i].name = "chao" + tiposJogo[i];
		}
		return root;
	}

	/// <summary>
	/// Chef: tap the bowl ("Tigela", ColiderNextScale) and the dish appears; tap the dish (its
	/// name is one Home knows: "bolo007", ...) for the praise and the cherry; the cherry
	/// ("Cereja") can be picked and dropped; tapping away the four dirt spots (ColiderScaleZero,
	/// "sujeira8/13/17/18", all under "Sujeiras") wins the page. At the win the dish joins the
	/// plate (objToChangeParentStart → objCongrats) and both go to the congratulations.
	/// </summary>
	static GameObject BuildChef(string prefab, string prato)
	{
		GameObject pagina;
		GameObject root = Pagina(prefab, "Chef", out pagina);
		ChefScript chef = Placeholders.Add<ChefScript>(pagina);

		GameObject pivotPrato = Obj(pagina, "PivotCongrats", 0f, 0.004f, 0.01f);
		Visivel(pivotPrato, "Prato", 0f, 0f, 0f);

		GameObject cereja = ItemDrag(pagina, "Cereja", -0.015f, 0.012f, 0.01f, 0.008f);
		// Hidden (scale x 0) until the dish is tapped; Home turns its collider back on then.
		cereja.GetComponent<BoxCollider>().enabled = false;

		GameObject comida = Visivel(pagina, prato, 0f, 0.008f, 0.01f);
		Clicavel3D(comida, 0.012f);
		comida.GetComponent<BoxCollider>().enabled = false;
		ColiderNextScale revelaCereja = Placeholders.Add<ColiderNextScale>(comida);
		revelaCereja.target = new GameObject[] { cereja };

		GameObject tigela = Visivel(pagina, "Tigela", 0.025f, 0.006f, 0.01f);
		Clicavel3D(tigela, 0.012f);
		ColiderNextScale revelaPrato = Placeholders.Add<ColiderNextScale>(tigela);
		revelaPrato.target = new GameObject[] { comida };

		// The dirt spots are the only children of their group: Home counts the group's transforms
		// and the last spot (count 2: the group and itself) wins the page.
		GameObject grupo = Obj(pagina, "Sujeiras", 0f, 0f, -0.012f);
		for (int i = 0; i < sujeiras.Length; i++)
		{
			GameObject s = Visivel(grupo, sujeiras[i], -0.024f + i * 0.016f, 0.004f, 0f);
			Clicavel3D(s, 0.01f);
			// The spot shrinks itself (a target of its own, as an unset one would mean).
			Placeholders.Add<ColiderScaleZero>(s).target = s;
		}

		chef.objCongrats = pivotPrato;
		chef.objToChangeParentStart = comida;
		chef.vObjTuto = new GameObject[] { tigela, comida };
		chef.bObjTuto = new bool[2];
		return root;
	}

	/// <summary>
	/// Mecanico / Arqueologo: the vehicle (or dinosaur) stands at the back of the page with the
	/// three ghost outlines of its missing parts; its trigger, named "carCollider" / "dinoCollider",
	/// covers them. The three parts (OnMouseDownDragg, tag "CerejaBox") lie at the front. A part
	/// dragged into the trigger is fitted (OnMouseDownDragg.OnTriggerStay → colidiuCarro); when
	/// the three are in, the page is won. objScale (the vehicle, Animation) sits under its own
	/// pivot, which the win moves into the congratulations.
	/// </summary>
	static GameObject BuildEncaixe(string prefab, string tipo, string nomeColisor)
	{
		GameObject pagina;
		GameObject root = Pagina(prefab, tipo, out pagina);

		const float zFundo = 0.008f;
		const float zFrente = -0.014f;
		GameObject pivot = Obj(pagina, "PivotObjeto", 0f, 0f, zFundo);
		GameObject veiculo = Visivel(pivot, tipo == "Mecanico" ? "Veiculo" : "Fossil", 0f, 0.004f, 0f);
		Animation objScale = Placeholders.Add<Animation>(veiculo);
		GameObject animado = Visivel(pagina, "ObjAnimado", 0f, 0.02f, zFundo);
		// Turned on at the win; off before, so its box does not hide anything from taps.
		GameObject final = Obj(pivot, "ColliderFinal", 0f, 0.01f, 0f);
		Clicavel3D(final, 0.03f);
		final.SetActive(false);

		// The trigger is not on the clickable layer, so taps pass through it.
		GameObject colisor = Obj(pagina, nomeColisor, 0f, 0.012f, zFundo);
		BoxCollider area = Placeholders.Add<BoxCollider>(colisor);
		area.size = new Vector3(0.07f, 0.024f, 0.016f);
		area.isTrigger = true;

		GameObject ghosts = Obj(pagina, "Ghosts", 0f, 0f, zFundo);
		GameObject[] drag = new GameObject[3];
		GameObject[] ghost = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			float x = -0.02f + i * 0.02f;
			ghost[i] = Visivel(ghosts, "Ghost" + (i + 1), x, 0.008f, 0f);
			drag[i] = ItemDrag(pagina, "Peca" + (i + 1), x, 0.008f, zFrente, 0.008f);
		}

		if (tipo == "Mecanico")
		{
			MecanicoScript m = Placeholders.Add<MecanicoScript>(pagina);
			m.vItensDrag = drag;
			m.vItensGhost = ghost;
			m.vColliderFinal = new GameObject[] { final };
			m.objScale = objScale;
			m.objAnimado = animado;
			m.mGhost = Mat("mGhost");
			m.mGhostVermelho = Mat("mGhostVermelho");
			m.mOriginal = Mat("mOriginal");
		}
		else
		{
			ArqueologoScript a = Placeholders.Add<ArqueologoScript>(pagina);
			a.vItensDrag = drag;
			a.vItensGhost = ghost;
			a.vColliderFinal = new GameObject[] { final };
			a.objScale = objScale;
			a.objAnimado = animado;
			a.mGhost = Mat("mGhost");
			a.mGhostVermelho = Mat("mGhostVermelho");
			a.mOriginal = Mat("mOriginal");
		}
		return root;
	}

	/// <summary>
	/// Astronauta: three aliens, each "ETnPivot/ET_Rootn" (Animation "ET"/"win") holding a body
	/// and a "Click3D" collider (boxColiderAlien). One alien at a time pops up at a spawn point
	/// with its collider on; tapping the mode's alien (ET_Root1 on Astronauta1, ...) three times
	/// wins.
	/// </summary>
	static GameObject BuildAstronauta(string prefab)
	{
		GameObject pagina;
		GameObject root = Pagina(prefab, "Astronauta", out pagina);
		AstronautaScript a = Placeholders.Add<AstronautaScript>(pagina);

		a.vPontosParaNascer = new GameObject[3];
		a.et = new GameObject[3];
		a.boxColiderAlien = new BoxCollider[3];
		for (int i = 0; i < 3; i++)
		{
			float x = -0.02f + i * 0.02f;
			a.vPontosParaNascer[i] = Obj(pagina, "Nascer" + (i + 1), x, 0.008f, 0f);
			GameObject pivot = Obj(pagina, "ET" + (i + 1) + "Pivot", 0f, 0f, 0f);
			GameObject etRoot = Obj(pivot, "ET_Root" + (i + 1), x, 0.008f, 0f);
			Placeholders.Add<Animation>(etRoot);
			a.et[i] = Visivel(etRoot, "ET" + (i + 1), 0f, 0f, 0f);
			a.boxColiderAlien[i] = Clicavel3D(Obj(etRoot, "Click3D", 0f, 0f, 0f), 0.012f);
			// Its name tag: the host's "show" lists texts of shown objects, so the tag tells which
			// alien is up (the aliens are hidden at scale 0).
			Placeholders.Add<SpriteText>(Obj(etRoot, "NomeET", 0f, 0.01f, 0f)).Text = "ET_Root" + (i + 1);
		}

		GameObject chao = Visivel(pagina, "Chao", 0f, 0f, 0f);
		GameObject buraco = Visivel(pagina, "Buraco", 0f, 0.001f, -0.015f);
		GameObject globo = Visivel(pagina, "Globo", 0f, 0.03f, -0.015f);
		a.mChao = chao.GetComponent<MeshRenderer>().material;
		a.mBuraco = buraco.GetComponent<MeshRenderer>().material;
		a.mGlobo = globo.GetComponent<MeshRenderer>().material;
		a.textureChao = Texturas("chaoAstronauta", 3);
		a.textureBuraco = Texturas("buraco", 3);
		a.textureGlobo = Texturas("globo", 3);
		a.vColliderFinal = new GameObject[] { Obj(pagina, "ColliderFinal", 0f, 0.01f, 0f) };
		return root;
	}

	/// <summary>
	/// Dentista (one prefab, four modes): three tooth places inside "Boca/Dentes", each with a
	/// rotten tooth, a white tooth, a braced tooth and a brace (same index in every array, as
	/// DentistaScript needs). DentistaScript adds the colliders itself; the teeth are scaled
	/// down so those colliders (0.04 × 0.045 × 0.05 local) do not overlap. "BN_AbreBoca" is the
	/// upper jaw, with the "Click3D" that opens the mouth and the PingPong the win turns on.
	/// </summary>
	static GameObject BuildDentista(string prefab)
	{
		GameObject pagina;
		GameObject root = Pagina(prefab, "Dentista", out pagina);
		DentistaScript d = Placeholders.Add<DentistaScript>(pagina);

		// The mouth at the back of the page, the teeth row at the front (near the camera, and off
		// the path Telvovo walks across the page when it arrives).
		GameObject abreBoca = Obj(pagina, "BN_AbreBoca", 0f, 0.03f, 0.005f);
		Clicavel3D(Obj(abreBoca, "Click3D", 0f, 0f, 0f), 0.012f);
		PingPong pp = Placeholders.Add<PingPong>(Obj(abreBoca, "PingPong", 0f, 0f, 0f));
		pp.enabled = false;
		d.bocaPivotBaixoEsq = Obj(pagina, "bocaPivotBaixoEsq", 0.02f, 0.002f, 0.005f);
		d.bocaPivotBaixoDir = Obj(pagina, "bocaPivotBaixoDir", -0.02f, 0.002f, 0.005f);

		// A rotten tooth picked in mode 1 moves three levels up, to the page child.
		GameObject dentes = Obj(Obj(pagina, "Boca", 0f, 0f, -0.015f), "Dentes", 0f, 0f, 0f);
		int n = 3;
		d.vDentesPodres = new GameObject[n];
		d.vDentesBrancos = new GameObject[n];
		d.vDentesAparelhos = new GameObject[n];
		d.vAparelhos = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			float x = -0.016f + i * 0.016f;
			d.vDentesPodres[i] = Dente(dentes, "DentePodre" + (i + 1), x);
			d.vDentesBrancos[i] = Dente(dentes, "DenteBranco" + (i + 1), x);
			d.vDentesAparelhos[i] = Dente(dentes, "DenteAparelho" + (i + 1), x);
			d.vAparelhos[i] = Dente(dentes, "Aparelho" + (i + 1), x);
		}

		d.escova = Visivel(pagina, "Escova", 0.03f, 0.01f, 0.015f);
		d.fioDental = Visivel(pagina, "FioDental", 0.03f, 0.01f, 0.015f);
		d.pasta = Visivel(pagina, "Pasta", 0.03f, 0.01f, 0.015f);
		d.denteOuro = Visivel(pagina, "DenteOuro", 0.03f, 0.01f, 0.015f);

		d.mChao = Visivel(pagina, "Chao", 0f, 0f, 0f).GetComponent<MeshRenderer>().material;
		d.mDino = Visivel(pagina, "Dino", 0f, 0.02f, -0.02f).GetComponent<MeshRenderer>().material;
		d.mPescoco = Visivel(pagina, "Pescoco", 0f, 0.01f, -0.025f).GetComponent<MeshRenderer>().material;
		d.textureChao = Texturas("chaoDentista", 4);
		d.textureDino = Texturas("dino", 4);
		d.texturePesoco = Texturas("pescoco", 4);
		d.mGhost = Mat("mGhost");
		d.mDenteBranco = Mat("mDenteBranco");
		return root;
	}

	static GameObject Dente(GameObject dentes, string name, float x)
	{
		GameObject go = Visivel(dentes, name, x, 0.01f, 0f);
		go.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
		return go;
	}

	/// <summary>
	/// Buy (the demo's closing page) and Final: BuyScript on the page child. The one named "Buy"
	/// shows its "before" group; the Final one wires its rate button ("btnAvaliar").
	/// TesteAnimacao fills the download counter after the stats server answers.
	/// </summary>
	static GameObject BuildBuy(string prefab, string tipo)
	{
		GameObject pagina;
		GameObject root = Pagina(prefab, tipo, out pagina);
		BuyScript b = Placeholders.Add<BuyScript>(pagina);
		b.internetCarregando = Obj(pagina, "InternetCarregando", 0f, 0.02f, 0f);
		b.internetError = Obj(pagina, "InternetError", 0f, 0.02f, 0f);
		b.internetOk = Obj(pagina, "InternetOk", 0f, 0.02f, 0f);
		b.txtCountAntes = Placeholders.Add<SpriteText>(Obj(b.internetOk, "TxtCountAntes", -0.01f, 0f, 0f));
		b.txtCountDepos = Placeholders.Add<SpriteText>(Obj(b.internetOk, "TxtCountDepos", 0.01f, 0f, 0f));
		b.internetError.SetActive(false);
		b.internetOk.SetActive(false);
		b.grupoAntes = Obj(pagina, "GrupoAntes", 0f, 0.01f, 0f);
		b.grupoDepois = Obj(pagina, "GrupoDepois", 0f, 0.01f, 0f);
		b.btnPublish = Placeholders.Add<UIButton>(Obj(pagina, "btnAvaliar", 0f, 0.005f, 0.015f));
		// The trophy that spins on the closing pages (TesteAnimacao turns AutoRotate on there).
		GameObject trofeu = Visivel(pagina, "Trofeu", 0.025f, 0.01f, 0f);
		AutoRotate gira = Placeholders.Add<AutoRotate>(Obj(trofeu, "Rotate3D", 0f, 0f, 0f));
		gira.up = true;
		gira.enabled = false;
		return root;
	}

	/// <summary>A backpack item: the item root and one visible model.</summary>
	static GameObject BuildItemMochila(string item)
	{
		GameObject root = new GameObject(item);
		Visivel(root, "Modelo", 0f, 0f, 0f);
		return root;
	}
}
