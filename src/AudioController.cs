/*
 * Central registry of sound effects: each public AudioSource field is assigned in the Unity
 * inspector, and other scripts call playAudio with a string key to start one of them. Scripts such
 * as BtnFinish look this component up on a scene object and pass a fixed key when input arrives.
 * The single switch in playAudio is the only place that binds keys to fields, so adding a sound
 * means adding both a field and a matching case. The Global.bEffect flag mutes every sound
 * together.
 */
using UnityEngine;

/// <summary>
/// Holds no state beyond the inspector-assigned sources, and must sit on an object other scripts
/// can find, such as the one BtnFinish looks up by the name AudioContainer.
/// </summary>
public class AudioController : MonoBehaviour {
	//repetidos na Fase 1
	public AudioSource beep;
	public AudioSource laser;
	
	//repetidos na Fase 1, 2, 3 e 4
	public AudioSource congratulationseng;
	public AudioSource congratulationspt;
		
	//unicos Encaixe
	public AudioSource aparelho1;
	public AudioSource aparelho2;
	public AudioSource aparelho3;
	public AudioSource aparelho4;
	public AudioSource aparelho5;
	public AudioSource aparelho6;
	public AudioSource aparelho7;
	public AudioSource aparelho8;
	public AudioSource aparelho9;
	public AudioSource aparelho10;
	public AudioSource aparelho11;
	public AudioSource aparelho12;
	public AudioSource aparelho13;
	public AudioSource aparelho14;
	public AudioSource aparelho15;
	public AudioSource aparelho16;
	public AudioSource aparelho17;
	public AudioSource aparelho18;
	
	//novos da Fase 2
	public AudioSource cabeca;
	public AudioSource caixa;
	public AudioSource armadilha;
	public AudioSource buraco;
	public AudioSource paredealto;
	public AudioSource parede;
	public AudioSource banana;
	public AudioSource jump;
	public AudioSource corner;
	public AudioSource moeda;
	
	public AudioSource BtnOver;
	public AudioSource BtnFinish;
	public AudioSource BtnNext;
	public AudioSource BtnPrev;
	public AudioSource MouseOver;
	public AudioSource ClickBasico;
	public AudioSource Achievement;
	public AudioSource Guardar;
	
	/// <summary>
	/// Separate from the lowercase moeda field: the switch compares keys case-sensitively, so
	/// "Moeda" plays this source and "moeda" plays the other.
	/// </summary>
	public AudioSource Moeda;
	public AudioSource Dinheiro;
	
	public AudioSource CaminhaoIn;
	public AudioSource CaminhaoOut;
	
	public AudioSource Planta1;
	public AudioSource Planta2;
	public AudioSource Plantar;
	public AudioSource Arar;
	public AudioSource Grama;
	public AudioSource Estragou;
	public AudioSource Colheu;
	public AudioSource Regar;
	
	/// <summary>
	/// Parabens1 to Parabens3 each have their own key, and none is picked at random here.
	/// </summary>
	public AudioSource Parabens1;
	public AudioSource Parabens2;
	public AudioSource Parabens3;
	public AudioSource MuitoBem;
	public AudioSource XP;
	public AudioSource NovaMissao;
	public AudioSource SalvoSucesso;
	
	public AudioSource DialogoAbre;
	public AudioSource DialogoFecha;
	
	public AudioSource Lixo;
	
	public AudioSource LixoCrescendo;
	public AudioSource Win;
	public AudioSource Loose;
	public AudioSource Report;
	public AudioSource Apito;
	public AudioSource Falta;
	public AudioSource Levanta;
	
	public AudioSource Garupa;
	public AudioSource Estacionamento;
	public AudioSource Batida;
	public AudioSource Poca;
	/// <summary>
	/// Likewise distinct from buraco, and "Buraco" selects this one.
	/// </summary>
	public AudioSource Buraco;
	
	public AudioSource Tratamento;
	
	public AudioSource Yeah;
	
	public AudioSource galinha;
	public AudioSource vaca;
	public AudioSource porco;
	
	/// <summary>
	/// These two are reached with the capitalized keys "Turn1" and "Turn2", and their lowercase
	/// field names match no case.
	/// </summary>
	public AudioSource turn1;
	public AudioSource turn2;
	
	/// <summary>
	/// The keys for these are "AbrePagina" and "Mola", capitalized unlike the fields.
	/// </summary>
	public AudioSource abrePagina;
	public AudioSource mola;
	
	/// <summary>
	/// Played by the key "Splash".
	/// </summary>
	public AudioSource splash;
	
