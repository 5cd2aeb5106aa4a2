/*
 * Runs a city-building game on a 32 by 32 grid: it lays out floor tiles, builds one Objeto per
 * cell, and every frame spins buildings, walks residents and spawns pooled resource pickups from
 * buildings that report one is due. Every 701 frames it also recounts population and happiness and
 * adds residents. Objeto holds shared static state (road map, tree map, materials, barn and silo
 * counts) and gets a static back reference to this component in Start. Awake creates the floor and
 * applies quality settings. Start then sets up item data, the road map and the object grid before
 * an optional load from the chosen save slot. salvarGame and carregarGame convert the grid to and
 * from SaveScript's per-record arrays.
 */
using UnityEngine;
using System.Collections.Generic;

public class mainGame : MonoBehaviour
{
    /// <summary>
    /// Width and height of the square grid; floor tiles, objetos, the road map and every grid scan
    /// use this one value.
    /// </summary>
    private const int MAP_SIZE = 32;
    /// <summary>
    /// Frames between resident spawn checks; the check fires when the counter exceeds this, so once
    /// every 701 Update calls.
    /// </summary>
    private const int SPAWN_MAX = 700;

    /** VARIÁVEIS DE JOGO **/
    //Dinheiro
    public int _dinheiro;

    //Energia
    public int _energia;

    //Comida
    public int _comida;

    //Tijolos
    public int _tijolos;

    //Felicidade
    public int _felicidade;

    //Pop
    public int _populacao;

    /** PREFABS **/
    public ParticleSystem Fumaca_clone;
    public ParticleSystem Estrela_clone;
    public Transform Floor_clone;
    public Transform Moneda_clone;
    public Transform Raio_clone;
    public Transform Comida_clone;
    public Transform Tijolo_clone;
    public Transform Habitante_clone;
    public Material casa1;
    public Material casa2;
    public Material casa3;
    public Material casa4;
    public Material casa5;
    public Material casa6;
    public Material casa7;
    public Material casa8;
    public Material casa9;
    public Material casa10;
    public Material casa11;
    public Material casa12;

    /// <summary>
    /// One floor tile per grid cell, created in Awake and parented to this object; grid cell (x, y)
    /// sits at world position (x, 0, y).
    /// </summary>
    private Transform[,] Floor_pool;
    /// <summary>
    /// Reusable pickups: an entry whose GameObject is inactive counts as free and is handed out
    /// again by the matching criar method before any new instance is made.
    /// </summary>
    public List<Transform> Moneda_pool;
    public List<Transform> Raio_pool;
    public List<Transform> Comida_pool;
    public List<Transform> Tijolo_pool;
    /// <summary>
    /// Kept in step with HabitanteScript_pool: criarHabitante appends to both together, so index i
    /// in one list matches index i in the other.
    /// </summary>
    private List<Transform> Habitante_pool;
    private List<HabitanteScript> HabitanteScript_pool;

    /// <summary>
    /// Counts Update calls since the last resident spawn check.
    /// </summary>
    private int spawnCont;
    /// <summary>
    /// Scratch counts rebuilt at each spawn check; after the division by ten, qtdRua holds the
    /// resident limit, not the road count.
    /// </summary>
    private int qtdRua, qtdHabit;

    /** OPÇÕES **/
    public bool sombras, antiSerra;

    /// <summary>
    /// Scene light whose shadows and rotation the options change; it must be assigned in the
    /// Inspector, since Awake already calls atualizarQualidade.
    /// </summary>
    public Light _luz;

    /** MAPA DE OBJETOS **/
    public Objeto[,] objetos;
    /// <summary>
    /// Save data holder; salvarGame fills it and carregarGame reads it.
    /// </summary>
    private SaveScript _data;
    /// <summary>
    /// Slot chooser found in Start; its fileEscolhido value (1 or 2) picks the slot for both saving
    /// and loading.
    /// </summary>
    private escolhaFile _file;

    public soltadorSom _som;

