/*
 * Turns a text key plus the current value of Global.language into the string the game shows:
 * career-page descriptions, shorter per-page lines, camera button labels, share prompts, store and
 * purchase status messages, and connection notices. Every method reads Global.language when it is
 * called and keeps no state, so a language switch applies to the next lookup with no reset step.
 * Most methods return Portuguese for "pt" and English for any other value. Keyed methods use
 * exact, case-sensitive string equality and return string.Empty for keys they do not know, so
 * callers never get null back.
 */
using UnityEngine;

/// <summary>
/// Only static methods and no fields, so nothing needs constructing and no call order is required;
/// all input comes from the argument and Global.language.
/// </summary>
public class AlertMessages {
/// <summary>
/// Walks an if/else-if chain over page keys and, inside the matched branch, a second chain over
/// Global.language. The "eng" branch and the final else return the same English sentence, so "esp",
/// "ale", null or any unknown language all get English. For example, pagina "ChefPizza" with
/// language "esp" fails the "pt" and "eng" tests and returns "Only a real chef can make the biggest
/// pizza in the world." A key with different case, such as "chefbolo", matches nothing and yields
/// string.Empty.
/// </summary>
static public string getTxtDescPagina(string pagina)
	{
	// These page keys are the same ones getTxtBalaoPagina accepts, so one key gives a page both
	// its description here and its shorter line there.
	if (pagina == "ChefBolo")
	{
		if (Global.language == "pt")
		{
			return "Telvovo quer ser um chefe de cozinha para cozinhar um bolo gigante que chegue até o teto!"; //_01_
		}	
		else if (Global.language == "eng")
		{
        	return "Telvovo wants to be a chef so he can bake gigantic cakes that touch the ceiling!";
		}
		else{
        	return "Telvovo wants to be a chef so he can bake gigantic cakes that touch the ceiling!";
		}
	} 
	else if (pagina == "ChefPeixe")
	{
		// The "Chef" keys are tested one after another; because string == is ordinal equality, no
		// key can shadow another and the order of the chain does not change which text is
		// returned.
		if (Global.language == "pt")
		{
        	return "Apenas um grande chefe de cozinha consegue preparar o maior peixe já pescado do mundo!"; //_02_
		}
		else if (Global.language == "eng")
		{ 
			return "Telvovo must become a chef if he wants to cook the biggest fish in the world!";
		}
		else{
			return "Telvovo must become a chef if he wants to cook the biggest fish in the world!";
		}
	}
	else if (pagina == "ChefPizza")
	{ 
		if (Global.language == "pt")
		{
        	return "Somente sendo um chefe de cozinha Telvovo vai conseguir preparar a maior pizza do mundo.";//_03_
		}
		else if (Global.language == "eng")
		{
			return "Only a real chef can make the biggest pizza in the world.";
		}
		else{
			return "Only a real chef can make the biggest pizza in the world.";
		}
	}
	else if (pagina == "ChefSteak")
	{ 
		if (Global.language == "pt")
		{
			return "Se Telvovo decidir ser um chefe de cozinha ele vai poder cozinhar um bife de Tiranossauro Rex só para ele!"; //_04_
		}
		else if (Global.language == "eng")
		{ 
			return "If Telvovo decides to become a chef,  he can cook a whole T-Rex steak just for himself!";
		}
		else{
			return "If Telvovo decides to become a chef,  he can cook a whole T-Rex steak just for himself!";
		}
	}
	else if (pagina == "ChefSundae")
	{ 
		if (Global.language == "pt")
		{
        	return "Hora da sobremesa! Um chefe de cozinha pode preparar o maior sundae já feito!"; //_05_
		}
		else if (Global.language == "eng")
		{
        	return "Dessert time! A chef can prepare the biggest Sundae ever!";
		}
		else{
        	return "Dessert time! A chef can prepare the biggest Sundae ever!";
		}
	}
	else if (pagina == "MecanicoCarro")
	{ 
		// Keys must carry the page name verbatim, including the "Mecanico" prefix; a caller
		// building the key from another spelling reaches the end of the chain and gets
		// string.Empty.
		if (Global.language == "pt")
		{
        	return "Telvovo quer ser um engenheiro para transformar o velho carro do vovô em uma espaçonave."; //_06_
		}
		else if (Global.language == "eng")
		{ 
			return "Telvovo wants to be an engineer so he can transform his dad’s old car into a spaceship.";		
		}
		else{
			return "Telvovo wants to be an engineer so he can transform his dad’s old car into a spaceship.";		
		}
	}
	else if (pagina == "MecanicoGeladeira")
	{ 
		if (Global.language == "pt")
		{
			return "Uma coisa bacana de ser engenheiro é poder transformar a geladeira velha da mamãe em um robô intergalático."; //_07_
		}
		else if (Global.language == "eng")
		{
			return "One of the cool things about being an engineer is that you can transform your mom’s old refrigerator into an intergalactic robot.";
		}
		else{
			return "One of the cool things about being an engineer is that you can transform your mom’s old refrigerator into an intergalactic robot.";
		}
	}
	else if (pagina == "MecanicoBike")
	{ 
		if (Global.language == "pt")
		{
        	return "Telvovo quer ser um engenheiro para transformar a velha bicicleta ergométrica em um gerador de energia!"; //_08_
		}
		else if (Global.language == "eng")
		{ 
			return "Telvovo wants to be an engineer so he can transform the old exercise bike into an energy generator. ";
		}
		else{
			return "Telvovo wants to be an engineer so he can transform the old exercise bike into an energy generator. ";
		}
	}
	else if (pagina == "MecanicoRelogio")
	{ 
		if (Global.language == "pt")
		{
        	return "Tick-tack..  É hora de transformar o velho cuco da vovó em uma máquina do tempo!"; //_09_
		}
		else if (Global.language == "eng")
		{ 
			return "Tick-tock.. It is time to transform grandma’s old cuckoo clock into a time machine. ";
		}
		else{
			return "Tick-tock.. It is time to transform grandma’s old cuckoo clock into a time machine. ";
		}
	}
	else if (pagina == "Astronauta1")
	{ 
		// "Astronauta1" to "Astronauta3" are separate keys with separate descriptions here, while
		// getTxtBalaoPagina answers all three with one shared line.
		if (Global.language == "pt")
		{
        	return "Telvovo quer ser astronauta para brincar de esconde-esconde com os alienígenas."; //_10_
		}
		else if (Global.language == "eng")
		{ 
			return "Telvovo wants to be an astronaut and play hide and seek with the aliens.";
		}
		else{
			return "Telvovo wants to be an astronaut and play hide and seek with the aliens.";
		}
	}
	else if (pagina == "Astronauta2")
	{ 
		if (Global.language == "pt")
		{
        	return "Esses alienígenas adoram brincar de esconde-esconde. Vamos ver se você consegue achar todos eles!"; //_11_
		}
		else if (Global.language == "eng")
		{ 
			return "Those aliens like to hide a lot! Lets see if you can find all of them!";
		}
		else{
			return "Those aliens like to hide a lot! Lets see if you can find all of them!";
		}
	}
	else if (pagina == "Astronauta3")
	{ 
		if (Global.language == "pt")
		{
        	return "Não importa qual planeta o Telvovo visita, ele sempre acha novos amigos para brincar de esconde-esconde."; //_12_
		}
		else if (Global.language == "eng")
		{ 
			return "It doesn't matter which planet Telvovo visits, he always finds a new alien friend to play hide and seek.";
		}
		else{
			return "It doesn't matter which planet Telvovo visits, he always finds a new alien friend to play hide and seek.";
		}
	}
	else if (pagina == "Dentista1")
	{ 
		// "Dentista1" to "Dentista4" are likewise numbered keys, each with its own description
		// text.
		if (Global.language == "pt")
		{
        	return "Telvovo quer ser um dentista para remover os dentes podres da boca do Dragão."; //_13_
		}
		else if (Global.language == "eng")
		{ 
			return "Telvovo wants to be a dentist so he can remove all of the rotten teeth from the Dragon’s mouth.";		
		}
		else{
			return "Telvovo wants to be a dentist so he can remove all of the rotten teeth from the Dragon’s mouth. ";		
		}
	}
	else if (pagina == "Dentista2")
	{ 
		if (Global.language == "pt")
		{
        	return "Esse Dragão tem dentes realmente muito ruins. Ajude o Telvovo a colocar novos dentes na boca do Dragão."; //_14_
		}
		else if (Global.language == "eng")
		{ 
			return "This Dragon has a really bad teeth. Help Telvovo put new teeth in the Dragon's mouth.";
		}
		else{
			return "This Dragon has a really bad teeth. Help Telvovo put new teeth in the Dragon's mouth.";
		}
	}
	else if (pagina == "Dentista3")
	{ 
		if (Global.language == "pt")
		{
        	return "Esse Dragão não aprende mesmo a lição. Um bom dentista deve escovar os dentes até eles ficarem branquinhos!"; //_15_
		}
		else if (Global.language == "eng")
		{ 
			return "This Dragon never learned his lesson. A good dentist should brush all of his teeth until they are pure white.";
		}
		else{
			return "This Dragon never learned his lesson. A good dentist should brush all of his teeth until they are pure white.";
		}
	}
	else if (pagina == "Dentista4")
	{ 
		if (Global.language == "pt")
		{
        	return "Telvovo quer ser um dentista para arrumar os dentes tortos do Dragão colocando um aparelho dentário novinho na boca dele."; //_16_
		}
		else if (Global.language == "eng")
		{ 
			return "Telvovo wants to be a dentist so he can fix all of the Dragon’s crooked teeth and give him brand new braces.";
		}
		else{
			return "Telvovo wants to be a dentist so he can fix all of the Dragon’s crooked teeth and give him brand new braces.";
		}
	}
	else if (pagina == "ArqueologoDino")
	{ 
		// The "Arqueologo" keys are the last ones checked; after "ArqueologoVaso" the chain ends
		// and control falls to the empty-string return.
		if (Global.language == "pt")
		{
			return "Telvovo quer ser um arqueólogo para achar o maior dinossauro do mundo!"; //_17_
		}
		else if (Global.language == "eng")
		{ 
			return "Telvovo wants to be an archaeologist and find the biggest dinosaur in the world.";
		}
		else{
			return "Telvovo wants to be an archaeologist and find the biggest dinosaur in the world.";
		}
	}
	else if (pagina == "ArqueologoEsfinge")
	{ 
		if (Global.language == "pt")
		{
			return "Telvovo quer ser um arqueólogo para achar as partes que faltam da esfinge do seu ta-ta-ta-ta-ravô."; //_18_
		}
		else if (Global.language == "eng")
		{ 
			return "Telvovo wants to be an archaeologist and find the missing Sphinx sculpted after his great-great-great-great grandfather.";
		}
		else{
			return "Telvovo wants to be an archaeologist and find the missing Sphinx sculpted after his great-great-great-great grandfather.";
		}
	}
	else if (pagina == "ArqueologoMumia")
	{ 
		if (Global.language == "pt")
		{
			return "Parece que uma múmia perdida está escondida na caixa de areia! Apenas um arqueólogo pode desvendar esse segredo!"; //_19_
		}
		else if (Global.language == "eng")
		{ 
			return "It seems that a missing Mummy is hidden in the sandbox. Only an archaeologist can unveil this secret!";
		}
		else{
			return "It seems that a missing Mummy is hidden in the sandbox. Only an archaeologist can unveil this secret!";
		}
	}
	else if (pagina == "ArqueologoVaso")
	{ 
		if (Global.language == "pt")
		{
        	return "Telvovo quer ser um arqueólogo para achar o Vaso mágico de ouro perdido."; //_20_
		}
		else if (Global.language == "eng")
		{ 
			return "Telvovo wants to be an archaeologist and find the missing magic golden vase.";
		}
		else{
			return "Telvovo wants to be an archaeologist and find the missing magic golden vase.";
		}
	}
	
	// Reached when pagina matched no key, including null and "" (== against a literal is simply
	// false for null, so no exception is thrown). Returning string.Empty spares callers a null
	// check.
	return string.Empty;
}

/// <summary>
/// Same two-level lookup as getTxtDescPagina, accepting either a page key or a general key such as
/// "Normal", "Final" or "muitobem". "pt" selects Portuguese and every other language value gets the
/// English string; for example "Final" with "ale" returns the two-line "That's all folks!!!" text.
/// Unknown keys give string.Empty.
/// </summary>
static public string getTxtBalaoPagina(string pagina)
{
	// The general keys "vrjahabilitada" and "miraemmim" are lowercase and must be passed exactly
	// so; "VRJaHabilitada" would fall through to string.Empty.
	if (pagina == "vrjahabilitada") 
	{ 
		if (Global.language == "pt")
		{
        	return "Modo RV já habilitado";
		}
		else if (Global.language == "eng")
		{ 
			return "VR mode already enabled";
		}
		else{
			return "VR mode already enabled";
		}
	}
	else if (pagina == "miraemmim")
	{ 
		if (Global.language == "pt")
		{
        	return "Mire seu alvo em mim";
		}
		else if (Global.language == "eng")
		{
			return "Aim your target at me";
		}
		else{
			return "Aim your target at me";
		}
	} 
	 
	else if (pagina == "Normal")
	{ 
		// "Normal", "Free", "Final" and "Historia" are not page names; they sit in the same chain
		// as the page keys, which works because no page key shares their spelling.
		if (Global.language == "pt")
		{
			return "Olá, eu sou o Telvovo"; //_01_
		}
		else if (Global.language == "eng")
		{ 
        	return "Hello, I am Telvovo!";
		}
		else{
			return "Hello, I am Telvovo!";
		}
	}
	else if (pagina == "Free")
	{ 
		if (Global.language == "pt")
		{
			return "Compra por favor!!!"; //_02_
		}
		else if (Global.language == "eng")
		{ 
        	return "Buy Please!!!";
		}
		else{
			return "Buy Please!!!";
		}
	}
	else if (pagina == "Final")
	{ 
		if (Global.language == "pt")
		{
			// Several strings embed "\n", so the text arrives already split into two lines; that
			// break is part of the returned value in both languages.
			return "É isso ai pessoal! Vejo\nvocê em um próximo episódio"; //_41_
		}
		else if (Global.language == "eng")
		{ 
        	return "That's all folks!!!\nSee you in the next episode";
		}
		else{
			return "That's all folks!!!\nSee you in the next episode";
		}
	}
	else if (pagina == "Historia")
	{ 
		if (Global.language == "pt")
		{
			return "O que você quer ser?"; //_41_
		}
		else if (Global.language == "eng")
		{ 
			return "What do you want to be?";	
		}
		else{
			return "What do you want to be?";	
		}
	}
	else if (pagina == "ChefBolo")
	{ 
		if (Global.language == "pt")
		{
			return "Isso sim é um bolo grande!"; //_03_
		}
		else if (Global.language == "eng")
		{ 
        	return "THAT is a big cake!";
		}
		else{
			return "THAT is a big cake!";
		}
	}
	else if (pagina == "ChefPeixe")
	{ 
		if (Global.language == "pt")
		{
			return "Esse peixe dá para\nalimentar a escola inteira!"; //_04_
		}
		else if (Global.language == "eng")
		{ 
			return "That fish can feed\nmy whole school!";	
		}
		else{
			return "That fish can feed\nmy whole school!";	
		}
	}
	else if (pagina == "ChefPizza")
	{ 
		// "ChefPizza" and "ChefSteak" return identical text in each language, so a caller cannot
		// tell these two pages apart from the result alone.
		if (Global.language == "pt")
		{
			return "Yummy! Parece uma delícia!"; //_05_
		}
		else if (Global.language == "eng")
		{ 
			return "Yummy! It looks delicious!";	
		}
		else{
			return "Yummy! It looks delicious!";	
		}
	}
	else if (pagina == "ChefSteak")
	{ 
		if (Global.language == "pt")
		{
			return "Yummy! Parece uma delícia!"; //_06_
		}
		else if (Global.language == "eng")
		{ 
			return "Yummy! It looks delicious!";	
		}
		else{
			return "Yummy! It looks delicious!";	
		}
	}
	else if (pagina == "ChefSundae")
	{
		if (Global.language == "pt")
		{ 
			return "Montanha de sorvete!!!"; //_07_
		}
		else if (Global.language == "eng")
		{
    		return "Sundae Mountain!!!";
		}
		else{
    		return "Sundae Mountain!!!";
		}
	}
	else if (pagina == "MecanicoCarro")
	{ 
		if (Global.language == "pt")
		{
			return "Uau! Com uma nave dessas\neu vou para a Lua!"; //_08_
		}
		else if (Global.language == "eng")
		{ 		
			return "Wow! With a spaceship like\nthis I can go to the Moon!";
		}
		else{ 		
			return "Wow! With a spaceship like\nthis I can go to the Moon!";
		}
	}
	else if (pagina == "MecanicoGeladeira")
	{ 
		if (Global.language == "pt")
		{
			return "Ei robô, quer ser\nmeu novo amigo?"; //_09_
		}
		else if (Global.language == "eng")
		{
    		return "Hey, robot, do you\nwanna be my new friend?";
		}
		else{
    		return "Hey, robot, do you\nwanna be my new friend?";
		}
	}	
	else if (pagina == "MecanicoBike")
	{ 
		if (Global.language == "pt")
		{
			return "Agora sim a mamãe\nvai economizar energia!"; //_10_
		}
		else if (Global.language == "eng")
		{ 
			return "Now mom will save\na lot of energy.";	
		}
		else{
			return "Now mom will save\na lot of energy.";	
		}
	}	
	else if (pagina == "MecanicoRelogio")
	{ 
		if (Global.language == "pt")
		{
			return "Uau! Acho que voltarei\n100 mil anos no tempo!"; //_11_
		}
		else if (Global.language == "eng")
		{ 
			return "Awesome! I think I will travel\nback 100,000 years!";	
		}
		else{
			return "Awesome! I think I will travel\nback 100,000 years!";	
		}
	}	
	else if (pagina == "Astronauta1" || pagina == "Astronauta2" || pagina == "Astronauta3")
	{ 
		// One branch serves three keys through ||, so all three astronaut pages get the same line;
		// another astronaut page key would need to be added to this condition to get it.
		if (Global.language == "pt")
		{
			return "Me ajude a\nachar este ET"; //_12_
		}
		else if (Global.language == "eng")
		{ 
			return "Help me to\nfind this Alien";	
		}
		else{
			return "Help me to\nfind this Alien";	
		}
	}	
	else if (pagina == "Dentista1")
	{ 
		if (Global.language == "pt")
		{
			return "Dragão,\nvocê ficará lindo bangela!"; //_13_
		}
		else if (Global.language == "eng")
		{ 
			return "Dragon, you will\nlook cute toothless!";	
		}
		else{
			return "Dragon, you will\nlook cute toothless!";	
		}
	}	
	else if (pagina == "Dentista2")
	{ 
		if (Global.language == "pt")
		{
			return "Nossa que bafo!"; //_14_
		}
		else if (Global.language == "eng")
		{ 
			return "Wow, what terrible breath!";
		}
		else{
			return "Wow, what terrible breath!";
		}
	}	
	else if (pagina == "Dentista3")
	{ 
		// "Dentista3" and "Dentista4" likewise share one text per language.
		if (Global.language == "pt")
		{
        	return "Dragãozinho vamos la,\nabra a boca."; //_15_
		}
		else if (Global.language == "eng")
		{ 
			return "Come on little dragon,\nopen your mouth.";	
		}
		else{
			return "Come on little dragon,\nopen your mouth.";	
		}
	}	
	else if (pagina == "Dentista4")
	{ 
		if (Global.language == "pt")
		{
			return "Dragãozinho vamos la,\nabra a boca."; //_16_
		}
		else if (Global.language == "eng")
		{
			return "Come on little dragon,\nopen your mouth.";	
		}
		else{
			return "Come on little dragon,\nopen your mouth.";	
		}
	}	
	else if (pagina == "ArqueologoDino")
	{
		if (Global.language == "pt")
		{ 
        	return "Nossa, é um dinossauro!\nQue medo, ele é enorme!"; //_17_
		}
		else if (Global.language == "eng")
		{ 
			return "Wow! It's a pretty\nscary Dinosaur!";	
		}
		else{
			return "Wow! It's a pretty\nscary Dinosaur!";	
		}
	}	
	else if (pagina == "ArqueologoEsfinge")
	{
		// "ArqueologoEsfinge" and "ArqueologoVaso" return the same pair of strings.
		if (Global.language == "pt")
		{ 
			return "Acho que tem algo\naqui embaixo da areia!"; //_18_
		}
		else if (Global.language == "eng")
		{ 
			return "I think there is something\nthere in the sandbox.";	
		}
		else{
			return "I think there is something\nthere in the sandbox.";	
		}
	}	
	else if (pagina == "ArqueologoMumia")
	{
		// For "ArqueologoMumia" the Portuguese text is a single line while the English one
		// contains a "\n" break.
		if (Global.language == "pt")
		{ 
			return "Acho que tem algo aqui!"; //_19_
		}
		else if (Global.language == "eng")
		{ 
			return "I think there is\nsomething over there…";	
		}
		else{
			return "I think there is\nsomething over there…";	
		}
	}	
	else if (pagina == "ArqueologoVaso")
	{
		if (Global.language == "pt")
		{
        	return "Acho que tem algo\naqui embaixo da areia!" ; //_20_
		}
		else if (Global.language == "eng")
		{ 
			return "I think there is something\nthere in the sandbox.";	
		}
		else{
			return "I think there is something\nthere in the sandbox.";	
		}
	}	

	else if (pagina == "muitobem")
	{ 
		// "muitobem" is the last key tested; anything beyond it drops to the empty-string return.
		if (Global.language == "pt")
		{
        	return "Muito bem";
		}
		else if (Global.language == "eng")
		{ 
			return "Very Good";	
		}	
		else{
			return "Very Good";	
		}
	}		

	
	// Same fallback as in getTxtDescPagina: no match, including null, gives string.Empty.
	return string.Empty;
}

/// <summary>
/// Unlike the keyed lookups this has three outcomes: "pt", "eng", and a third string for everything
/// else, which includes the "esp" and "ale" values BtnLingua can set, as well as null.
/// </summary>
static public string getTxtBtnCamera3D()
{
	if (Global.language == "pt")
	{
		return "Camera 3D";
	}
	else if (Global.language == "eng")
	{ 
    	return "3D Camera";
	}	
	else{
    	return "CÁMARA 3D";
	}
}

/// <summary>
/// Same three-way shape as getTxtBtnCamera3D, giving the "RA" camera label.
/// </summary>
static public string getTxtBtnCameraRA()
{
	if (Global.language == "pt")
	{
		return "Camera RA";
	}
	else if (Global.language == "eng")
	{ 
    	return "RA Camera";
	}	
	else{
    	return "CÁMARA RA";
	}
}

/// <summary>
/// All three branches return the same English sentence, so the result does not depend on
/// Global.language; the middle test is for "esp", not "eng".
/// </summary>
static public string Logue()
{ 
    if (Global.language == "pt")
    {
       return "login to share with your friends";
    } 
    else if (Global.language == "esp")
    {
       return "login to share with your friends";
    }
    else{
       return "login to share with your friends";
    }
}

/// <summary>
/// Same shape as Logue: each branch yields one identical English prompt whatever the language.
/// </summary>
static public string Logado()
{
    if (Global.language == "pt")
    {
        return "click to share with your friends now";
    } 
    else if (Global.language == "esp")
    {
        return "click to share with your friends now";
    }
    else{
        return "click to share with your friends now";
    }
}

/// <summary>
/// Looks up a status or error message by key: store and payment results, purchase progress, a
/// wrong-answer notice, internet and retry messages, and an outdated-version notice. Each branch
/// returns Portuguese for "pt"; for other languages the "eng" test and the trailing return give the
/// same English text. Example: GetText("deferred") with "esp" skips both inner tests and returns
/// the English "Waiting for approval..." line. An unrecognised key returns string.Empty.
/// </summary>
public static string GetText(string pItem )
{
	if (pItem == "ClientInvalid")
	{
		if (Global.language == "pt")
		{
			return "Permissão negada para esta compra.\nTente novamente em alguns minutos";
		}
		else if (Global.language == "eng")
		{
			return "You are not allowed to issue the request. Try again in a few minutes";
		}
		// With no else after the "eng" test, this line is the fallback for every language other
		// than "pt" and "eng".
		return "You are not allowed to issue the request. Try again in a few minutes";
	}
	else if (pItem == "PaymentCancelled")
	{
		if (Global.language == "pt")
		{
			return "Compra cancelada";
		}
		else if (Global.language == "eng")
		{
			return "cancelled request";
		}
		
		return "cancelled request";
	}
	else if (pItem == "PaymentInvalid")
	{
		if (Global.language == "pt")
		{
			return "Identificador da compra inválida.\nTente novamente";
		}
		else if (Global.language == "eng")
		{
			return "purchase identifier was invalid.\nTry Again";
		}
		
		return "purchase identifier was invalid.\nTry Again";
	}
	else if (pItem == "PaymentNotAllowed")
			{
		if (Global.language == "pt")
		{
			return "Este aparelho não esta autorizado para realizar esta compra";
		}
		else if (Global.language == "eng")
		{
			return "This device is not allowed to complete the payment";
		}
		
		return "This device is not allowed to complete the payment";
	}
	else if (pItem == "StoreProductNotAvailable")
	{
		// Keys mix forms: store-result names such as "StoreProductNotAvailable" use PascalCase,
		// while later keys like "erroiniciarloja" are lowercase; each must be passed exactly as
		// written.
		if (Global.language == "pt")
		{
			return "Esta compra não esta disponível no momento.\nTente novamente em alguns minutos";
		}
		else if (Global.language == "eng")
		{
			return "This purchase is not available in the current store right now.\nTry again in a few moments";
		}
		
		return "This purchase is not available in the current store right now.\nTry again in a few moments";
	}
	else if (pItem == "PaymentNoPurchasesToRestore")
	{
		if (Global.language == "pt")
		{
			return "Nenhuma compra para restaurar";
		}
		else if (Global.language == "eng")
		{
			return "No purchases to restore";
		}
		
		return "No purchases to restore";
	}
	else if (pItem == "PaymentServiceNotInitialized")
	{
		if (Global.language == "pt")
		{
			return "Erro ao iniciar a loja.\nTente novamente";
		}
		else if (Global.language == "eng")
		{
			return "Error on starting the purchase.\nTry Again";
		}
		
		return "Error on starting the purchase.\nTry Again";		
	}
	else if (pItem == "erroiniciarloja")
	{
		if (Global.language == "pt")
		{
			return "Erro ao iniciar a compra.\nTente novamente";
		}
		else if (Global.language == "eng")
		{
			return "Error to starting purchase.\nTry Again";
		}
		
		return "Error to starting purchase.\nTry Again";						
	}
	else if (pItem == "deferred")
	{
		if (Global.language == "pt")
		{
			return "Aguardando aprovação ou restrição de acesso dos pais.\nTente novamente em alguns minutos";
		}
		else if (Global.language == "eng")
		{
			return "Waiting for approval or parental access restriction.\nTry again in a few minutes";
		}
		
		return "Waiting for approval or parental access restriction.\nTry again in a few minutes";									
	}
	else if (pItem == "erropegarprodutos")
	{
		if (Global.language == "pt")
		{
			return "Erro ao relacionar as compras disponíveis.\nTente Novamente";
		}
		else if (Global.language == "eng")
		{
			return "Error to get the available purchases.\nTry Again";
		}
		
		return "Error to get the available purchases.\nTry Again";												
	}
	else if (pItem == "comprajaresgatada")
	{
		if (Global.language == "pt")
		{
			return "Compra resgatada";
		}
		else if (Global.language == "eng")
		{
			return "Purchase restored";
		}
		
		return "Purchase restored";												
	}
	else if (pItem == "compraOk")
	{
		if (Global.language == "pt")
		{
			return "Compra realizada com sucesso";
		}
		else if (Global.language == "eng")
		{
			return "Successfully Purchase";
		}
		
		return "Successfully Purchase";
	}
	else if (pItem == "verificandocompra")
	{
		// "verificandocompra" and "iniciandocompra" return in-progress text ending in "...",
		// unlike the result messages around them.
		if (Global.language == "pt")
		{
			return "Verificando compra...";
		}
		else if (Global.language == "eng")
		{
			return "Checking purchase...";
		}
		
		return "Checking purchase...";
	}
	else if (pItem == "iniciandocompra")
	{
		if (Global.language == "pt")
		{
			return "Iniciando compra...";
		}
		else if (Global.language == "eng")
		{
			return "Starting purchase...";
		}
		
		return "Starting purchase...";
	}
	else if (pItem == "errosoma")
	{
		if (Global.language == "pt")
		{
			return "resposta errada. Tente novamente.";
		}
		else if (Global.language == "eng")
		{
			return "wrong answer. Please try again.";
		}
		
		return "wrong answer. Please try again.";
	}
	else if (pItem == "errointernettentenovamente")
	{
		if (Global.language == "pt")
		{
			return "ERRO DE CONEXÃO COM A INTERNET. Tente Novamente.";
		}
		else if (Global.language == "eng")
		{
			return "INTERNET ERROR. Try again.";
		}
		
		return "INTERNET ERROR. Try again.";
	}
	else if (pItem == "tentenovamente")
	{
		// From here the branches test only "pt"; every other language, "eng" included, reaches the
		// English return, giving the same result as the earlier three-way pattern.
		if (Global.language == "pt")
		{
			return "TENTE NOVAMENTE";
		} 

		return "TRY AGAIN";
	}
	else if (pItem == "versao")
	{
		if (Global.language == "pt")
		{
			return "VERSÃO DESATUALIZADA. ATUALIZE PARA CONTINUAR JOGANDO";
		}

		return "OUTDATED VERSION. UPDATE TO KEEP PLAYING";
	}
	
	// Unknown or null pItem ends here with string.Empty.
	return string.Empty;
}

/// <summary>
/// Two outcomes only: Portuguese for "pt", the English text for anything else.
/// </summary>
public static string ConexaoInit()
{
    if (Global.language == "pt")
    {
        return "AGUARDE, CONECTANDO COM SERVIDOR";
    } 
    return "WAITING SERVER CONNECTION";
}

/// <summary>
/// Same two-way shape as ConexaoInit.
/// </summary>
public static string Carregando()
{
    if (Global.language == "pt")
    {
       return "CARREGANDO";
    } 
    return "LOADING";
}

/// <summary>
/// Returns the same English login prompt as Logue from every branch, regardless of language.
/// </summary>
public static string ConexaoServidorErro()
{
    if (Global.language == "pt")
    {
        return "login to share with your friends";
    } 
    else if (Global.language == "esp")
    {
        return "login to share with your friends";
    }
    else{
        return "login to share with your friends";
    }
}

/// <summary>
/// Portuguese for "pt", the lowercase English sentence otherwise.
/// </summary>
public static string ConexaoServidorOk()
{
    if (Global.language == "pt")
    {
        return "CONEXÃO com Facebook bem sucedida";
    } 
    return "successful connection with facebook";
}


/// <summary>
/// Returns the constant "temp" whatever strItem holds; the argument is not read.
/// </summary>
public static string GetFacebookPostItem(string strItem)
{
	return "temp";
}

/// <summary>
/// bCompleta is not read; true and false both give "temp".
/// </summary>
public static string GetFacebookPost(bool bCompleta)
{
    return "temp";
}
}
