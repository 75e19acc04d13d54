// Stand-in for the game's stats server (the outside web service that ServerConnection posts to): plain, own code.
// A small HTTP server on 127.0.0.1 (path /stats/) that keeps, in memory, the devices and the counters
// the game posts, and answers in the reply format the game parses: fields joined by '&', "1" first on success.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public static class StatsServer {

	/// <summary>One device, by its id: every field of its last insert/update.</summary>
	public class Device {
		public string Id;
		public Dictionary<string, string> Fields = new Dictionary<string, string>();
		public int Inserts;
		public int Updates;
	}

	public static int Porta = 8089;
	// the download target shown against the count
	public static int Objetivo = 1000;

	static readonly object trava = new object();
	static Dictionary<string, Device> devices = new Dictionary<string, Device>();
	static int pedidos;
	static HttpListener listener;
	static Thread thread;

	/// <summary>A copy of the recorded devices, by device id.</summary>
	public static Dictionary<string, Device> Devices {
		get {
			lock(trava){
				Dictionary<string, Device> copia = new Dictionary<string, Device>();
				foreach(KeyValuePair<string, Device> kv in devices){
					Device d = new Device();
					d.Id = kv.Value.Id;
					d.Inserts = kv.Value.Inserts;
					d.Updates = kv.Value.Updates;
					d.Fields = new Dictionary<string, string>(kv.Value.Fields);
					copia[kv.Key] = d;
				}
				return copia;
			}
		}
	}

	/// <summary>Requests answered so far.</summary>
	public static int Requests {
		get { lock(trava){ return pedidos; } }
	}

	public static string Url {
		get { return "http://127.0.0.1:" + Porta + "/stats/"; }
	}

	public static bool Running {
		get { return listener != null; }
	}

	public static void Start(){
		lock(trava){
			if(listener != null){
				return;
			}
			HttpListener l = new HttpListener();
			l.Prefixes.Add(Url);
			l.Start();
			listener = l;
			thread = new Thread(Escuta);
			thread.IsBackground = true;
			thread.Start(l);
		}
	}

	public static void Stop(){
		HttpListener l;
		Thread t;
		lock(trava){
			l = listener;
			t = thread;
			listener = null;
			thread = null;
		}
		if(l != null){
			try { l.Close(); } catch(Exception) {}
		}
		if(t != null){
			t.Join(2000);
		}
	}

	/// <summary>Forgets every recorded device.</summary>
	public static void Clear(){
		lock(trava){
			devices.Clear();
			pedidos = 0;
		}
	}

	static void Escuta(object o){
		HttpListener l = (HttpListener)o;
		while(true){
			HttpListenerContext ctx;
			try {
				ctx = l.GetContext();
			} catch(Exception) {
				return; // closed
			}
			try {
				Atende(ctx);
			} catch(Exception) {
				try { ctx.Response.Abort(); } catch(Exception) {}
			}
		}
	}

	static void Atende(HttpListenerContext ctx){
		string corpo = "";
		if(ctx.Request.HasEntityBody){
			using(StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)){
				corpo = r.ReadToEnd();
			}
		}
		Dictionary<string, string> campos = LeCampos(ctx.Request.ContentType, corpo);
		// fields in the query string too (a GET)
		string query = ctx.Request.Url.Query;
		if(query.StartsWith("?")){
			foreach(KeyValuePair<string, string> kv in LeUrlEncoded(query.Substring(1))){
				if(!campos.ContainsKey(kv.Key)){
					campos[kv.Key] = kv.Value;
				}
			}
		}

		string resposta = Responde(campos);
		byte[] bytes = Encoding.UTF8.GetBytes(resposta);
		ctx.Response.StatusCode = 200;
		ctx.Response.ContentType = "text/plain; charset=utf-8";
		ctx.Response.ContentLength64 = bytes.Length;
		ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
		ctx.Response.OutputStream.Close();
	}

	/// <summary>The answer to one post, from what is recorded.</summary>
	public static string Responde(Dictionary<string, string> campos){
		string acao = Campo(campos, "acao");
		string id = Campo(campos, "id");
		lock(trava){
			pedidos++;
			if(acao == "insert"){
				if(id == ""){
					return "0&no device id";
				}
				Device d;
				if(!devices.TryGetValue(id, out d)){
					d = new Device();
					d.Id = id;
					devices[id] = d;
				}
				Guarda(d, campos);
				d.Inserts++;
				return "1&insert&" + devices.Count;
			} else if(acao == "update"){
				Device d;
				if(id == "" || !devices.TryGetValue(id, out d)){
					return "0&unknown device";
				}
				Guarda(d, campos);
				d.Updates++;
				return "1&update&" + devices.Count;
			} else if(acao == "downloads"){
				return "1&downloads&" + devices.Count + "&" + Objetivo;
			}
			return "0&unknown action";
		}
	}

	static void Guarda(Device d, Dictionary<string, string> campos){
		foreach(KeyValuePair<string, string> kv in campos){
			if(kv.Key != "acao"){
				d.Fields[kv.Key] = kv.Value;
			}
		}
	}

	static string Campo(Dictionary<string, string> campos, string nome){
		string v;
		if(campos.TryGetValue(nome, out v) && v != null){
			return v;
		}
		return "";
	}

	static Dictionary<string, string> LeCampos(string contentType, string corpo){
		if(contentType != null && contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase)){
			return LeMultipart(contentType, corpo);
		}
		return LeUrlEncoded(corpo);
	}

	static Dictionary<string, string> LeUrlEncoded(string texto){
		Dictionary<string, string> campos = new Dictionary<string, string>();
		foreach(string par in texto.Split('&')){
			if(par == ""){
				continue;
			}
			int i = par.IndexOf('=');
			string nome = i < 0 ? par : par.Substring(0, i);
			string valor = i < 0 ? "" : par.Substring(i + 1);
			campos[WebUtility.UrlDecode(nome)] = WebUtility.UrlDecode(valor);
		}
		return campos;
	}

	// name="x" or name=x in a part's Content-Disposition
	static string NomeDoCampo(string cabecalho){
		int n = cabecalho.IndexOf(" name=", StringComparison.OrdinalIgnoreCase);
		if(n < 0){
			n = cabecalho.IndexOf(";name=", StringComparison.OrdinalIgnoreCase);
		}
		if(n < 0){
			return null;
		}
		string resto = cabecalho.Substring(n + 6);
		int fim = resto.IndexOfAny(new char[] { ';', '\r', '\n' });
		if(fim >= 0){
			resto = resto.Substring(0, fim);
		}
		return resto.Trim().Trim('"');
	}

	static Dictionary<string, string> LeMultipart(string contentType, string corpo){
		Dictionary<string, string> campos = new Dictionary<string, string>();
		int b = contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
		if(b < 0){
			return campos;
		}
		string limite = "--" + contentType.Substring(b + 9).Trim().Trim('"');
		foreach(string parte in corpo.Split(new string[] { limite }, StringSplitOptions.None)){
			int fimCabecalho = parte.IndexOf("\r\n\r\n");
			if(fimCabecalho < 0){
				continue;
			}
			string cabecalho = parte.Substring(0, fimCabecalho);
			string nome = NomeDoCampo(cabecalho);
			if(nome == null){
				continue;
			}
			string valor = parte.Substring(fimCabecalho + 4);
			if(valor.EndsWith("\r\n")){
				valor = valor.Substring(0, valor.Length - 2);
			}
			campos[nome] = valor;
		}
		return campos;
	}
}