    void Awake()
    {
        _data = new SaveScript();
        sombras = false;
        antiSerra = false;
        // Both options start off, so the game begins with no anti-aliasing and no shadows.
        atualizarQualidade();

        Floor_pool = new Transform[MAP_SIZE, MAP_SIZE];
        for (int x = 0; x < MAP_SIZE; x++)
        {
            for (int y = 0; y < MAP_SIZE; y++)
            {
                Floor_pool[x, y] = Instantiate(Floor_clone,
                new Vector3(x, 0, y),
                Quaternion.identity) as Transform;
                Floor_pool[x, y].parent = transform;
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        /** FUNCIONAMENTO DOS PREDIOS **/
        Objeto.carregarItens();
        // The static road map is sized to the grid before the object grid exists and before a load
        // marks saved roads in it.
        Objeto.criarMapaRuas(MAP_SIZE);
        // Static back reference so Objeto code can reach this component.
        Objeto._game = this;

        //criar mapa de objetos
        objetos = new Objeto[MAP_SIZE, MAP_SIZE];
        for (int x = 0; x < MAP_SIZE; x++)
        {
            for (int y = 0; y < MAP_SIZE; y++)
            {
                objetos[x, y] = new Objeto(x, y);
            }
        }

        //carregar materiais na Classe Objeto
        carregarMateriais();

        /** INSTANCIAÇÃO DE OBJETOS **/
        /** Moeda **/
        Moneda_pool = new List<Transform>();

        /** Raio **/
        Raio_pool = new List<Transform>();

        /** Comida **/
        Comida_pool = new List<Transform>();

        /** Tijolo **/
        Tijolo_pool = new List<Transform>();

        /** Habitante **/
        spawnCont = 0;
        Habitante_pool = new List<Transform>();
        HabitanteScript_pool = new List<HabitanteScript>();

        /** DEMAIS DADOS **/
        _felicidade = _populacao = 0;
        _energia =_comida = _tijolos =0;
        // A new game starts with 5000 money and every other resource at zero; carregarGame
        // overwrites these when a slot is loaded.
        _dinheiro = 5000;
        _tijolos = 0;

        // GameObject.Find returns null when no object has that name, so the scene must contain
        // Sonzeira and fileSelection with these components or Start throws.
        _som = GameObject.Find("Sonzeira").transform.GetComponent<soltadorSom>();

        /** CARREGAR JOGO **/
        _data.iniciarFiles();
        _file = GameObject.Find("fileSelection").transform.GetComponent<escolhaFile>();
        // Loads only when the chosen slot's flag, set by iniciarFiles, says that slot holds a
        // save; otherwise the empty new-game grid stays.
        if ((_file.fileEscolhido == 1 && _data.FILE1) || (_file.fileEscolhido == 2 && _data.FILE2))
        {
        
            carregarGame();
        }
    }

    /// <summary>
    /// One-shot particle effect at pos with the prefab's rotation; these instances are not pooled.
    /// </summary>
    public void soltar_fumaca(Vector3 pos)
    {
        Instantiate(Fumaca_clone, pos, Fumaca_clone.transform.rotation);
    }

    public void soltar_estrela(Vector3 pos)
    {
        Instantiate(Estrela_clone, pos, Fumaca_clone.transform.rotation);
    }

    // Update is called once per frame
    void Update()
    {
        // Sound flags raised since the previous frame are played once here unless muted, then
        // cleared at once, so each request sounds a single time.
        _som.tocarSom();
        _som.resetarBools();

        //GIRA OS OBJETOS
        foreach (Objeto o in objetos)
            o.animarGiro();

        //HABITANTES
        foreach (HabitanteScript habiScript in HabitanteScript_pool)
        {
            habiScript.caminhar();
        }
        ///Spawn de novos habitantes //
        spawnCont++;
        // Every 701 frames: recount population and happiness, then top up residents to the
        // road-based limit.
        if (spawnCont > SPAWN_MAX)
        {
            spawnCont = 0;
            atualizarFelicidadePop();
            qtdHabit = qtdRua = 0;
            // Counts road cells across the whole grid.
            for (int x = 0; x < MAP_SIZE; x++)
            {
                for (int y = 0; y < MAP_SIZE; y++)
                {
                    if (Objeto.MAPA_RUAS[x,y] == true)
                        qtdRua++;
                }
            }

            foreach (Transform hab in Habitante_pool)
            {
                if (hab.gameObject.activeSelf)
                    qtdHabit++;
            }

            // One resident per ten road cells, using integer division: 25 roads allow 2 residents,
            // and fewer than 10 allow none.
            qtdRua /= 10;
            if (qtdRua != 0 && qtdHabit < qtdRua)
            {
                List<Vector3> posicoesDisponiveis = new List<Vector3>();
                //calcular possiveis posições que um habitante pode spawnar
                for (int x = 0; x < MAP_SIZE; x++)
                {
                    for (int y = 0; y < MAP_SIZE; y++)
                    {
                        if (Objeto.MAPA_RUAS[x, y])
                        {
                            // A road cell is a spawn spot only when at least one of its four
                            // neighbours is also road; the bounds checks stop edge cells from
                            // reading outside the array.
                            bool franqueado = false;
                            if (x < (MAP_SIZE - 1) && Objeto.MAPA_RUAS[x + 1, y])
                                franqueado = true;
                            if (x > 0 && Objeto.MAPA_RUAS[x - 1, y])
                                franqueado = true;
                            if (y < (MAP_SIZE - 1) && Objeto.MAPA_RUAS[x, y + 1])
                                franqueado = true;
                            if (y > 0 && Objeto.MAPA_RUAS[x, y - 1])
                                franqueado = true;

                            // Stores grid coordinates in the vector's x and y, not world x and z,
                            // and they are passed straight to recriar as such.
                            if (franqueado == true)
                                posicoesDisponiveis.Add(new Vector3(x, y, 0f));
                        }

                    }
                }

                // Tops the count up to the limit in one tick. Several residents may pick the same
                // cell. If every road cell is isolated, there is no cell to pick and none spawns.
                for (int i = qtdHabit; i < qtdRua && posicoesDisponiveis.Count > 0; i++)
                {
                    int posicao = Random.Range(0, posicoesDisponiveis.Count);
                    // The returned index is valid in both Habitante_pool and HabitanteScript_pool.
                    int a = criarHabitante();
                    HabitanteScript_pool[a].recriar(posicoesDisponiveis[posicao].x, posicoesDisponiveis[posicao].y);
                }

            }
        }


        //MOEDA
        int a1;
        // Each frame every cell is asked whether a coin, energy, food or brick pickup is due; each
        // due one takes a pooled pickup placed at the cell and building height and valued by that
        // building type's calculation. encherEstoque then runs for every cell regardless.
        foreach (Objeto o in objetos)
        {
            if (o.contarMoneda())
            {
                a1 = criarMoneda();
                Moneda_pool[a1].GetComponent<MonedaScript>()
                .recriar(o._x, o._y, o.retornarAltura());
                Moneda_pool[a1].GetComponent<MonedaScript>()
                .valor = o.calcularValorCasa();
            }
            if (o.contarRaio())
            {
                a1 = criarRaio();
                Raio_pool[a1].GetComponent<MonedaScript>()
                .recriar(o._x, o._y, o.retornarAltura());
                Raio_pool[a1].GetComponent<MonedaScript>()
                .valor = o.calcularValorUsina();
            }
            if (o.contarComida())
            {
                a1 = criarComida();
                Comida_pool[a1].GetComponent<MonedaScript>()
                .recriar(o._x, o._y, o.retornarAltura());
                Comida_pool[a1].GetComponent<MonedaScript>()
                .valor = o.calcularValorFarm();
            }
            if (o.contarTijolo())
            {
                a1 = criarTijolo();
                Tijolo_pool[a1].GetComponent<MonedaScript>()
                .recriar(o._x, o._y, o.retornarAltura());
                Tijolo_pool[a1].GetComponent<MonedaScript>()
                .valor = o.calcularValorFabrica();
            }

            o.encherEstoque();
        }
    }

    /// <summary>
    /// Population adds 10, 35 or 100 per small, normal or large house. Happiness sums each house's
    /// happiness over 5 points per house and turns it into a percentage, rounded up and clamped to
    /// 0..100: two houses at 2 and 3 give 5 of 10, which is 0.5, so 50.
    /// </summary>
    public void atualizarFelicidadePop()
    {
        int max = 0;
        _felicidade = _populacao = 0;
        float parcial;
        foreach (Objeto o in objetos)
        {
            if (o.tipo == Objeto.TIPO_CASINHA)
                _populacao += 10;
            if (o.tipo == Objeto.TIPO_CASA)
                _populacao += 35;
            if (o.tipo == Objeto.TIPO_CASONA)
                _populacao += 100;
            if (o.tipo == Objeto.TIPO_CASINHA || o.tipo == Objeto.TIPO_CASA || o.tipo == Objeto.TIPO_CASONA)
            {
                _felicidade += o.retornarFelicidadeInt();
                max += 5;
            }
        }
        parcial = ((float)_felicidade / max);
        _felicidade = Mathf.CeilToInt(parcial * 100);
        _felicidade = (_felicidade > 100) ? 100 : (_felicidade < 0) ? 0 : _felicidade;
    }

    /// <summary>
    /// Returns the first inactive resident's index, or instantiates a new one and appends its
    /// HabitanteScript so both lists stay aligned. A reused entry stays free until it is active
    /// again, so two calls with no setup in between return the same index.
    /// </summary>
    private int criarHabitante()
    {
        for (int i = 0; i < Habitante_pool.Count; i++)
        {
            if (!Habitante_pool[i].gameObject.activeSelf)
                return i;
        }
        Habitante_pool.Add(Instantiate(Habitante_clone) as Transform);
        int n = Habitante_pool.Count - 1;
        HabitanteScript_pool.Add(Habitante_pool[n].GetComponent<HabitanteScript>());
        return n;
    }

    /// <summary>
    /// Same reuse rule for coins: the first inactive entry, or else a new instance appended at the
    /// end.
    /// </summary>
    private int criarMoneda()
    {
        for (int i = 0; i < Moneda_pool.Count; i++)
        {
            if (!Moneda_pool[i].gameObject.activeSelf)
                return i;
        }
        Moneda_pool.Add(Instantiate(Moneda_clone) as Transform);
        return Moneda_pool.Count - 1;
    }

    /// <summary>
    /// Same reuse rule as criarMoneda, for the energy pickup pool.
    /// </summary>
    private int criarRaio()
    {
        for (int i = 0; i < Raio_pool.Count; i++)
        {
            if (!Raio_pool[i].gameObject.activeSelf)
                return i;
        }
        Raio_pool.Add(Instantiate(Raio_clone) as Transform);
        return Raio_pool.Count - 1;
    }

    private int criarComida()
    {
        for (int i = 0; i < Comida_pool.Count; i++)
        {
            if (!Comida_pool[i].gameObject.activeSelf)
                return i;
        }
        Comida_pool.Add(Instantiate(Comida_clone) as Transform);
        return Comida_pool.Count - 1;
    }

    private int criarTijolo()
    {
        for (int i = 0; i < Tijolo_pool.Count; i++)
        {
            if (!Tijolo_pool[i].gameObject.activeSelf)
                return i;
        }
        Tijolo_pool.Add(Instantiate(Tijolo_clone) as Transform);
        return Tijolo_pool.Count - 1;
    }

    /** SAVE & LOAD GAME **/
    public void salvarGame()
    {
        // Clears earlier records so only the current grid is written.
        _data.resetarListas();
        for (int x = 0; x < MAP_SIZE; x++)
        {
            for (int y = 0; y < MAP_SIZE; y++)
            {
                // Empty cells are not stored; after a load they stay as the fresh Objeto built in
                // Start.
                if (objetos[x, y].tipo != Objeto.TIPO_NULL)
                {
                    // Each record has one int, one float and one bool slot, whose meaning depends
                    // on type. Houses store happiness, the coin flag and the coin counter; shops
                    // store food stock; public buildings store their stock; plant, factory and
                    // farm store their pickup flag and counter; all other types store zeros.
                    int estoque; bool acionado; float cont;

                    if ((objetos[x, y].tipo == Objeto.TIPO_CASINHA ||
                        objetos[x, y].tipo == Objeto.TIPO_CASA ||
                        objetos[x, y].tipo == Objeto.TIPO_CASONA))
                    {
                        estoque = objetos[x, y].retornarFelicidadeInt();
                        acionado = objetos[x, y].moedaAcionada;
                        cont = objetos[x, y].contMoneda;
                    }
                    else if (objetos[x, y].tipo == Objeto.TIPO_LOJA)
                    {
                        estoque = objetos[x, y].estoqueComida;
                        acionado = false;
                        cont = 0f;
                    }
                    else if (objetos[x, y].tipo == Objeto.TIPO_PUBLICO_PEQUENO ||
                        objetos[x, y].tipo == Objeto.TIPO_PUBLICO_GRANDE)
                    {
                        estoque = objetos[x, y].estoquePublic;
                        acionado = false;
                        cont = 0f;
                    }
                    else if (objetos[x, y].tipo == Objeto.TIPO_USINA)
                    {
                        estoque = 0;
                        acionado = objetos[x, y].raioAcionada;
                        cont = objetos[x, y].contRaio;
                    }
                    else if (objetos[x, y].tipo == Objeto.TIPO_FABRICA)
                    {
                        estoque = 0;
                        acionado = objetos[x, y].tijoloAcionada;
                        cont = objetos[x, y].contTijolo;
                    }
                    else if (objetos[x, y].tipo == Objeto.TIPO_FARM)
                    {
                        estoque = 0;
                        acionado = objetos[x, y].comidaAcionada;
                        cont = objetos[x, y].contComida;
                    }
                    else
                    {
                        estoque = 0; acionado = false; cont = 0f;
                    }

                    _data.salvarObjeto(objetos[x, y]._x, objetos[x, y]._y,
                        objetos[x, y].tipo, objetos[x, y].subTipo,
                        objetos[x, y].rotacao, objetos[x, y].cor,
                        estoque, cont, acionado);
                    
                }
            }
        }
        // Happiness and population are not written; atualizarFelicidadePop rebuilds them from the
        // houses at the next spawn check.
        _data._dinheiro = _dinheiro;
        _data._raio = _energia;
        _data._comida = _comida;
        _data._tijolo = _tijolos;
        _data.gravarDisco(_file.fileEscolhido);
        //necessário para saber quais files foram salvos
        _data.createFile(_file.fileEscolhido);
    }

    private void carregarGame()
    {
        // Mirrors salvarGame: each of the _data.max records restores type, subtype, colour and
        // rotation, then puts the type-specific slots back into the same fields they were read
        // from.
        _data.carregarDisco(_file.fileEscolhido);
        for (int a = 0; a < _data.max; a++)
        {
            int x = _data.pos_x[a];
            int y = _data.pos_y[a];
            objetos[x, y].tipo = _data.indexTipos[a];
            objetos[x, y].subTipo = _data.indexSubTipos[a];
            objetos[x, y].cor = _data.indexCor[a];
            objetos[x, y].rotacao = _data.indexRotacao[a];

            if (objetos[x, y].tipo == Objeto.TIPO_CASINHA || objetos[x, y].tipo == Objeto.TIPO_CASA
                || objetos[x, y].tipo == Objeto.TIPO_CASONA)
            {
                objetos[x, y].setFelicidade(_data.estoque[a]);
                objetos[x, y].moedaAcionada = _data.acionado[a];
                objetos[x, y].contMoneda = _data.cont[a];
            }

            else if (objetos[x, y].tipo == Objeto.TIPO_LOJA)
            {
                objetos[x, y].estoqueComida = _data.estoque[a];
            }

            else if (objetos[x, y].tipo == Objeto.TIPO_PUBLICO_PEQUENO || objetos[x, y].tipo == Objeto.TIPO_PUBLICO_GRANDE)
            {
                objetos[x, y].estoquePublic = _data.estoque[a];
            }

            else if (objetos[x, y].tipo == Objeto.TIPO_USINA)
            {
                objetos[x, y].raioAcionada = _data.acionado[a];
                objetos[x, y].contRaio = _data.cont[a];
            }

            else if (objetos[x, y].tipo == Objeto.TIPO_FABRICA)
            {
                objetos[x, y].tijoloAcionada = _data.acionado[a];
                objetos[x, y].contTijolo = _data.cont[a];
            }

            else if (objetos[x, y].tipo == Objeto.TIPO_FARM)
            {
                objetos[x, y].comidaAcionada = _data.acionado[a];
                objetos[x, y].contComida = _data.cont[a];
            }
            else if (objetos[x, y].tipo == Objeto.TIPO_RUA)
            {
                // Loaded roads go into the static road map that resident spawning in Update reads.
                Objeto.MAPA_RUAS[x,y] = true;
            }

            // The 3D model is built only after all fields are set, then turned to its rotation
            // without animation; only houses get their colour applied.
            objetos[x,y].instantiateObject3D();
            objetos[x, y].girarImediatamente();
            if (objetos[x, y].tipo == Objeto.TIPO_CASINHA || objetos[x, y].tipo == Objeto.TIPO_CASA
                || objetos[x, y].tipo == Objeto.TIPO_CASONA)
                objetos[x, y].aplicarCor();
        }
        int a1;
        foreach (Objeto o in objetos)
        {
            // Pickups that were pending when the game was saved are spawned again, so they are not
            // lost across a load.
            if (o.moedaAcionada)
            {
                a1 = criarMoneda();
                Moneda_pool[a1].GetComponent<MonedaScript>()
                .recriar(o._x, o._y, o.retornarAltura());
                Moneda_pool[a1].GetComponent<MonedaScript>()
                .valor = o.calcularValorCasa();
            }
            if (o.raioAcionada)
            {
                a1 = criarRaio();
                Raio_pool[a1].GetComponent<MonedaScript>()
                .recriar(o._x, o._y, o.retornarAltura());
                Raio_pool[a1].GetComponent<MonedaScript>()
                .valor = o.calcularValorUsina();
            }
            if (o.comidaAcionada)
            {
                a1 = criarComida();
                Comida_pool[a1].GetComponent<MonedaScript>()
                .recriar(o._x, o._y, o.retornarAltura());
                Comida_pool[a1].GetComponent<MonedaScript>()
                .valor = o.calcularValorFarm();
            }
            if (o.tijoloAcionada)
            {
                a1 = criarTijolo();
                Tijolo_pool[a1].GetComponent<MonedaScript>()
                .recriar(o._x, o._y, o.retornarAltura());
                Tijolo_pool[a1].GetComponent<MonedaScript>()
                .valor = o.calcularValorFabrica();
            }
        }
        //necessário para criar as ruas na primeira vez
        objetos[0, 0].indexarRuas();
        // Barn and silo totals are recounted from the loaded grid rather than read from the save.
        Objeto.qtd_barn = Objeto.qtd_silo = 0;
        foreach (Objeto o in objetos)
        {
            o.atualizar_ruas();
            //necessitam que todas as ruas sejam indexadas primeiro
            if (o.tipo == Objeto.TIPO_AMBIENTE)
            {
                // Each ambient cell adds 1 to every one of its eight surrounding tree-map cells
                // that lies inside the map, never to its own cell; one at (0, 0) raises only (1,
                // 0), (0, 1) and (1, 1).
                if ((o._x + 1) < (Objeto.MAPA_ARVORES.GetLength(0)))
                    Objeto.MAPA_ARVORES[(o._x + 1), o._y]++;
                if ((o._x - 1) > -1)
                    Objeto.MAPA_ARVORES[(o._x - 1), o._y]++;
                if ((o._y + 1) < (Objeto.MAPA_ARVORES.GetLength(1)))
                    Objeto.MAPA_ARVORES[(o._x), o._y + 1]++;
                if ((o._y - 1) > -1)
                    Objeto.MAPA_ARVORES[(o._x), o._y - 1]++;
                if (((o._x + 1) < (Objeto.MAPA_ARVORES.GetLength(0))) &&
                    ((o._y + 1) < (Objeto.MAPA_ARVORES.GetLength(1))))
                    Objeto.MAPA_ARVORES[(o._x + 1), o._y + 1]++;
                if (((o._x - 1) > -1) &&
                    ((o._y - 1) > -1))
                    Objeto.MAPA_ARVORES[(o._x - 1), o._y - 1]++;
                if (((o._x + 1) < (Objeto.MAPA_ARVORES.GetLength(0))) &&
                    ((o._y - 1) > -1))
                    Objeto.MAPA_ARVORES[(o._x + 1), o._y - 1]++;
                if (((o._y + 1) < (Objeto.MAPA_ARVORES.GetLength(1))) &&
                    ((o._x - 1) > -1))
                    Objeto.MAPA_ARVORES[(o._x - 1), o._y + 1]++;   
            }
            //conta barns e silos
            if (o.tipo == Objeto.TIPO_BARN)
            {
                Objeto.qtd_barn++;
            }
            if (o.tipo == Objeto.TIPO_SILO)
            {
                Objeto.qtd_silo++;
            }
        }
        // Resource totals are restored last, replacing the new-game defaults set in Start.
        _dinheiro = _data._dinheiro;
        _energia = _data._raio;
        _comida = _data._comida;
        _tijolos = _data._tijolo;
    }

    /// <summary>
    /// Copies the twelve Inspector materials into Objeto's static slots; Start runs this before any
    /// load applies house colours.
    /// </summary>
    private void carregarMateriais()
    {
        Objeto.MAT_CASA1 = casa1;
        Objeto.MAT_CASA2 = casa2;
        Objeto.MAT_CASA3 = casa3;
        Objeto.MAT_CASA4 = casa4;
        Objeto.MAT_CASA5 = casa5;
        Objeto.MAT_CASA6 = casa6;
        Objeto.MAT_CASA7 = casa7;
        Objeto.MAT_CASA8 = casa8;
        Objeto.MAT_CASA9 = casa9;
        Objeto.MAT_CASA10 = casa10;
        Objeto.MAT_CASA11 = casa11;
        Objeto.MAT_CASA12 = casa12;


    }

    /** OPÇÕES DO JOGO **/
    public void atualizarQualidade()
    {
        // Anti-aliasing is 4x multisampling when on and off otherwise; shadows are hard or none.
        // Changing sombras or antiSerra has no effect until this method runs again.
        if (antiSerra)
        {
            QualitySettings.antiAliasing = 4;
        }
        else
        {
            QualitySettings.antiAliasing = 0;
        }
        if (sombras)
        {
            _luz.shadows = LightShadows.Hard;
        }
        else
        {
            _luz.shadows = LightShadows.None;
        }
    }
    public void rotacionarLux(float eixoY)
    {
        // Keeps the light's current x and z angles and sets its yaw to eixoY plus 30 degrees, so
        // eixoY 90 gives a yaw of 120.
        Vector3 pos = _luz.transform.eulerAngles;
        pos.y = eixoY + 30f;
        _luz.transform.rotation = Quaternion.Euler(pos); // angulo que aproxima luz ortogonal
    }
}
