using UnityEngine;

/// <summary>
/// A profession's spot on the book: titulo is the page type ("Chef", "Mecanico", ...), vWaypoint
/// where Telvovo stands on that page.
/// </summary>
[System.Serializable]
public class Profissao {
	public string titulo;
	public Transform vWaypoint;
}

/// <summary>
/// Telvovo, on the character's root (its clickable child is "Jogador"). Once TesteAnimacao lets it
/// (bLiberado), it walks to home.waypoint whenever a new walk is asked (the waypoint moved, or
/// bWaiPointInit was set) and, on each arrival, stops, goes idle and calls
/// testeAnimacao.continuaPaginacao() once. A page turn takes two arrivals: the book centre (the
/// page turns and the waypoint moves to the profession's spot), then that spot (the buttons come
/// back). Back on the cover it returns to the book side (home.waypointLadoLivro) when
/// bWaiPointVoltaLadoLivro is set.
/// </summary>
public class Jogador : MonoBehaviour {

	public Home home;
	public TesteAnimacao testeAnimacao;
	public Animation charAnimation;
	public Transform meshPlayer;
	public Profissao[] profissoes;

	public bool walking = false;
	// units per second
	public float velocidade = 0.15f;
	public string clipAndando = "walk";
	public string clipParado = "idle";

	// a walk whose arrival TesteAnimacao waits for
	private bool bPedido = false;
	private bool bVoltandoLadoLivro = false;
	// the waypoint as it was at the last arrival
	private Vector3 ultimaPosicao;
	private Vector3 ultimaRotacao;

	void Start () {
		if(!testeAnimacao && home){
			testeAnimacao = home.testeAnimacao;
		}
		if(home && home.waypoint){
			guardaWaypoint();
		}
	}

	void Update () {
		if(!home || !home.waypoint || !testeAnimacao){
			return;
		}
		if(!testeAnimacao.bLiberado){
			return;
		}

		// a new walk: TesteAnimacao set the start flag, or moved the waypoint
		if(testeAnimacao.bWaiPointInit){
			testeAnimacao.bWaiPointInit = false;
			bPedido = true;
		}
		if(mudouWaypoint()){
			bPedido = true;
		}

		Transform alvo = null;
		if(bPedido){
			bVoltandoLadoLivro = false;
			alvo = home.waypoint;
		} else if(bVoltandoLadoLivro){
			alvo = home.waypointLadoLivro;
		}
		if(!alvo){
			return;
		}

		if(anda(alvo)){
			return;
		}

		// chegou
		para(alvo);
		if(bPedido){
			bPedido = false;
			guardaWaypoint();
			// bCenter: this arrival turns the page and the next one brings the buttons back
			bool bVira = testeAnimacao.bCenter;
			testeAnimacao.continuaPaginacao();
			if(bVira){
				bPedido = true;
			} else if(testeAnimacao.page == 0 && testeAnimacao.bWaiPointVoltaLadoLivro && home.waypointLadoLivro){
				bVoltandoLadoLivro = true;
			}
		} else {
			bVoltandoLadoLivro = false;
		}
	}

	// one step toward alvo; false once there
	bool anda(Transform alvo){
		Vector3 destino = alvo.position;
		float distancia = Vector3.Distance(transform.position, destino);
		float passo = velocidade * Time.deltaTime;
		if(distancia <= passo || distancia < 0.0001f){
			return false;
		}
		if(!walking){
			walking = true;
			if(charAnimation){
				charAnimation.animation.CrossFade(clipAndando);
			}
		}
		Vector3 direcao = (destino - transform.position).normalized;
		transform.position = transform.position + direcao * passo;
		transform.LookAt(new Vector3(destino.x, transform.position.y, destino.z));
		return true;
	}

	void para(Transform alvo){
		transform.position = alvo.position;
		transform.rotation = alvo.rotation;
		if(walking){
			walking = false;
			if(charAnimation){
				charAnimation.animation.CrossFade(clipParado);
			}
		}
	}

	void guardaWaypoint(){
		ultimaPosicao = home.waypoint.localPosition;
		ultimaRotacao = home.waypoint.localEulerAngles;
	}

	bool mudouWaypoint(){
		return Vector3.Distance(home.waypoint.localPosition, ultimaPosicao) > 0.00001f
			|| Vector3.Distance(home.waypoint.localEulerAngles, ultimaRotacao) > 0.01f;
	}

	/// <summary>
	/// Leaving the cover: Telvovo changes clothes, in a puff of smoke.
	/// </summary>
	public void mudaTelvovo(){
		if(charAnimation){
			charAnimation.animation.CrossFade("roupa");
		}
		if(home && home.fumacaRoupa){
			GameObject fumaca = (GameObject)Instantiate(home.fumacaRoupa, transform.position, Quaternion.identity);
			Destroy(fumaca, 2f);
		}
	}
}
