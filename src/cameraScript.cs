/*
 * Runs the city-building view. Update reads keyboard, scroll and mouse input to pan, zoom and
 * rotate an orthographic camera under the pai pivot. It also raycasts the cursor onto ground tiles
 * to place a highlight, apply the chosen tool to the grid held in mainGame, and collect floating
 * resource pickups. OnGUI draws the top tool bar, the size picker with its cost preview, the modal
 * dialogs and the bottom resource bar. The two share selecionado, subSelecionado, subSelecionando
 * and dialogboxShow: OnGUI writes them and Update reads them to decide what a click does. The
 * retornar* methods map the current tool and size to cost, bricks, output, name and preview image,
 * so a new tool or size means extending each of them.
 */
using UnityEngine;

public class cameraScript : MonoBehaviour {
	
	/// <summary>
	/// Upper bound applied after each pickup is added, so money, energy, food and bricks stop at
	/// 999999999; e.g. 999999990 plus a pickup worth 20 is stored as 999999999.
	/// </summary>
	const int MAX_VALUE_ALLOWED = 999999999;
	/// <summary>
	/// Pan speed in units per second at an orthographic size of 10; moveCamera scales it by
	/// size/10, so at size 7 the camera pans 24.5 units per second.
	/// </summary>
	const float WALK_SPEED = 35f;
	/// <summary>
	/// Degrees of yaw per unit of rotate input; Awake also uses it as the pivot's starting height,
	/// and moveCamera uses it as the divisor of the orthographic size.
	/// </summary>
	const float ROTATE_SPEED = 10f;
	/// <summary>
	/// Multiplier on scroll and zoom-button input; a scroll step of 0.1 changes the orthographic
	/// size by 0.8.
	/// </summary>
	const float ZOOM_SPEED = 8f;
	const float SIZE = 32f;
	/// <summary>
	/// Fraction of the remaining distance the tile highlight covers each frame as it follows the
	/// cursor.
	/// </summary>
	const float SELECT_STEP = 0.4f;
	/// <summary>
	/// Number of top-bar tools; it sizes gridDefinitivo, sets the column count of the top grid and
	/// centres that grid at Screen.width/2 - 330.
	/// </summary>
	const int gridTextosSize = 11;
	
	float mouseX, mouseY;
	public Transform pai;
	public Transform selecionador_clone;
	/// <summary>
	/// Highlight instance cloned from selecionador_clone in Awake; it is hidden whenever the cursor
	/// is over a bar or not over ground.
	/// </summary>
	Transform selecionador;
	
	/// <summary>
	/// Grid coordinates of the tile under the cursor, taken from the hit tile's world x and z;
	/// construir, girar, demolir and pedirInformacao all act on this cell.
	/// </summary>
	int selectX,selectY;
	RaycastHit _hit;
	Ray _ray;
	
	public GUISkin guiEstilo, guiEstilo2;
	
	string[] sizeTextos;
	string[] tiposTextos;
	string[] tiposPublicos;
	
	/// <summary>
	/// gridDefinitivo holds the eleven top-bar tools whose index becomes selecionado; gridBaixo
	/// holds the four bottom-left buttons.
	/// </summary>
	GUIContent[] gridDefinitivo, gridBaixo;
	public string labelMouse;
	public Rect labelRect;
	public string _dinheiroLabel, _EnergiaLabel, _ComidaLabel, _TijoloLabel;
	public Texture textCasa, textLoja, textRua, textPublic, textFarm, textFabrica, textUsina;
	public Texture textNature, textGirar, textDeletar, textInfo;
	public Texture textCareta, textDisquete, textChave, textSonzeira;
	public Texture textGiroLeft,textGiroRight, textMoveUp, textMoveDown, textMoveLeft, textMoveRight, textZoomIn, textZoomOut;
	public Texture textIconGold,textIconEnergia,textIconFood,textIconTijolo,textIconSpecial, textIconEstoque, textIconTempo, textIconPopulacao, textIconFelicidade;
	
	/// <summary>
	/// subSelecionando is true while the size picker is open and the main grid is hidden;
	/// dialogboxShow is true while a modal dialog is open. Either one blocks tile clicks in Update.
	/// </summary>
	public bool subSelecionando, dialogboxShow;
	/// <summary>
	/// Three rows of the cost preview; Update rewrites their text each frame with the price, the
	/// bricks and the output value for the current selection.
	/// </summary>
	GUIContent[] labelDialogBox;
	string labelDialog1, labelDialog2, labelDialog3;
	/// <summary>
	/// 0 shows population and happiness, 1 shows the quality toggles, and 2 shows the two
	/// per-building items filled by pedirInformacao.
	/// </summary>
	public int dialogBoxType;
	/// <summary>
	/// Rows of the type 2 dialog; a text of "deletar" on dialogItem2 hides that row in OnGUI.
	/// </summary>
	GUIContent dialogItem1, dialogItem2;
	/// <summary>
	/// Preview textures loaded by carregarRenderImages; indiceImagem, from retornarImagemRender,
	/// picks the one shown in the size picker.
	/// </summary>
	Texture[] renderImages;
	Rect dialogBoxRect;
	int indiceImagem;
	
