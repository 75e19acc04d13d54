using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The game started as the start starts it (example/ Host), with the stats server stand-in on a
// port of this test run's own, on this machine.
public static class Jogo
{
	static int porta;

	public static void Inicia(bool rv = false)
	{
		Fresh.Start();
		if (porta == 0)
		{
			porta = 20000 + Environment.ProcessId % 20000;
			StatsServer.Porta = porta;
		}
		StatsServer.Clear();
		Global.urlServidor = StatsServer.Url;
		Host.Boot(rv);
	}

	// The home screen once its intro has ended.
	public static void NaHome()
	{
		Inicia();
		Player.Run(8f);
	}

	public static string Faz(params string[] comandos)
	{
		string saida = "";
		foreach (string c in comandos)
			saida += Host.Command(c);
		return saida;
	}

	public static T Um<T>() where T : Component
	{
		foreach (GameObject go in Player.AllObjects())
		{
			T c = go.GetComponent<T>();
			if (c != null)
				return c;
		}
		return null;
	}

	public static GameObject Objeto(string nome)
	{
		return Player.FindAny(nome);
	}

	public static bool Logou(string linha)
	{
		return Player.LogLines.Contains(linha);
	}

	public static bool LogouInicio(string inicio)
	{
		return Player.LogLines.Any(l => l.StartsWith(inicio));
	}

	// Shown: active and not scaled to zero anywhere up its parents.
	public static bool Visivel(GameObject go)
	{
		if (go == null || !go.activeInHierarchy)
			return false;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			if (t.localScale.x == 0f || t.localScale.y == 0f)
				return false;
		}
		return true;
	}

	// What the assistant's balloon says.
	public static string Balao()
	{
		return Um<Home>().txtBalaoAssistente.Text;
	}

	public static string Painel()
	{
		return Um<GUIManager>().panelManager.CurrentPanel.name;
	}

	// Answers the parental gate: the right sum, or a wrong one.
	public static void RespondeIdade(bool certa)
	{
		Idade idade = Um<Idade>();
		string[] partes = idade.txtSoma.Text.Split(' ');
		int soma = int.Parse(partes[0]) + int.Parse(partes[2]);
		foreach (UIButton b in idade.btnRespostas)
		{
			bool eCerta = b.GetComponentInChildren<SpriteText>().Text == "" + soma;
			if (eCerta == certa)
			{
				Faz("tap " + b.name, "wait 1");
				return;
			}
		}
		Assert.Fail("no answer button");
	}
}