	/// <summary>
	/// Starts the AudioSource bound to strAudio, and does nothing when effects are off or the key
	/// matches no case. AudioSource.Play restarts a source that is already playing, so repeated
	/// calls with one key replay the sound from the start rather than layering it. For example,
	/// playAudio("XP") with Global.bEffect true calls XP.Play(), while the same call with the flag
	/// false, or playAudio("xp"), plays nothing.
	/// </summary>
	public void playAudio(string strAudio) {
		// The global sound-effect setting is checked before any key lookup, so with effects muted
		// the switch is skipped and no field is touched.
		if ( Global.bEffect == true)
		{
			// The string switch compares keys exactly, ordinal and case-sensitive, and has no
			// default branch, so unknown or null keys fall through silently. A key whose field was
			// left unassigned in the inspector throws at its Play call instead.
			switch (strAudio)
			{	
				case "congratulationseng":
					congratulationseng.Play();
					break;
				case "congratulationspt":
					congratulationspt.Play();
					break;
			
				case "aparelho1":
					aparelho1.Play();
					break;
				case "aparelho2":
					aparelho2.Play();
					break;
				case "aparelho3":
					aparelho3.Play();
					break;
				case "aparelho4":
					aparelho4.Play();
					break;
				case "aparelho5":
					aparelho5.Play();
					break;
				case "aparelho6":
					aparelho6.Play();
					break;
				case "aparelho7":
					aparelho7.Play();
					break;
				case "aparelho8":
					aparelho8.Play();
					break;
				case "aparelho9":
					aparelho9.Play();
					break;
				case "aparelho10":
					aparelho10.Play();
					break;
				case "aparelho11":
					aparelho11.Play();
					break;
				case "aparelho12":
					aparelho12.Play();
					break;
				case "aparelho13":
					aparelho13.Play();
					break;
				case "aparelho14":
					aparelho14.Play();
					break;
				case "aparelho15":
					aparelho15.Play();
					break;
				case "aparelho16":
					aparelho16.Play();
					break;
				case "aparelho17":
					aparelho17.Play();
					break;
				case "aparelho18":
					aparelho18.Play();
					break;
			
				case "beep":
					beep.Play();
					break;
				case "laser":
					laser.Play();
					break;
				
				case "cabeca":
					cabeca.Play();
					break;
				
				case "caixa":
					caixa.Play();
					break;
				
				case "armadilha":
					armadilha.Play();
					break;
				
				case "buraco":
					buraco.Play();
					break;
				
				case "paredealto":
					paredealto.Play();
					break;
				
				case "parede":
					parede.Play();
					break;
				
				case "banana":
					banana.Play();
					break;
				
				case "jump":
					jump.Play();
					break;
				
				case "corner":
					corner.Play();
					break;
				
				case "moeda":
					moeda.Play();
					break;
				
				case "BtnFinish":
					BtnFinish.Play();
					break;
				
				case "BtnNext":
					BtnNext.Play();
					break;
				
				case "BtnPrev":
					BtnPrev.Play();
					break;
				
				case "MouseOver":
					MouseOver.Play();
					break;
				
				case "ClickBasico":
					ClickBasico.Play();
					break;
				
				case "Guardar":
					Guardar.Play();
					break;		
				
				case "Moeda":
					Moeda.Play();
					break;
				
				case "Dinheiro":
					Dinheiro.Play();
					break;
				
				case "CaminhaoIn":
					CaminhaoIn.Play();
					break;
				
				case "CaminhaoOut":
					CaminhaoOut.Play();
					break;
				
				case "Planta1":
					Planta1.Play();
					break;
				
				case "Planta2":
					Planta2.Play();
					break;
				
				case "Plantar":
					Plantar.Play();
					break;
				
				case "Arar":
					Arar.Play();
					break;
				
				case "Grama":
					Grama.Play();
					break;
				
				case "Estragou":
					Estragou.Play();
					break;
				
				case "Colheu":
					Colheu.Play();
					break;
				
				case "Regar":
					Regar.Play();
					break;
				
				case "Parabens1":
					Parabens1.Play();
					break;
				
				case "Parabens2":
					Parabens2.Play();
					break;
				
				case "Parabens3":
					Parabens3.Play();
					break;
				
				case "MuitoBem":
					MuitoBem.Play();
					break;
				
				case "XP":
					XP.Play();
					break;
				
				case "NovaMissao":
					NovaMissao.Play();
					break;
				
				case "SalvoSucesso":
					SalvoSucesso.Play();
					break;
					
				case "DialogoAbre":
					DialogoAbre.Play();
					break;
				
				case "DialogoFecha":
					DialogoFecha.Play();
					break;
					
				case "Lixo":
					Lixo.Play();
					break;
				
				case "LixoCrescendo":
					LixoCrescendo.Play();
					break;
					
				case "Achievement":
					Achievement.Play();
					break;
					
				case "Win":
					Win.Play();
					break;
					
				case "Loose":
					Loose.Play();
					break;
					
				case "Report":
					Report.Play();
					break;
					
				case "Apito":
					Apito.Play();
					break;
				
				case "Falta":
					Falta.Play();
					break;
				
				case "Levanta":
					Levanta.Play();
					break;
					
				case "Garupa":
					Garupa.Play();
					break;
					
				case "Estacionamento":
					Estacionamento.Play();
					break;
					
				case "Batida":
					Batida.Play();
					break;
					
				case "Poca":
					Poca.Play();
					break;
					
				case "Buraco":
					Buraco.Play();
					break;
					
				case "Tratamento":
					Tratamento.Play();
					break;
					
				case "Yeah":
					Yeah.Play();
					break;
					
				case "galinha":
					galinha.Play();
					break;
					
				case "vaca":
					vaca.Play();
					break;
					
				case "porco":
					porco.Play();
					break;
					
				case "Turn1":
					turn1.Play();
					break;
					
				case "Turn2":
					turn2.Play();
					break;
					
				case "AbrePagina":
					abrePagina.Play();
					break;
					
				case "Mola":
					mola.Play();
					break;
					
				case "Splash":
					splash.Play();
					break;
			}
		}
	}
}