	/// <summary>
	/// selecionado is the top-bar tool index (0 path to 10 information) and subSelecionado the size
	/// or kind inside it. antigoSelecionado holds the tool seen on the previous OnGUI pass and is
	/// used to detect a change.
	/// </summary>
	public int selecionado,antigoSelecionado, subSelecionado;
	mainGame _game;
	float aux;
	/// <summary>
	/// Shared scratch vector: moveCamera overwrites it with the pivot position, so Update reassigns
	/// it from the hit tile before construir or demolir use it as the smoke position.
	/// </summary>
	Vector3 vectorAux;
	/// <summary>
	/// Builds the GUI content from the inspector textures, so those fields must be assigned before
	/// Awake runs; it also sets the starting camera pose and creates the hidden highlight.
	/// </summary>
	void Awake () {
		sizeTextos = new string[]{"1","2","3"};
		tiposTextos = new string[]{"1","2"};
		tiposPublicos = new string[]{"1","2","3","4","5","6"};
		
		gridDefinitivo = new GUIContent[gridTextosSize];
		gridDefinitivo[0] = new GUIContent(textRua, "Path");
		gridDefinitivo[1] = new GUIContent(textCasa, "House");
		gridDefinitivo[2] = new GUIContent(textLoja, "Shop");
		gridDefinitivo[3] = new GUIContent(textFabrica, "Industry");
		gridDefinitivo[4] = new GUIContent(textUsina, "Power");
		gridDefinitivo[5] = new GUIContent(textNature, "Nature");
		gridDefinitivo[6] = new GUIContent(textPublic, "Services");
		gridDefinitivo[7] = new GUIContent(textFarm, "Farm");
		gridDefinitivo[8] = new GUIContent(textDeletar, "Demolish");
		gridDefinitivo[9] = new GUIContent(textGirar, "Rotate");
		gridDefinitivo[10] = new GUIContent(textInfo, "Information");
		gridBaixo = new GUIContent[4];
		gridBaixo[0] = new GUIContent(textCareta,"Statics");
		gridBaixo[1] = new GUIContent(textDisquete,"Save");
		gridBaixo[2] = new GUIContent(textChave,"Options");
		gridBaixo[3] = new GUIContent(textSonzeira,"Sound / Mute");
		
		// Must run before the first OnGUI, which indexes renderImages whenever the size picker is
		// open.
		carregarRenderImages();
		
		
		labelDialog1 = labelDialog2 = labelDialog3 = "nada";
		labelDialogBox= new GUIContent[3];
		labelDialogBox[0]=new GUIContent(labelDialog1,textIconGold,"Gold price");
		labelDialogBox[1]=new GUIContent(labelDialog2,textIconTijolo,"Brick price");
		labelDialogBox[2]=new GUIContent(labelDialog3,textIconSpecial,"Special");
		
		indiceImagem = 0;
		// Centred 400 by 200 box; Update re-centres it each frame, so a resize keeps it in the
		// middle.
		dialogBoxRect= new Rect(Screen.width/2-200, Screen.height/2-100, 400,200);
		labelRect = new Rect(0,0,150,80);
		labelMouse = "teste";
		
		
		dialogItem1 = new GUIContent(string.Empty,textIconFelicidade,"Debug");
		dialogItem2 = new GUIContent(string.Empty,textIconFelicidade,"Debug");
		
		// Starting pose: the pivot sits at (-4, 10, -4) turned 45 degrees about y, with the camera
		// itself pitched down 40 degrees under it.
		pai.transform.position = new Vector3(-4f,ROTATE_SPEED,-4f);
		pai.transform.Rotate(new Vector3(0,45,0)); //camera zero
		transform.Rotate(new Vector3(40,0,0));     //camera zero
		
		// The Instantiate result is cast to Transform, which holds because selecionador_clone is a
		// Transform reference.
		selecionador = (Transform)GameObject.Instantiate(selecionador_clone);
		selecionador.gameObject.SetActive(false);
	}

	// Use this for initialization
	void Start () {
		// Requires a scene object named mainGameObject with a mainGame component, since Update
		// uses _game every frame; the starting yaw is then passed to rotacionarLux, as
		// rotateCamera does after each turn.
		_game = (GameObject.Find("mainGameObject")).GetComponent<mainGame>();
		_game.rotacionarLux(pai.transform.eulerAngles.y);
	}
	
	// Update is called once per frame
	void Update () {
		// Positive scroll values shrink the orthographic size in zoom, which moves the view
		// closer.
		aux = Input.GetAxis("Mouse ScrollWheel");
		if(aux !=0){
			zoom(aux);
		}
		// Keys map to moveCamera directions: 2 is +z, 3 is -z, 0 is +x and 1 is -x, all along the
		// pivot's local axes.
		if(Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W)){
			moveCamera(2);
		}
		if(Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S)){
			moveCamera(3);
		}
		if(Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D)){
			moveCamera(0);
		}
		if(Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A)){
			moveCamera(1);
		}
		// While the right button is held, horizontal mouse movement turns the pivot; e.g. a Mouse
		// X of 0.5 gives 5 degrees.
		if(Input.GetMouseButton(1)){
			mouseX = Input.GetAxis("Mouse X");
			rotateCamera(mouseX);
		}
		// The ray is cast up to 100 units; the y tests below ignore the 60-pixel top and bottom
		// bars, so clicks on the GUI do not reach the world.
		_ray = camera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(_ray,out _hit,100f)){
			if(Input.mousePosition.y < Screen.height-60){
				if(Input.mousePosition.y >60){		
					// Only objects tagged Chao count as tiles; the tile's x and z are truncated to
					// int to index _game.objetos.
					if(_hit.transform.tag=="Chao"){
						vectorAux = _hit.transform.position;
						selectX = (int)vectorAux.x;
						selectY = (int)vectorAux.z;
						// The highlight hovers 0.2 above whatever height the cell's object
						// reports.
						vectorAux.y = _game.objetos[selectX,selectY].retornarAltura()+0.2f;
						if(!selecionador.gameObject.activeSelf){selecionador.gameObject.SetActive(true);}
						// Lerp with 0.4 moves the highlight 40% of the remaining gap each frame,
						// so a 1-unit gap shrinks to 0.6, then 0.36, and so on.
						selecionador.position = Vector3.Lerp(selecionador.position,vectorAux,SELECT_STEP);
						// A tile click applies the current tool only when neither the size picker
						// nor a dialog is open. Each branch maps subSelecionado to the subcode
						// passed to construir alongside the type constant.
						if(Input.GetMouseButtonDown(0) && !subSelecionando && !dialogboxShow){
							if(selecionado == 0){
								construir(Objeto.TIPO_RUA,0);
							}else if(selecionado == 1){
								// Houses use subcode 7 for every size; the size only picks among
								// the three house type constants.
								int a = Objeto.TIPO_CASINHA;
								if(subSelecionado == 0){ a = Objeto.TIPO_CASINHA;}
								if(subSelecionado == 1){ a = Objeto.TIPO_CASA;}
								if(subSelecionado == 2){ a = Objeto.TIPO_CASONA;}
								construir(a,7);
							}else if(selecionado == 2 || selecionado == 3 || selecionado == 4){
								// Shops, industry and power share subcodes 12 to 14 for sizes 0 to
								// 2; the type constant tells them apart.
								int a = 12;
								if(subSelecionado == 0){ a = 12;}
								if(subSelecionado == 1){ a = 13;}
								if(subSelecionado == 2){ a = 14;}
								if(selecionado == 2){  construir(Objeto.TIPO_LOJA,a);    }
								if(selecionado == 3){  construir(Objeto.TIPO_FABRICA,a);   }
								if(selecionado == 4){  construir(Objeto.TIPO_USINA,a);   }
							}else if(selecionado == 5){
								// Nature passes subcodes 15 to 18 for sizes 0 to 3, while its
								// picker offers two entries.
								int a = 15;
								if(subSelecionado == 0){ a = 15;}
								if(subSelecionado == 1){ a = 16;}
								if(subSelecionado == 2){ a = 17;}
								if(subSelecionado == 3){ a = 18;}
								construir(Objeto.TIPO_AMBIENTE,a);
							}else if(selecionado == 6){
								// Public services use six slots: 0 to 2 build the small type and 3
								// to 5 the large type, and slots 0 and 3 share subcode 19, 1 and 4
								// share 20, and 2 and 5 share 21.
								int a = 19;
								if(subSelecionado ==0 || subSelecionado == 3){ a = 19;}
								if(subSelecionado ==1 || subSelecionado == 4){ a = 20;}
								if(subSelecionado ==2 || subSelecionado == 5){ a = 21;}
								if(subSelecionado ==0 || subSelecionado == 1 || subSelecionado == 2){ construir(Objeto.TIPO_PUBLICO_PEQUENO,a);}
								if(subSelecionado ==3 || subSelecionado == 4 || subSelecionado == 5){ construir(Objeto.TIPO_PUBLICO_GRANDE,a);}
							}else if(selecionado == 7){
								// Farm, silo and barn all pass subcode 22; a subSelecionado
								// outside 0 to 2 builds nothing.
								if(subSelecionado == 0){ construir(Objeto.TIPO_FARM,22);}
								if(subSelecionado == 1){ construir(Objeto.TIPO_SILO,22);}
								if(subSelecionado == 2){ construir(Objeto.TIPO_BARN,22);}
							}else if(selecionado == 8){
								demolir();
							}else if(selecionado == 9){
								girar();
							}else if(selecionado == 10){
								pedirInformacao();
							}
						}
						// With the cursor on ground, every active pickup within 5 units of the hit
						// point drifts toward it at 15 units per second, and those farther away
						// get voltarPosOriginal. The same rule repeats for each of the four pools.
						foreach(Transform t in _game.Moneda_pool){
							if(!t.gameObject.activeSelf){ continue;}
							if(Vector3.Distance(t.position,_hit.point) < 5f){
								t.position = Vector3.MoveTowards(t.position,_hit.point,15f*Time.deltaTime);
							}else{
								t.GetComponent<MonedaScript>().voltarPosOriginal();
							}
						}
						foreach(Transform t in _game.Raio_pool){
							if(!t.gameObject.activeSelf){ continue;}
							if(Vector3.Distance(t.position,_hit.point) < 5f){
								t.position = Vector3.MoveTowards(t.position,_hit.point,15f*Time.deltaTime);
							}else{
								t.GetComponent<MonedaScript>().voltarPosOriginal();
							}
						}
						foreach(Transform t in _game.Comida_pool){
							if(!t.gameObject.activeSelf){ continue;}
							if(Vector3.Distance(t.position,_hit.point) < 5f){
								t.position = Vector3.MoveTowards(t.position,_hit.point,15f*Time.deltaTime);
							}else{
								t.GetComponent<MonedaScript>().voltarPosOriginal();
							}
						}
						foreach(Transform t in _game.Tijolo_pool){
							if(!t.gameObject.activeSelf){ continue;}
							if(Vector3.Distance(t.position,_hit.point) < 5f){
								t.position = Vector3.MoveTowards(t.position,_hit.point,15f*Time.deltaTime);
							}else{
								t.GetComponent<MonedaScript>().voltarPosOriginal();
							}
						}
					}else if(_hit.transform.tag == "Moneda" || _hit.transform.tag == "Raio" || _hit.transform.tag == "Comida" || _hit.transform.tag == "Tijolo"){
						// Pointing at a pickup collects it without a click. The cell at donoX,
						// donoY is reset for that resource, the value is added and capped at
						// MAX_VALUE_ALLOWED, and desaparecer is called on the pickup.
						_game._som.CATCH = true;
						MonedaScript mS = _hit.transform.GetComponent<MonedaScript>();
						if(_hit.transform.tag == "Moneda"){
							_game.objetos[mS.donoX,mS.donoY].resetarMoneda();
							_game._dinheiro += mS.valor;
							_game._dinheiro = _game._dinheiro>MAX_VALUE_ALLOWED? MAX_VALUE_ALLOWED :_game._dinheiro;
						}
						if(_hit.transform.tag == "Raio"){
							_game.objetos[mS.donoX,mS.donoY].resetarRaio();
							_game._energia += mS.valor;
							_game._energia = _game._energia>MAX_VALUE_ALLOWED? MAX_VALUE_ALLOWED :_game._energia;
						}
						if(_hit.transform.tag == "Comida"){
							_game.objetos[mS.donoX,mS.donoY].resetarComida();
							_game._comida += mS.valor;
							_game._comida = _game._comida>MAX_VALUE_ALLOWED? MAX_VALUE_ALLOWED :_game._comida;
						}
						if(_hit.transform.tag == "Tijolo"){
							_game.objetos[mS.donoX,mS.donoY].resetarTijolo();
							_game._tijolos += mS.valor;
							_game._tijolos = _game._tijolos>MAX_VALUE_ALLOWED? MAX_VALUE_ALLOWED :_game._tijolos;
						}
						mS.desaparecer();
						
					}
				}else{
					// Cursor over the bottom bar: hide the highlight and send every active pickup
					// in all four pools back with voltarPosOriginal.
					if(selecionador.gameObject.activeSelf){ selecionador.gameObject.SetActive(false);}
					foreach(Transform t in _game.Moneda_pool){
							if(!t.gameObject.activeSelf){ continue;}
							t.GetComponent<MonedaScript>().voltarPosOriginal();
						}
						foreach(Transform t in _game.Raio_pool){
							if(!t.gameObject.activeSelf){ continue;}
							t.GetComponent<MonedaScript>().voltarPosOriginal();
						}
						foreach(Transform t in _game.Comida_pool){
							if(!t.gameObject.activeSelf){ continue;}
							t.GetComponent<MonedaScript>().voltarPosOriginal();
						}
						foreach(Transform t in _game.Tijolo_pool){
							if(!t.gameObject.activeSelf){ continue;}
							t.GetComponent<MonedaScript>().voltarPosOriginal();
						}
				}
			}else{
				// Cursor over the top bar: same reset as over the bottom bar.
				if(selecionador.gameObject.activeSelf){ selecionador.gameObject.SetActive(false);}
				foreach(Transform t in _game.Moneda_pool){
							if(!t.gameObject.activeSelf){ continue;}
							t.GetComponent<MonedaScript>().voltarPosOriginal();
						}
						foreach(Transform t in _game.Raio_pool){
							if(!t.gameObject.activeSelf){ continue;}
							t.GetComponent<MonedaScript>().voltarPosOriginal();
						}
						foreach(Transform t in _game.Comida_pool){
							if(!t.gameObject.activeSelf){ continue;}
							t.GetComponent<MonedaScript>().voltarPosOriginal();
						}
						foreach(Transform t in _game.Tijolo_pool){
							if(!t.gameObject.activeSelf){ continue;}
							t.GetComponent<MonedaScript>().voltarPosOriginal();
						}
			}
		}else{
			// Ray hit nothing within 100 units: hide the highlight and release every active pickup
			// as well.
			if(selecionador.gameObject.activeSelf){ selecionador.gameObject.SetActive(false);}
			foreach(Transform t in _game.Moneda_pool){
							if(!t.gameObject.activeSelf){ continue;}
							t.GetComponent<MonedaScript>().voltarPosOriginal();
						}
						foreach(Transform t in _game.Raio_pool){
							if(!t.gameObject.activeSelf){ continue;}
							t.GetComponent<MonedaScript>().voltarPosOriginal();
						}
						foreach(Transform t in _game.Comida_pool){
							if(!t.gameObject.activeSelf){ continue;}
							t.GetComponent<MonedaScript>().voltarPosOriginal();
						}
						foreach(Transform t in _game.Tijolo_pool){
							if(!t.gameObject.activeSelf){ continue;}
							t.GetComponent<MonedaScript>().voltarPosOriginal();
						}
		}
		
		dialogBoxRect.x =  Screen.width/2-200;
		dialogBoxRect.y =  Screen.height/2-100;
		//check image src
		indiceImagem = retornarImagemRender();
		// The preview image and rows are refreshed every frame from the current selection, so the
		// picker reflects a new size on its next draw; e.g. tool 1 size 2 shows 57000 gold, 350
		// bricks and 100.
		labelDialogBox[0].text = " "+retornarPreco();
		labelDialogBox[1].text = " "+retornarMaterialConstruct();
		labelDialogBox[2].text = " "+retornarProducao();
		
		// Input.mousePosition counts y from the bottom while GUI rects count from the top, so the
		// hover label sits 30 px right of the cursor and 70 px above it; at height 600 and mouse y
		// 300 the label y is 230.
		labelRect.x = Input.mousePosition.x+30;
		labelRect.y = Screen.height-Input.mousePosition.y-70;
		// The hover label shows the tool name only over the world area and while no picker or
		// dialog is open; OnGUI may replace it with a GUI tooltip.
		labelMouse=string.Empty;
		if(Input.mousePosition.y < Screen.height-60){
			if(Input.mousePosition.y >60 && !subSelecionando && !dialogboxShow){
				labelMouse = retornarNome();
			}
		}
		// Resource labels are formatted here and only drawn in OnGUI.
		_dinheiroLabel = " "+_game._dinheiro;
		_EnergiaLabel = " "+_game._energia;
		_ComidaLabel = " "+_game._comida;
		_TijoloLabel = " " + _game._tijolos;
	}
	
	/// <summary>
	/// Checks gold and bricks against the cost of the current selecionado and subSelecionado, not
	/// codigo. It works on local copies and writes them back only if mudarTipo accepts the change,
	/// so a refused placement costs nothing. E.g. tool 1 size 1 needs 16500 gold and 50 bricks;
	/// with 20000 gold and 40 bricks it returns before touching the cell.
	/// </summary>
	void construir(int codigo, int subcodigo){
		int aux_global_money = _game._dinheiro;
		int aux_global_tijolos = _game._tijolos;
		if(aux_global_money >= retornarPreco() && aux_global_tijolos >= retornarMaterialConstruct()){
			aux_global_money -= retornarPreco();
			aux_global_tijolos -= retornarMaterialConstruct();
		}else{
			return;
		}
		
		if(_game.objetos[selectX,selectY].mudarTipo(codigo,subcodigo)){
			_game._som.BUILD = true;
			_game.soltar_fumaca(vectorAux);
			// A new path runs atualizar_ruas on every cell, not just the neighbours, before the
			// payment is committed.
			if(codigo == Objeto.TIPO_RUA){
				foreach(Objeto o in _game.objetos){
					o.atualizar_ruas();
				}
			}
			_game._dinheiro = aux_global_money;
			_game._tijolos = aux_global_tijolos;
		}
	}
	/// <summary>
	/// Rotates the cell under the cursor through mudarRotacao; it costs nothing and plays no sound.
	/// </summary>
	void girar(){
		_game.objetos[selectX,selectY].mudarRotacao();
	}
	/// <summary>
	/// Only a demolition that demolir reports as done plays the build sound, puts smoke at ground
	/// level and refreshes every cell's roads.
	/// </summary>
	void demolir(){
		if(_game.objetos[selectX,selectY].demolir()){
			_game._som.BUILD = true;
			vectorAux.y = 0;
			_game.soltar_fumaca(vectorAux);
			foreach(Objeto o in _game.objetos){
				o.atualizar_ruas();
			}
		}
	}
	/// <summary>
	/// Fills the two dialog rows according to the tipo of the cell under the cursor and opens
	/// dialog type 2; a cell of any other tipo leaves the dialog closed.
	/// </summary>
	void pedirInformacao(){
		if(_game.objetos[selectX,selectY].tipo == Objeto.TIPO_CASINHA
			|| _game.objetos[selectX,selectY].tipo == Objeto.TIPO_CASA
			|| _game.objetos[selectX,selectY].tipo == Objeto.TIPO_CASONA){
			
			dialogBoxType = 2;
			dialogboxShow = true;
			dialogItem1.text = " "+_game.objetos[selectX,selectY].retornarPopulacao();
			dialogItem1.image = textIconPopulacao;
			dialogItem1.tooltip = "Population";
			
			dialogItem2.text = " "+_game.objetos[selectX,selectY].retornarFelicidade();
			dialogItem2.image = textIconFelicidade;
			dialogItem2.tooltip = "Happiness";
		}
		if(_game.objetos[selectX,selectY].tipo == Objeto.TIPO_LOJA){
			dialogBoxType = 2;
			dialogboxShow = true;
			dialogItem1.text = " "+_game.objetos[selectX,selectY].retornarEstoque();
			dialogItem1.image = textIconEstoque;
			dialogItem1.tooltip = "Goods";
			
			// Shops have a single row; "deletar" marks the second one to be hidden by OnGUI.
			dialogItem2.text = "deletar";
			dialogItem2.image = textIconFood;
			dialogItem2.tooltip = string.Empty;
		}
		if(_game.objetos[selectX,selectY].tipo == Objeto.TIPO_FARM){
			dialogBoxType = 2;
			dialogboxShow = true;
			dialogItem1.text = " "+_game.objetos[selectX,selectY].retornarFazendaProducao();
			dialogItem1.image = textIconEstoque;
			dialogItem1.tooltip = "Units producing";
			
			dialogItem2.text = " " +_game.objetos[selectX,selectY].retornarTimeRemaning();
			dialogItem2.image = textIconTempo;
			dialogItem2.tooltip = "Next harvest";
		}
		if(_game.objetos[selectX,selectY].tipo == Objeto.TIPO_USINA){
			dialogBoxType = 2;
			dialogboxShow = true;
			dialogItem1.text = " "+_game.objetos[selectX,selectY].retornarTimeRemaning();
			dialogItem1.image = textIconTempo;
			dialogItem1.tooltip = "Next harvest";
			
			dialogItem2.text = "deletar";
			dialogItem2.image = textIconFood;
			dialogItem2.tooltip = string.Empty;
		}
		if(_game.objetos[selectX,selectY].tipo == Objeto.TIPO_FABRICA){
			dialogBoxType = 2;
			dialogboxShow = true;
			dialogItem1.text = " "+_game.objetos[selectX,selectY].retornarTimeRemaning();
			dialogItem1.image = textIconTempo;
			dialogItem1.tooltip = "Next harvest";
			
			dialogItem2.text = "deletar";
			dialogItem2.image = textIconFood;
			dialogItem2.tooltip = string.Empty;
		}
		if(_game.objetos[selectX,selectY].tipo == Objeto.TIPO_PUBLICO_PEQUENO 
			|| _game.objetos[selectX,selectY].tipo == Objeto.TIPO_PUBLICO_GRANDE){
			dialogBoxType = 2;
			dialogboxShow = true;
			dialogItem1.text = " "+_game.objetos[selectX,selectY].retornarEstoque();
			dialogItem1.image = textIconEstoque;
			dialogItem1.tooltip = "Services to offer";
			
			dialogItem2.text = "deletar";
			dialogItem2.image = textIconFood;
			dialogItem2.tooltip = string.Empty;
		}
	}
	/// <summary>
	/// Can run several times per frame. It owns the tool state that Update acts on, then draws the
	/// picker, the dialogs and the bottom bar, and later controls are drawn on top.
	/// </summary>
	void OnGUI () {
		GUI.skin = guiEstilo;
		GUI.Box(new Rect(0,0,Screen.width,60),GUIContent.none);
		if(!subSelecionando){
			// Each of the 11 cells is 60 px wide, so the 660-px grid starts at Screen.width/2 -
			// 330 to sit centred; at width 1024 it starts at x 182.
			selecionado = GUI.SelectionGrid(new Rect(Screen.width/2-gridTextosSize*30,0,660,60),selecionado,gridDefinitivo,gridTextosSize);
			// While a dialog is open, the choice is rolled back, so the toolbar cannot switch
			// tools under it.
			if(dialogboxShow){
				selecionado = antigoSelecionado;
			}
		}
		// A change of tool opens the size picker with size 0 and plays the OK sound; tools without
		// sizes close it again in the block below on the same pass.
		if(antigoSelecionado != selecionado){
			subSelecionando = true;
			subSelecionado = 0;
			_game._som.OK = true;
		}
		antigoSelecionado = selecionado;
		
		if(subSelecionando){
			// Picker grids sit at the top-left, where the hidden main grid would be; the OK button
			// at the top-right closes the picker and keeps the chosen size.
			if(selecionado == 0){
				subSelecionando = false;
			}else if(selecionado == 1){
				//pequena cidade, bairro, grande cidade
				subSelecionado = GUI.SelectionGrid(new Rect(0,0,180,60),subSelecionado,sizeTextos,3); 
				if(GUI.Button(new Rect(Screen.width-60,0,60,60),"ok")){
					subSelecionando = false;
					_game._som.OK=true;
				}
			}else if(selecionado == 2){
				//"pequena lojinha", loja, super loja
				subSelecionado = GUI.SelectionGrid(new Rect(0,0,180,60),subSelecionado,sizeTextos,3); 
				if(GUI.Button(new Rect(Screen.width-60,0,60,60),"ok")){
					subSelecionando = false;
					_game._som.OK=true;
				}
			}else if(selecionado == 3){
				//fabrica pequena, fabrica, fabrica grande
				subSelecionado = GUI.SelectionGrid(new Rect(0,0,180,60),subSelecionado,sizeTextos,3); 
				if(GUI.Button(new Rect(Screen.width-60,0,60,60),"ok")){
					subSelecionando = false;
					_game._som.OK=true;
				}
			}else if(selecionado == 4){
				//usina pequena, usina solar, usina nuclear
				subSelecionado = GUI.SelectionGrid(new Rect(0,0,180,60),subSelecionado,sizeTextos,3); 
				if(GUI.Button(new Rect(Screen.width-60,0,60,60),"ok")){
					subSelecionando = false;
					_game._som.OK=true;
				}
			}else if(selecionado == 5){
				//arvores, lago
				subSelecionado = GUI.SelectionGrid(new Rect(0,0,240,60),subSelecionado,tiposTextos,4); 
				if(GUI.Button(new Rect(Screen.width-60,0,60,60),"ok")){
					subSelecionando = false;
					_game._som.OK=true;
				}
			}else if(selecionado == 6){
				//escola, hospital, policia
				subSelecionado = GUI.SelectionGrid(new Rect(0,0,360,60),subSelecionado,tiposPublicos,6); 
				if(GUI.Button(new Rect(Screen.width-60,0,60,60),"ok")){
					subSelecionando = false;
					_game._som.OK=true;
				}
			}else if(selecionado == 7){
				//"Fazenda", "Silo", "Celeiro"
				subSelecionado = GUI.SelectionGrid(new Rect(0,0,180,60),subSelecionado,sizeTextos,3); 
				if(GUI.Button(new Rect(Screen.width-60,0,60,60),"ok")){
					subSelecionando = false;
					_game._som.OK=true;
				}
			}else if(selecionado == 8){
				subSelecionando = false;
			}else if(selecionado == 9){
				subSelecionando = false;
			}else if(selecionado == 10){
				subSelecionando = false;
			}
		}
		if(subSelecionando){
				// Preview panel: the image, the name and the three cost rows that Update
				// refreshed, drawn only while the picker is open.
				GUI.Box(dialogBoxRect,GUIContent.none,"dialogBox");
				GUI.Box(new Rect(dialogBoxRect.x+20, dialogBoxRect.height/2-80 +dialogBoxRect.y,160,160),renderImages[indiceImagem],"boxImage");
				GUI.Box(new Rect(dialogBoxRect.x+200,dialogBoxRect.height/2-80 +dialogBoxRect.y,180,40),retornarNome(),"boxImage");
				GUI.Box(new Rect(dialogBoxRect.x+200,dialogBoxRect.y+80 ,180,100),GUIContent.none,"boxImage");
				GUI.Label(new Rect(dialogBoxRect.x+210,dialogBoxRect.y+85 ,154,30),labelDialogBox[0],"boxLabel");
				GUI.Label(new Rect(dialogBoxRect.x+210,dialogBoxRect.y+115,154,30),labelDialogBox[1],"boxLabel");
				GUI.Label(new Rect(dialogBoxRect.x+210,dialogBoxRect.y+145 ,154,30),labelDialogBox[2],"boxLabel");
		}
		// One modal box serves all three dialog types; its OK button closes it, and closing the
		// options dialog calls atualizarQualidade.
		if(dialogboxShow){
			GUI.Box(new Rect(Screen.width/2-100, Screen.height/2-75, 200,150),GUIContent.none,"dialogBox");
			if(dialogBoxType == 0){
				GUI.Label(new Rect(Screen.width/2-85, Screen.height/2-60, 170,30), new GUIContent(" "+_game._populacao.ToString(),textIconPopulacao,"Population"));
				GUI.Label(new Rect(Screen.width/2-85, Screen.height/2-20, 170,30), new GUIContent(" "+_game._felicidade.ToString()+"%",textIconFelicidade,"Happiness"));
			}
			if(dialogBoxType == 1){
				// The toggles write straight into mainGame fields, and atualizarQualidade is
				// called only when OK closes this dialog.
				_game.sombras = GUI.Toggle(new Rect(Screen.width/2-85, Screen.height/2-68, 170,30),_game.sombras,"Shadows");
				_game.antiSerra = GUI.Toggle(new Rect(Screen.width/2-85, Screen.height/2-28, 170,30),_game.antiSerra,"Anti-aliasing");
			}
			if(dialogBoxType == 2){
				GUI.Label(new Rect(Screen.width/2-85, Screen.height/2-60, 170,30),dialogItem1);
				if(dialogItem2.text != "deletar"){
					GUI.Label(new Rect(Screen.width/2-85, Screen.height/2-20, 170,30),dialogItem2);
				}
			}
			if(GUI.Button(new Rect(Screen.width/2-20,Screen.height/2+15,50,50),"ok")){
				dialogboxShow = false;
				_game._som.CANCEL=true;
				if(dialogBoxType == 1){
					_game.atualizarQualidade();
				}
			}
		}
		// The bottom bar uses the second skin; the first is restored before the tooltip label.
		GUI.skin = guiEstilo2;
		
		GUI.Box(new Rect(0,Screen.height-60,Screen.width,60),GUIContent.none);
		GUI.Label(new Rect(80,Screen.height-60,200,30), new GUIContent(_EnergiaLabel,textIconEnergia,"Energy"));
		GUI.Label(new Rect(280,Screen.height-60,200,30), new GUIContent(_dinheiroLabel,textIconGold,"Money"));
		GUI.Label(new Rect(80,Screen.height-30,200,30), new GUIContent(_ComidaLabel,textIconFood,"Food"));
		GUI.Label(new Rect(280,Screen.height-30,200,30), new GUIContent(_TijoloLabel,textIconTijolo,"Bricks"));
		// RepeatButton reports true on each GUI pass while held, so rotation, pan and zoom run
		// once per pass: 1 degree of yaw or 0.08 of orthographic size each time.
		if(GUI.RepeatButton(new Rect(Screen.width-60,Screen.height-60,20,20),new GUIContent(textGiroLeft))){
			rotateCamera(-0.1f);
		}
		if(GUI.RepeatButton(new Rect(Screen.width-20,Screen.height-60,20,20),new GUIContent(textGiroRight))){
			rotateCamera(0.1f);
		}
		if(GUI.RepeatButton(new Rect(Screen.width-40,Screen.height-60,20,20),new GUIContent(textMoveUp))){
			moveCamera(2);
		}
		if(GUI.RepeatButton(new Rect(Screen.width-40,Screen.height-20,20,20),new GUIContent(textMoveDown))){
			moveCamera(3);
		}
		if(GUI.RepeatButton(new Rect(Screen.width-20,Screen.height-40,20,20),new GUIContent(textMoveRight))){
			moveCamera(0);
		}
		if(GUI.RepeatButton(new Rect(Screen.width-60,Screen.height-40,20,20),new GUIContent(textMoveLeft))){
			moveCamera(1);
		}
		if(GUI.RepeatButton(new Rect(Screen.width-20,Screen.height-20,20,20),new GUIContent(textZoomIn))){
			zoom(0.01f);
		}
		if(GUI.RepeatButton(new Rect(Screen.width-60,Screen.height-20,20,20),new GUIContent(textZoomOut))){
			zoom(-0.01f);
		}
		
		// The && runs after GUI.Button, so the stats and options buttons are still drawn while the
		// size picker is open but ignore clicks then; save and mute always respond.
		if(GUI.Button(new Rect(0,Screen.height-60,30,30),gridBaixo[0],"botoes") && !subSelecionando){
			// atualizarFelicidadePop is called before the stats dialog opens, so the dialog shows
			// values refreshed at the click.
			_game.atualizarFelicidadePop();
			dialogBoxType=0;
			dialogboxShow = true;
			_game._som.OK=true;
		}if(GUI.Button(new Rect(30,Screen.height-60,30,30),gridBaixo[1],"botoes")){
			_game.salvarGame();
			_game._som.DATA=true;
		}if(GUI.Button(new Rect(0,Screen.height-30,30,30),gridBaixo[2],"botoes") && !subSelecionando){
			dialogBoxType = 1;
			dialogboxShow = true;
			_game._som.OK=true;
		}if(GUI.Button(new Rect(30,Screen.height-30,30,30),gridBaixo[3],"botoes")){
			_game._som.MUTE = !_game._som.MUTE;
			_game._som.OK = true;
			// mute toggleSound / liga e desliga
		}
		GUI.skin = guiEstilo;
		// A hovered control's tooltip replaces the hover label, and the "Special" tooltip of the
		// third cost row is renamed for the current tool; e.g. tool 4 shows "Energy production".
		if(GUI.tooltip != string.Empty){
			labelMouse = GUI.tooltip;
			if(labelMouse =="Special"){
				if(selecionado == 1){	labelMouse = "Population";}
				if(selecionado == 2){	labelMouse = "Goods capacity";}
				if(selecionado == 3){	labelMouse = "Productivity";}
				if(selecionado == 4){	labelMouse = "Energy production";}
				if(selecionado == 5){	labelMouse = "Environment";}
				if(selecionado == 6){	labelMouse = "Services"; }
				if(selecionado == 7){
					if(subSelecionado == 0){
					labelMouse = "Productivity";
					}else if(subSelecionado == 1){
					labelMouse = "Extra units per farm";}
					else if(subSelecionado == 2){
					labelMouse = "Extra units per farm";}
				}
			}
		}
		// Drawn last, so it sits above every other control.
		GUI.Label(labelRect,labelMouse);
	}
	/// <summary>
	/// Brick cost for the current tool and size; unmatched combinations, including tools 0, 5 and 8
	/// to 10, return 0.
	/// </summary>
	int retornarMaterialConstruct(){
		int aux = 0; // le default e zero
		if(selecionado == 0){
			aux = 0;
		}else if(selecionado == 1){						// casa
			if(subSelecionado == 0){
				aux = 0;
			}else if(subSelecionado == 1){
				aux = 50;
			}else if(subSelecionado == 2){
				aux = 350;
			}
		}else if(selecionado == 2){						// lojinha
			if(subSelecionado == 0){
				aux = 0;
			}else if(subSelecionado == 1){
				aux = 150;
			}else if(subSelecionado == 2){
				aux = 500;
			}
		}else if(selecionado == 3){						// fabrica
			if(subSelecionado == 0){
				aux = 0;
			}else if(subSelecionado == 1){
				aux = 50;
			}else if(subSelecionado == 2){
				aux = 100;
			}
		}else if(selecionado == 4){						// usina
			if(subSelecionado == 0){
				aux = 100;
			}else if(subSelecionado == 1){
				aux = 350;
			}else if(subSelecionado == 2){
				aux = 1600;
			}
		}else if(selecionado == 5){						// ambiente
			aux = 0;
		}else if(selecionado == 6){						// publico
			// Small public buildings need 70 bricks and large ones 1450, whatever the kind.
			if(subSelecionado ==0 || subSelecionado == 1 || subSelecionado == 2){ aux = 70;}
			if(subSelecionado ==3 || subSelecionado == 4 || subSelecionado == 5){ aux = 1450;}
		}else if(selecionado == 7){						// fazenda
			if(subSelecionado == 0){
				aux = 0;
			}else if(subSelecionado == 1){
				aux = 500;
			}else if(subSelecionado == 2){
				aux = 750;
			}
		}
		return aux;
	}
	/// <summary>
	/// Gold price for the current selection; a path costs 10 and any nature item 50 whatever the
	/// size, while tools 8 to 10 return 0.
	/// </summary>
	int retornarPreco(){
		int aux = 0;
		if(selecionado == 0){
			aux = 10;
		}else if(selecionado == 1){								// casa
			if(subSelecionado == 0){
				aux = 500;
			}else if(subSelecionado == 1){
				aux = 16500;
			}else if(subSelecionado == 2){
				aux = 57000;
			}
		}else if(selecionado == 2){								// lojinha
			if(subSelecionado == 0){
				aux = 750;
			}else if(subSelecionado == 1){
				aux = 4500;
			}else if(subSelecionado == 2){
				aux = 20000;
			}
		}else if(selecionado == 3){								// fabrica
			if(subSelecionado == 0){
				aux = 2500;
			}else if(subSelecionado == 1){
				aux = 12500;
			}else if(subSelecionado == 2){
				aux = 40000;
			}
		}else if(selecionado == 4){								// usina
			if(subSelecionado == 0){
				aux = 5000;
			}else if(subSelecionado == 1){
				aux = 20000;
			}else if(subSelecionado == 2){
				aux = 100000;
			}
		}else if(selecionado == 5){								// ambiente
			aux = 50;
		}else if(selecionado == 6){								// publico
			if(subSelecionado ==0 || subSelecionado == 1 || subSelecionado == 2){ aux = 1000;}
			if(subSelecionado ==3 || subSelecionado == 4 || subSelecionado == 5){ aux = 65000;}
		}else if(selecionado == 7){								// fazenda
			if(subSelecionado == 0){
				aux = 1750;
			}else if(subSelecionado == 1){
				aux = 35000;
			}else if(subSelecionado == 2){
				aux = 65000;
			}
		}
		return aux;
	}
	/// <summary>
	/// Value shown in the third cost row, whose meaning depends on the tool, as the relabelled
	/// tooltip in OnGUI shows; tools without a table, such as path and nature, return 1.
	/// </summary>
	int retornarProducao(){
		int aux = 1; 
		if(selecionado == 1){								// casa
			if(subSelecionado == 0){
				aux = 10;
			}else if(subSelecionado == 1){
				aux = 35;
			}else if(subSelecionado == 2){
				aux = 100;
			}
		}else if(selecionado == 2){							// lojinha
			if(subSelecionado == 0){
				aux = 100;
			}else if(subSelecionado == 1){
				aux = 300;
			}else if(subSelecionado == 2){
				aux = 700;
			}
		}else if(selecionado == 4){							// usina
			if(subSelecionado == 0){
				aux = 150;
			}else if(subSelecionado == 1){
				aux = 500;
			}else if(subSelecionado == 2){
				aux = 1500;
			}
		}else if(selecionado == 3){							// fabrica
			if(subSelecionado == 0){
				aux = 10;
			}else if(subSelecionado == 1){
				aux = 20;
			}else if(subSelecionado == 2){
				aux = 30;
			}
		}else if(selecionado == 6){							// publico
			if(subSelecionado ==0 || subSelecionado == 1 || subSelecionado == 2){ aux = 150;}
			if(subSelecionado ==3 || subSelecionado == 4 || subSelecionado == 5){ aux = 1500;}
		}else if(selecionado == 7){							// fazenda
			if(subSelecionado == 0){
				aux = 150;
			}else if(subSelecionado == 1){
				aux = 200;
			}else if(subSelecionado == 2){
				aux = 300;
			}
		}
		return aux;
	}
	/// <summary>
	/// Display name for the current selection, used in the picker and the hover label; a size with
	/// no entry leaves it empty.
	/// </summary>
	string retornarNome(){ 
		string aux = string.Empty;
		if(selecionado == 0){
			aux = "Path";
		}
		if(selecionado == 1){						// casa
			if(subSelecionado == 0){
				aux = "Small House";
			}
			if(subSelecionado == 1){
				aux = "House";
			}
			if(subSelecionado == 2){
				aux = "Big House";
			}
		}
		if(selecionado == 2){						// lojinha
			if(subSelecionado == 0){
				aux = "Small Shop";
			}
			if(subSelecionado == 1){
				aux = "Shop";
			}
			if(subSelecionado == 2){
				aux = "Big Shop";
			}
		}
		if(selecionado == 3){						// fabrica
			if(subSelecionado == 0){
				aux = "Small Industry";
			}
			if(subSelecionado == 1){
				aux = "Industry";
			}
			if(subSelecionado == 2){
				aux = "Big Industry";
			}
		}
		if(selecionado == 4){						// usina
			if(subSelecionado == 0){
				aux = "Small Power Plant";
			}
			if(subSelecionado == 1){
				aux = "Solar Power Plant";
			}
			if(subSelecionado == 2){
				aux = "Nuclear Power Plant";
			}
		}
		if(selecionado == 5){						// ambiente
			if(subSelecionado == 0){
				aux = "Trees";
			}
			if(subSelecionado == 1){
				aux = "Lake";
			}
		}
		if(selecionado == 6){						// publico
			if(subSelecionado == 0){
				aux = "Small School";
			}
			if(subSelecionado == 1){
				aux = "Small Hospital";
			}
			if(subSelecionado == 2){
				aux = "Small Police";
			}
			if(subSelecionado == 3){
				aux = "Big School";
			}
			if(subSelecionado == 4){
				aux = "Big Hospital";
			}
			if(subSelecionado == 5){
				aux = "Big Police";
			}
			
		}
		if(selecionado == 7){						// fazenda
			if(subSelecionado == 0){
				aux = "Farm";
			}
			if(subSelecionado == 1){
				aux = "Silo";
			}
			if(subSelecionado == 2){
				aux = "Barn";
			}
		}
		if(selecionado == 8){
			aux = "Demolish";
		}
		if(selecionado == 9){
			aux = "Rotate";
		}
		if(selecionado == 10){
			aux = "Information";
		}
			return aux;
	}
	/// <summary>
	/// Index into renderImages that follows the load order in carregarRenderImages. Public
	/// buildings interleave small and big, so slot 0 maps to 9 and slot 3 to 10. Unmatched
	/// selections fall back to 0.
	/// </summary>
	int retornarImagemRender(){
		int aux = 0; 
		if(selecionado == 1){						// casa
			if(subSelecionado == 0){
				aux = 0;
			}
			if(subSelecionado == 1){
				aux = 1;
			}
			if(subSelecionado == 2){
				aux = 2;
			}
		}
		if(selecionado == 2){						// lojinha
			if(subSelecionado == 0){
				aux = 17;
			}
			if(subSelecionado == 1){
				aux = 18;
			}
			if(subSelecionado == 2){
				aux = 19;
			}
		}
		if(selecionado == 3){						// fabrica
			if(subSelecionado == 0){
				aux = 3;
			}
			if(subSelecionado == 1){
				aux = 4;
			}
			if(subSelecionado == 2){
				aux = 5;
			}
		}
		if(selecionado == 4){						// usina
			if(subSelecionado == 0){
				aux = 6;
			}
			if(subSelecionado == 1){
				aux = 7;
			}
			if(subSelecionado == 2){
				aux = 8;
			}
		}
		if(selecionado == 5){						// ambiente
			if(subSelecionado == 0){
				aux = 15;
			}
			if(subSelecionado == 1){
				aux = 16;
			}
		}
		if(selecionado == 6){						// publico
			if(subSelecionado == 0){
				aux = 9;
			}
			if(subSelecionado == 1){
				aux = 11;
			}
			if(subSelecionado == 2){
				aux = 13;
			}
			if(subSelecionado == 3){
				aux = 10;
			}
			if(subSelecionado == 4){
				aux = 12;
			}
			if(subSelecionado == 5){
				aux = 14;
			}
			
		}
		if(selecionado == 7){						// fazenda
			if(subSelecionado == 0){
				aux = 20;
			}
			if(subSelecionado == 1){
				aux = 21;
			}
			if(subSelecionado == 2){
				aux = 22;
			}
		}
			return aux;
	}
	
	//movimentacoes da camera
	void moveCamera(int dir){
		
		// Pan distance scales with orthographic size at 35 × size / 10 per second, so at size 7
		// the view moves 24.5 units per second and at 1.4 only 4.9.
		aux =camera.orthographicSize; //distancia do topo ate o chao
		if(dir == 0){
			// Translate uses the pivot's local axes, so directions follow the current rotation.
			pai.transform.Translate(new Vector3(Time.deltaTime*(WALK_SPEED*(aux/ROTATE_SPEED)),0,0));
		}if(dir == 1){
			pai.transform.Translate(new Vector3(Time.deltaTime*-(WALK_SPEED*(aux/ROTATE_SPEED)),0,0));
		}if(dir == 2){
			pai.transform.Translate(new Vector3(0,0,Time.deltaTime*(WALK_SPEED*(aux/ROTATE_SPEED))));
		}if(dir == 3){
			pai.transform.Translate(new Vector3(0,0,Time.deltaTime*-(WALK_SPEED*(aux/ROTATE_SPEED))));
		}
		// After the move, the pivot's world x and z are clamped to -8..40.
		vectorAux = pai.transform.position;
		if(vectorAux.x < -8)		{vectorAux.x = -8;}
		if(vectorAux.x > 40)		{vectorAux.x = 40;}
		if(vectorAux.z < -8)		{vectorAux.z = -8;}
		if(vectorAux.z > 40)		{vectorAux.z = 40;}
		pai.transform.position = vectorAux;
	}
	/// <summary>
	/// Subtracts 8 × zoomLevel from the orthographic size and clamps the result to 1.4..7; e.g.
	/// size 3 with a scroll of 0.1 becomes 2.2.
	/// </summary>
	void zoom(float zoomLevel){
		camera.orthographicSize += -(ZOOM_SPEED*zoomLevel);
		if(camera.orthographicSize<1.4f){camera.orthographicSize = 1.4f;}
		if(camera.orthographicSize>7){camera.orthographicSize = 7;}
	}
	/// <summary>
	/// Turns the pivot about its y axis by amount × 10 degrees, then passes the new yaw to
	/// rotacionarLux.
	/// </summary>
	void rotateCamera(float amount){
		pai.transform.Rotate(new Vector3(0f,amount*ROTATE_SPEED,0f));
		_game.rotacionarLux(pai.transform.eulerAngles.y);
	}
	/// <summary>
	/// Loads 23 preview textures from Resources; an asset that is not found leaves its slot null
	/// through the as cast.
	/// </summary>
	void carregarRenderImages(){
		renderImages = new Texture[23];
		renderImages[0] = Resources.Load("RenderImages/casinhaRender", typeof( Texture) ) as Texture;
		renderImages[1] = Resources.Load("RenderImages/casaRender", typeof( Texture) ) as Texture;
		renderImages[2] = Resources.Load("RenderImages/casonaRender", typeof( Texture) ) as Texture;
		renderImages[3] = Resources.Load("RenderImages/fabricaPequenaRender", typeof( Texture) ) as Texture;
		renderImages[4] = Resources.Load("RenderImages/fabricaMediaRender", typeof( Texture) ) as Texture;
		renderImages[5] = Resources.Load("RenderImages/fabricaGrandeRender", typeof( Texture) ) as Texture;
		renderImages[6] = Resources.Load("RenderImages/usinaPequenaRender", typeof( Texture) ) as Texture;
		renderImages[7] = Resources.Load("RenderImages/usinaMediaRender", typeof( Texture) ) as Texture;
		renderImages[8] = Resources.Load("RenderImages/usinaGrandeRender", typeof( Texture) ) as Texture;
		renderImages[9] = Resources.Load("RenderImages/escolaPequenaRender", typeof( Texture) ) as Texture;
		renderImages[10] = Resources.Load("RenderImages/escolaGrandeRender", typeof( Texture) ) as Texture;
		renderImages[11] = Resources.Load("RenderImages/hospitalpequenoRender", typeof( Texture) ) as Texture;
		renderImages[12] = Resources.Load("RenderImages/hospitalGrandeRender", typeof( Texture) ) as Texture;
		renderImages[13] = Resources.Load("RenderImages/policiaPequenaRender", typeof( Texture) ) as Texture;
		renderImages[14] = Resources.Load("RenderImages/PoliciaGrandeRender", typeof( Texture) ) as Texture;
		renderImages[15] = Resources.Load("RenderImages/arvoreRender", typeof( Texture) ) as Texture;
		renderImages[16] = Resources.Load("RenderImages/lagoaRender", typeof( Texture) ) as Texture;
		renderImages[17] = Resources.Load("RenderImages/logaPequenaRender", typeof( Texture) ) as Texture;
		renderImages[18] = Resources.Load("RenderImages/lojaMediaRender", typeof( Texture) ) as Texture;
		renderImages[19] = Resources.Load("RenderImages/lojaGrandeRender", typeof( Texture) ) as Texture;
		renderImages[20] = Resources.Load("RenderImages/farmRender", typeof( Texture) ) as Texture;
		renderImages[21] = Resources.Load("RenderImages/siloRender", typeof( Texture) ) as Texture;
		renderImages[22] = Resources.Load("RenderImages/barnRender", typeof( Texture) ) as Texture;
	}
}
