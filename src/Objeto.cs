/*
 * Models one cell of a square city-building grid: what stands on it, its 3D model, and the timers
 * and stocks that drive its income. mudarTipo places a road or building, checks that it touches a
 * road, picks a facing and a prefab, and then relabels every road network through indexarRuas;
 * demolir undoes the same steps. Static maps (MAPA_RUAS, MAPA_ARVORES), the barn and silo counters
 * and _game.objetos are shared by all cells, so criarMapaRuas, carregarItens and the _game
 * assignment must happen before any placement. The counting methods (contarMoneda, contarRaio,
 * contarComida, contarTijolo) run a 10-second cycle, raise a flag, and wait for the matching
 * reset, while encherEstoque refills stocks on its own timer. The calcularValor methods turn
 * neighbourhood state into a reward.
 */
using UnityEngine;

using System;

using System.Collections.Generic;



/// <summary>
/// Each instance stands for the cell at (_x, _y); indexarRuas treats _game.objetos as a grid
/// holding one Objeto per cell, indexed [x, y], with the same size as MAPA_RUAS.
/// </summary>
public class Objeto

{

    // Subtipos

    private const int SUB_null = 0;

    private const int SUB_ruaDefault = 1;

    private const int SUB_ruaX = 2;

    private const int SUB_ruaI = 3;

    private const int SUB_ruaL = 4;

    private const int SUB_ruaT = 5;

    private const int SUB_ruaU = 6;

    /// <summary>
    /// House looks shared by TIPO_CASA, TIPO_CASINHA and TIPO_CASONA; mudarTipo picks one of these
    /// five at random, and the same subTipo selects a different prefab for each house size.
    /// </summary>
    private const int SUB_casa1 = 7;

    private const int SUB_casa2 = 8;

    private const int SUB_casa3 = 9;

    private const int SUB_casa4 = 10;

    private const int SUB_casa5 = 11;

    /// <summary>
    /// Size tiers used by shops, factories and power plants; they pick the prefab, the outputs in
    /// calcularValorUsina and calcularValorFabrica, and the shop capacities in encherEstoque.
    /// </summary>
    private const int SUB_pequeno = 12;

    private const int SUB_normal = 13;

    private const int SUB_grande = 14;

    /// <summary>
    /// Environment looks for TIPO_AMBIENTE; each of them raises MAPA_ARVORES around its cell in the
    /// same way, whatever the look.
    /// </summary>
    private const int SUB_arvore = 15;

    private const int SUB_lago = 16;

    private const int SUB_fonte = 17;

    private const int SUB_pedra = 18;

    /// <summary>
    /// Public-building kinds; whether the small or the large variant is used comes from tipo, not
    /// from these values.
    /// </summary>
    private const int SUB_escola = 19;

    private const int SUB_hospital = 20;

    private const int SUB_policia = 21;

    private const int SUB_fazenda = 22;



    // Cor

    private const int TOTAL_COR = 11;

    /// <summary>
    /// Colour indices run from 0 to 11 and select MAT_CASA1 to MAT_CASA12 in aplicarCor; TOTAL_COR
    /// (11) is therefore the highest index rather than a count, which is what the wrap in mudarCor
    /// and the range in mudarTipo rely on.
    /// </summary>
    private const int COR_1 = 0;

    private const int COR_2 = 1;

    private const int COR_3 = 2;

    private const int COR_4 = 3;

    private const int COR_5 = 4;

    private const int COR_6 = 5;

    private const int COR_7 = 6;

    private const int COR_8 = 7;

    private const int COR_9 = 8;

    private const int COR_10 = 9;

    private const int COR_11 = 10;

    private const int COR_12 = 11;



    // Recursos

    private static GameObject OBJ_RUA1;

    /// <summary>
    /// Prefabs filled by carregarItens from Resources; every Instantiate call below uses them, so
    /// carregarItens has to run before the first placement.
    /// </summary>
    private static GameObject OBJ_RUAX;

    private static GameObject OBJ_RUARETA;

    private static GameObject OBJ_RUAT;

    private static GameObject OBJ_RUAL;

    private static GameObject OBJ_RUAU;

    private static GameObject OBJ_CASA1;

    private static GameObject OBJ_CASA2;

    private static GameObject OBJ_CASA3;

    private static GameObject OBJ_CASA4;

    private static GameObject OBJ_CASA5;

    private static GameObject OBJ_CASINHA1;

    private static GameObject OBJ_CASINHA2;

    private static GameObject OBJ_CASINHA3;

    private static GameObject OBJ_CASINHA4;

    private static GameObject OBJ_CASINHA5;

    private static GameObject OBJ_CASONA1;

    private static GameObject OBJ_CASONA2;

    private static GameObject OBJ_CASONA3;

    private static GameObject OBJ_CASONA4;

    private static GameObject OBJ_CASONA5;

    private static GameObject OBJ_FABRICA_PEQUENA;

    private static GameObject OBJ_FABRICA_MEDIA;

    private static GameObject OBJ_FABRICA_GRANDE;

    private static GameObject OBJ_USINA_PEQUENA;

    private static GameObject OBJ_USINA_MEDIA;

    private static GameObject OBJ_USINA_GRANDE;

    private static GameObject OBJ_LOJA_PEQUENA;

    private static GameObject OBJ_LOJA_MEDIA;

    private static GameObject OBJ_LOJA_GRANDE;

    private static GameObject OBJ_ESCOLA_PEQUENA;

    private static GameObject OBJ_ESCOLA_GRANDE;

    private static GameObject OBJ_HOSPITAL_PEQUENA;

    private static GameObject OBJ_HOSPITAL_GRANDE;

    private static GameObject OBJ_POLICIA_PEQUENA;

    private static GameObject OBJ_POLICIA_GRANDE;

    private static GameObject OBJ_ARVORES;

    private static GameObject OBJ_LAGO;

    private static GameObject OBJ_PEDRA;

    private static GameObject OBJ_FONTE;

    private static GameObject OBJ_FARM;

    private static GameObject OBJ_SILO;

    private static GameObject OBJ_BARN;

    /// <summary>
    /// The colour materials are public and are not set by carregarItens; they have to be assigned
    /// before aplicarCor runs.
    /// </summary>
    public static Material MAT_CASA1;

    public static Material MAT_CASA2;

    public static Material MAT_CASA3;

    public static Material MAT_CASA4;

    public static Material MAT_CASA5;

    public static Material MAT_CASA6;

    public static Material MAT_CASA7;

    public static Material MAT_CASA8;

    public static Material MAT_CASA9;

    public static Material MAT_CASA10;

    public static Material MAT_CASA11;

    public static Material MAT_CASA12;

    /// <summary>
    /// The scene instance for this cell; it is replaced by mudarTipo, atualizar_ruas and
    /// instantiateObject3D, and destroyed by demolir.
    /// </summary>
    private GameObject objeto3D;



    // Mapa Geral

    public static bool[,] MAPA_RUAS;

    /// <summary>
    /// MAPA_RUAS is true on road cells. MAPA_ARVORES counts, for each cell, the environment objects
    /// in its eight surrounding cells (not the cell itself); calcularValorCasa reads any count
    /// above zero as having trees nearby.
    /// </summary>
    public static int[,] MAPA_ARVORES;



    // Fazenda

    public static int qtd_barn = 0;

    /// <summary>
    /// Global barn and silo counts shared by all farms; mudarTipo raises them, demolir lowers them,
    /// and calcularValorFarm reads them.
    /// </summary>
    public static int qtd_silo = 0;



    // Index de Ruas

    public List<int> indiceRua = new List<int>();



    // Geral

    public static mainGame _game;



    // Controle de rotacao

    public static int ROT_0 = 0;

    /// <summary>
    /// Quarter turns that map to 0, 90, 180 and 270 degrees about the Y axis; mudarRotacao wraps
    /// from ROT_270 back to ROT_0.
    /// </summary>
    public static int ROT_90 = 1;

    public static int ROT_180 = 2;

    public static int ROT_270 = 3;



    // Tipos de objetos

    public static int TIPO_NULL = 0;

    /// <summary>
    /// Building categories stored in tipo; TIPO_NULL marks an empty cell, and most methods return
    /// early on it.
    /// </summary>
    public static int TIPO_RUA = 1;

    public static int TIPO_CASA = 2;

    public static int TIPO_CASINHA = 3;

    public static int TIPO_CASONA = 4;

    public static int TIPO_LOJA = 5;

    public static int TIPO_FABRICA = 6;

    public static int TIPO_USINA = 7;

    public static int TIPO_AMBIENTE = 8;

    public static int TIPO_PUBLICO_GRANDE = 9;

    public static int TIPO_PUBLICO_PEQUENO = 10;

    public static int TIPO_FARM = 11;

    public static int TIPO_BARN = 12;

    public static int TIPO_SILO = 13;



    // Especificidades de cada tipo

    // RUAS - moeda

    // CASAS - valor da casa

    // Fabricas - tijolo

    // Usinas - raio

    // Farm - Comida

    // Barn - Aumenta comida por segundo

    // Silo - Aumenta o estoque de comida



    // Proximas verificacoes de lojas e servicos publicos

    private float nextLojaCheck = 0;

    /// <summary>
    /// Values of contMoneda at which a house next looks for a shop with food or a public building
    /// with capacity; resetarMoneda sets both to 1.5, so the first look happens 1.5 seconds into
    /// each cycle.
    /// </summary>
    private float nextPublicCheck = 0;



    // Moedas - Todos os tipos

    public float contMoneda = 0f;

    /// <summary>
    /// Each resource uses the same trio of fields: a seconds counter, the reward computed for the
    /// last cycle, and a flag that stops the counting once the cycle completes, until the matching
    /// reset clears it.
    /// </summary>
    public int valorMoneda = 0;

    public bool moedaAcionada = false;



    // Raio - Usinas

    public float contRaio = 0f;

    public int valorRaio = 0;

    public bool raioAcionada = false;



    // Comida - Fazendas

    public float contComida = 0f;

    public int valorComida = 0;

    public bool comidaAcionada = false;



    // Tijolo - Fabricas

    public float contTijolo = 0f;

    public int valorTijolo = 0;

    public bool tijoloAcionada = false;



    // Estoque Comida - Lojas 

    private bool barrigaCheia = false;

    /// <summary>
    /// Per-cycle satisfaction flags of a house: fed from a shop, served by a public building,
    /// powered from the global energy pool. resetarMoneda clears all three, so each 10-second cycle
    /// has to earn them again.
    /// </summary>
    private bool servicoCheia = false;

    private bool energiaCheia = false;

    /// <summary>
    /// estoqueComida is a shop's food stock, drawn down by houses and refilled from _game._comida
    /// in encherEstoque; estoquePublic is a public building's capacity, drawn down by houses and
    /// restored to full every 10 seconds.
    /// </summary>
    public int estoqueComida = 0;

    public int estoquePublic = 0;



    // Estoque Alimento Publico - Lojas 

    public float contPublic = 0f;



    // Controle de felicidade - Só para CASAS

    public bool happy1 = false;

    /// <summary>
    /// The five happiness points of a house, in order: fed, powered, served, next to a road, near
    /// trees. calcularValorCasa sets them, and retornarFelicidadeInt counts them.
    /// </summary>
    public bool happy2 = false;

    public bool happy3 = false;

    public bool happy4 = false;

    public bool happy5 = false;



    // Constantes

    private const float CONT_MAX = 10f;



    // Objeto controlador

    public int _x, _y, rotacao, tipo, subTipo, cor;



    /// <summary>
    /// A new cell starts empty; resetarTudo also sets the first shop and service check times to 1.5
    /// seconds, which replaces the 0 given in the field initialisers.
    /// </summary>
    public Objeto(int _x, int _y)

    {

        this._x = _x;

        this._y = _y;

        rotacao = ROT_0;

        tipo = TIPO_NULL;

        subTipo = SUB_null;

        cor = COR_1;

        indiceRua = new List<int>();

        estoqueComida = estoquePublic = 0;

        resetarTudo();

    }



    /// <summary>

    /// Cria o item em _x e _y, descobre que tipo de elemento eh necessario, ja coloca os valores definidos de tipo e subtipo

    /// e verifica as redondezas para colocar nas ruas disponiveis

    /// </summary>

    public bool mudarTipo(int novoTipo, int novoSubTipo)

    {

        // preenche o subTipo SO se o item atual nao for ocupado

        if (tipo != TIPO_NULL)

        {

            // An occupied cell refuses the new type, so the caller has to demolir it first.
            return false;

        }



        // tipo is set before the road check so that, if the building touches no road, demolir sees
        // a non-empty cell and fully resets it instead of returning early.
        tipo = novoTipo;



        // Verifica o tipo do objeto

        if (tipo == TIPO_RUA)

        {

            subTipo = SUB_ruaDefault;

            rotacao = ROT_0;

            // Roads always start as the plain default piece with no rotation, because
            // atualizar_ruas chooses the real shape. Marking MAPA_RUAS here lets neighbouring
            // buildings and indexarRuas see the new road.
            objeto3D = (GameObject)GameObject.Instantiate(OBJ_RUA1, new Vector3(_x, 0, _y), Quaternion.identity);

            MAPA_RUAS[_x, _y] = true;

        }



        // Every placeable non-road type goes through one path: reset the timers, set the starting
        // stock and counters, update the tree map, require a road for most types, then pick and
        // spawn the prefab.
        if (tipo == TIPO_CASA || tipo == TIPO_CASINHA || tipo == TIPO_CASONA || tipo == TIPO_LOJA || tipo == TIPO_FABRICA || tipo == TIPO_USINA || tipo == TIPO_AMBIENTE || tipo == TIPO_PUBLICO_GRANDE || tipo == TIPO_PUBLICO_PEQUENO || tipo == TIPO_FARM || tipo == TIPO_SILO || tipo == TIPO_BARN)

        {

            // reseta os valores antes de colocar um item no mapa

            resetarTudo();

            // The stocks are zeroed here because resetarTudo leaves them alone.
            estoqueComida = estoquePublic = 0;



            // seta os valores de estoque padrao possiveis

            if (tipo == TIPO_PUBLICO_GRANDE)

            {

                // Public buildings start full, at the same 1500 or 150 that encherEstoque restores
                // every 10 seconds.
                estoquePublic = 1500;

            }



            // seta os valores de estoque padrao possiveis

            if (tipo == TIPO_PUBLICO_PEQUENO)

            {

                estoquePublic = 150;

            }



            if (tipo == TIPO_BARN)

            {

                // Each barn adds 300 and each silo adds 200 to every farm's output in
                // calcularValorFarm.
                qtd_barn++;

            }



            if (tipo == TIPO_SILO)

            {

                qtd_silo++;

            }



            // Se o objeto de ambiental foi colocado, troca as proximidades

            if (tipo == TIPO_AMBIENTE)

            {

                // primeira direita - ate a nona

                if (_x < MAPA_ARVORES.GetLength(0) - 1)

                {

                    // Adds one to each of the eight surrounding cells that lies inside the grid
                    // and leaves the object's own cell alone. Example: a tree at (0, 3) on a 10 by
                    // 10 map touches only the five cells with x of 0 or 1 and y from 2 to 4, other
                    // than (0, 3) itself. demolir subtracts from the same cells.
                    MAPA_ARVORES[_x + 1, _y]++;

                }

                // primeira esquerda - ate a nona

                if (_x > 0)

                {

                    MAPA_ARVORES[_x - 1, _y]++;

                }

                // primeira cima - ate a nona

                if (_y < MAPA_ARVORES.GetLength(1) - 1)

                {

                    MAPA_ARVORES[_x, _y + 1]++;

                }

                // primeira baixo - ate a nona

                if (_y > 0)

                {

                    MAPA_ARVORES[_x, _y - 1]++;

                }



                // diagonais

                if (_x < MAPA_ARVORES.GetLength(0) - 1 && _y < MAPA_ARVORES.GetLength(1) - 1)

                {

                    MAPA_ARVORES[_x + 1, _y + 1]++;

                }

                if (_x > 0 && _y > 0)

                {

                    MAPA_ARVORES[_x - 1, _y - 1]++;

                }

                if (_x < MAPA_ARVORES.GetLength(0) - 1 && _y > 0)

                {

                    MAPA_ARVORES[_x + 1, _y - 1]++;

                }

                if (_x > 0 && _y < MAPA_ARVORES.GetLength(1) - 1)

                {

                    MAPA_ARVORES[_x - 1, _y + 1]++;

                }

            }



            // Environment pieces, farms, barns and silos may stand anywhere; every other building
            // must touch a road on one of its four sides.
            if (tipo != TIPO_AMBIENTE && tipo != TIPO_FARM && tipo != TIPO_BARN && tipo != TIPO_SILO)

            {

                bool encostouNaRua = false;



                // Each matching side overrides the one before, so the priority is -y, then +y,
                // then -x, then +x. Example: roads at both +x and -y give ROT_270. The chosen
                // angle turns the model toward that road.
                rotacao = ROT_0;

                if (_x < MAPA_RUAS.GetLength(0) - 1 && MAPA_RUAS[_x + 1, _y])

                {

                    rotacao = ROT_180;

                    encostouNaRua = true;

                }

                if (_x > 0 && MAPA_RUAS[_x - 1, _y])

                {

                    rotacao = ROT_0;

                    encostouNaRua = true;

                }

                if (_y < MAPA_RUAS.GetLength(1) - 1 && MAPA_RUAS[_x, _y + 1])

                {

                    rotacao = ROT_90;

                    encostouNaRua = true;

                }

                if (_y > 0 && MAPA_RUAS[_x, _y - 1])

                {

                    rotacao = ROT_270;

                    encostouNaRua = true;

                }



                // se nao estiver perto da rua nao cria o item

                if (!encostouNaRua)

                {

                    // demolir resets the cell to empty and relabels the roads before the failure
                    // is reported.
                    demolir();

                    return false;

                }

            }



            // insere os valores especificos de cada possibilidade

            if (tipo == TIPO_CASA || tipo == TIPO_CASINHA || tipo == TIPO_CASONA)

            {

                // Houses ignore novoSubTipo. The integer Random.Range excludes 5, so the values 0
                // to 4 map to SUB_casa1 through SUB_casa5 with equal chance.
                subTipo = UnityEngine.Random.Range(0, 5);



                // Descobre o subTipo a partir do valor aleatorio gerado

                if (subTipo == 0) { subTipo = SUB_casa1; }

                else if (subTipo == 1) { subTipo = SUB_casa2; }

                else if (subTipo == 2) { subTipo = SUB_casa3; }

                else if (subTipo == 3) { subTipo = SUB_casa4; }

                else { subTipo = SUB_casa5; }

            }

            else

            {

                // Nos dois casos abaixo, o proprio parametro da funcao desse objeto eh o subTipo

                subTipo = novoSubTipo;

            }



            // Instancia o novo objeto de CASA

            if (tipo == TIPO_CASA)

            {

                if (subTipo == SUB_casa1)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASA1, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_casa2)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASA2, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_casa3)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASA3, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_casa4)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASA4, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_casa5)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASA5, new Vector3(_x, 0, _y), Quaternion.identity);

            }



            // Instancia o novo objeto de CASINHA

            if (tipo == TIPO_CASINHA)

            {

                if (subTipo == SUB_casa1)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASINHA1, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_casa2)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASINHA2, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_casa3)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASINHA3, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_casa4)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASINHA4, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_casa5)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASINHA5, new Vector3(_x, 0, _y), Quaternion.identity);

            }



            // Instancia o novo objeto de CASONA

            if (tipo == TIPO_CASONA)

            {

                if (subTipo == SUB_casa1)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASONA1, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_casa2)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASONA2, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_casa3)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASONA3, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_casa4)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASONA4, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_casa5)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASONA5, new Vector3(_x, 0, _y), Quaternion.identity);

            }



            // Instancia o novo objeto de LOJA

            if (tipo == TIPO_LOJA)

            {

                if (subTipo == SUB_pequeno)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_LOJA_PEQUENA, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_normal)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_LOJA_MEDIA, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_grande)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_LOJA_GRANDE, new Vector3(_x, 0, _y), Quaternion.identity);

            }



            // Instancia o novo objeto de FABRICA

            if (tipo == TIPO_FABRICA)

            {

                if (subTipo == SUB_pequeno)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_FABRICA_PEQUENA, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_normal)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_FABRICA_MEDIA, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_grande)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_FABRICA_GRANDE, new Vector3(_x, 0, _y), Quaternion.identity);

            }



            // Instancia o novo objeto de USINA

            if (tipo == TIPO_USINA)

            {

                if (subTipo == SUB_pequeno)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_USINA_PEQUENA, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_normal)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_USINA_MEDIA, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_grande)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_USINA_GRANDE, new Vector3(_x, 0, _y), Quaternion.identity);

            }



            // Instancia o novo objeto de AMBIENTE

            if (tipo == TIPO_AMBIENTE)

            {

                if (subTipo == SUB_arvore)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_ARVORES, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_fonte)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_FONTE, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_pedra)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_PEDRA, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_lago)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_LAGO, new Vector3(_x, 0, _y), Quaternion.identity);

            }



            // Instancia o novo objeto de PUBLICO PEQUENO

            if (tipo == TIPO_PUBLICO_PEQUENO)

            {

                if (subTipo == SUB_escola)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_ESCOLA_PEQUENA, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_hospital)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_HOSPITAL_PEQUENA, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_policia)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_POLICIA_PEQUENA, new Vector3(_x, 0, _y), Quaternion.identity);

            }



            // Instancia o novo objeto de PUBLICO GRANDE

            if (tipo == TIPO_PUBLICO_GRANDE)

            {

                if (subTipo == SUB_escola)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_ESCOLA_GRANDE, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_hospital)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_HOSPITAL_GRANDE, new Vector3(_x, 0, _y), Quaternion.identity);

                if (subTipo == SUB_policia)

                    objeto3D = (GameObject)GameObject.Instantiate(OBJ_POLICIA_GRANDE, new Vector3(_x, 0, _y), Quaternion.identity);

            }



            // Instancia o novo objeto de FAZENDA

            if (tipo == TIPO_FARM)

            {

                // Farms, silos and barns each have a single prefab, so subTipo plays no part in
                // choosing it.
                objeto3D = (GameObject)GameObject.Instantiate(OBJ_FARM, new Vector3(_x, 0, _y), Quaternion.identity);

            }



            if (tipo == TIPO_SILO)

            {

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_SILO, new Vector3(_x, 0, _y), Quaternion.identity);

            }



            if (tipo == TIPO_BARN)

            {

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_BARN, new Vector3(_x, 0, _y), Quaternion.identity);

            }



            if (tipo == TIPO_CASA || tipo == TIPO_CASINHA || tipo == TIPO_CASONA)

            {

                // Random.Range's exclusive upper bound gives a colour from 0 to TOTAL_COR (11),
                // matching COR_1 to COR_12.
                cor = UnityEngine.Random.Range(0, TOTAL_COR + 1);

                // Houses are the only placed type that gets a colour here; other types keep COR_1
                // and their prefab's own material until mudarCor is used.
                aplicarCor();

            }



            // Applies the road-facing angle at once, so a new building does not visibly turn into
            // place.
            girarImediatamente();

        }



        // Runs for roads and buildings alike: a new road can join two networks, and a new building
        // needs its own labels, so the whole grid is relabelled.
        indexarRuas();

        return true;

    }



    /// <summary>

    /// Muda o valor da rotacao, mas nao anima o giro ate a rotacao. O giro so eh executado em animarGiro
    /// </summary>

    public void mudarRotacao()

    {

        // Verifica se o item precisa de rotacao

        if (tipo == TIPO_RUA || tipo == TIPO_NULL)

        {

            // Roads take their rotation only from atualizar_ruas, so the manual turn skips them.
            return;

        }



        // Steps one quarter turn: 0, 1, 2, 3, then back to 0. Only the stored value changes;
        // animarGiro or girarImediatamente moves the model.
        rotacao = rotacao + 1 > ROT_270 ? ROT_0 : rotacao + 1;

    }



    /// <summary>

    /// Rotaciona o objeto imediatamente, sem animacao

    /// </summary>

    public void girarImediatamente()

    {

        // Verifica se o item precisa de rotacao

        if (tipo == TIPO_NULL)

        {

            // Unlike mudarRotacao and animarGiro, this does not exclude roads, so a road's model
            // is also snapped to its stored rotacao.
            return;

        }



        // The X and Z angles of the model are kept and only the Y angle is replaced.
        Vector3 atualRotacao = objeto3D.transform.eulerAngles;



        if (rotacao == ROT_0) { atualRotacao.y = 0f; }

        if (rotacao == ROT_90) { atualRotacao.y = 90f; }

        if (rotacao == ROT_180) { atualRotacao.y = 180f; }

        if (rotacao == ROT_270) { atualRotacao.y = 270f; }



        objeto3D.transform.rotation = Quaternion.Euler(atualRotacao);

    }



    /// <summary>

    /// Chamado de update, para que a cada frame o item daira girando em direcao ao angulo desejado, aumentando a interpolacao do objeto

    /// </summary>

    public void animarGiro()

    {

        // Verifica se o item precisa de rotacao

        if (tipo == TIPO_RUA || tipo == TIPO_NULL)

        {

            return;

        }



        // Both vectors start from the current angles and only the target's Y is replaced, so X and
        // Z never drift.
        Vector3 atualRotacao = objeto3D.transform.eulerAngles;

        Vector3 desejadoRotacao = objeto3D.transform.eulerAngles;



        if (rotacao == ROT_0) { desejadoRotacao.y = 0f; }

        if (rotacao == ROT_90) { desejadoRotacao.y = 90f; }

        if (rotacao == ROT_180) { desejadoRotacao.y = 180f; }

        if (rotacao == ROT_270) { desejadoRotacao.y = 270f; }



        // The exact comparison stops the work once the model has reached the target angle.
        if (atualRotacao == desejadoRotacao)

        {

            return;

        }



        // Each call covers roughly a fifth of the remaining angle, so the turn eases out over
        // several frames. Example: turning from 0 to 90 degrees, the first call lands near 18
        // degrees and the second near 32.
        objeto3D.transform.rotation = Quaternion.Lerp(Quaternion.Euler(atualRotacao),

                                                      Quaternion.Euler(desejadoRotacao), 0.2f);

    }



    /// <summary>

    /// Chamado quando o botao de demolir eh acionado. O objeto eh destruido e outros adjacentes sao avisados

    /// </summary>

    public bool demolir()

    {

        // Verifica se existe algum item

        if (tipo == TIPO_NULL)

        {

            // An empty cell has nothing to remove, and no shared map changes.
            return false;

        }



        // Destroi o obejto na cena 3D

        if (objeto3D != null)

            GameObject.Destroy(objeto3D);



        // Controle do silo e barn

        if (tipo == TIPO_BARN)

        {

            // Keeps the global barn and silo counts in step with the buildings on the map.
            qtd_barn--;

        }



        if (tipo == TIPO_SILO)

        {

            qtd_silo--;

        }



        // Verifica se afeta em algo os vizinhos

        MAPA_RUAS[_x, _y] = false;



        // Se o objeto de ambiental foi colocado, troca as proximidades

        if (tipo == TIPO_AMBIENTE)

        {

            // primeira direita - ate a nona

            if (_x < MAPA_ARVORES.GetLength(0) - 1)

            {

                // Mirrors the eight-cell increment in mudarTipo, so a count in MAPA_ARVORES
                // returns to zero once every nearby environment object is gone.
                MAPA_ARVORES[_x + 1, _y]--;

            }

            // primeira esquerda - ate a nona

            if (_x > 0)

            {

                MAPA_ARVORES[_x - 1, _y]--;

            }

            // primeira cima - ate a nona

            if (_y < MAPA_ARVORES.GetLength(1) - 1)

            {

                MAPA_ARVORES[_x, _y + 1]--;

            }

            // primeira baixo - ate a nona

            if (_y > 0)

            {

                MAPA_ARVORES[_x, _y - 1]--;

            }



            // diagonais

            if (_x < MAPA_ARVORES.GetLength(0) - 1 && _y < MAPA_ARVORES.GetLength(1) - 1)

            {

                MAPA_ARVORES[_x + 1, _y + 1]--;

            }

            if (_x > 0 && _y > 0)

            {

                MAPA_ARVORES[_x - 1, _y - 1]--;

            }

            if (_x < MAPA_ARVORES.GetLength(0) - 1 && _y > 0)

            {

                MAPA_ARVORES[_x + 1, _y - 1]--;

            }

            if (_x > 0 && _y < MAPA_ARVORES.GetLength(1) - 1)

            {

                MAPA_ARVORES[_x - 1, _y + 1]--;

            }

        }



        // Returns the cell to the constructor's empty state, with fresh timers and an empty label
        // list.
        rotacao = ROT_0;

        tipo = TIPO_NULL;

        subTipo = SUB_null;

        cor = COR_1;

        indiceRua = new List<int>();

        estoqueComida = estoquePublic = 0;

        resetarTudo();



        // Removing a road can split one network into two, so the labels are rebuilt; tipo is
        // already TIPO_NULL at this point, so this cell gets no labels.
        indexarRuas();

        return true;

    }



    /// <summary>

    /// Somente eh chamado quando clicado no item.

    /// </summary>

    public bool mudarCor()

    {

        // Roads and empty cells have no colour.
        if (tipo == TIPO_NULL || tipo == TIPO_RUA)

        {

            return false;

        }



        // Cycles through the twelve colours. Example: cor 11 gives 12, which is above TOTAL_COR,
        // so it wraps to COR_1 (0).
        cor = cor + 1 > TOTAL_COR ? COR_1 : cor + 1;



        aplicarCor();

        return true;

    }



    /// <summary>

    /// Muda o material dentro do 3D referente a cor do mesmo. Nos casos abaixo temos os materiais de 1 a 12

    /// </summary>

    public void aplicarCor()

    {

        // Sets the material on the root object's renderer only; any child renderers keep their
        // own. A cor outside 0 to 11 matches no case and leaves the material unchanged.
        if (cor == COR_1)

        {

            objeto3D.renderer.material = MAT_CASA1;

        }



        if (cor == COR_2)

        {

            objeto3D.renderer.material = MAT_CASA2;

        }



        if (cor == COR_3)

        {

            objeto3D.renderer.material = MAT_CASA3;

        }



        if (cor == COR_4)

        {

            objeto3D.renderer.material = MAT_CASA4;

        }



        if (cor == COR_5)

        {

            objeto3D.renderer.material = MAT_CASA5;

        }



        if (cor == COR_6)

        {

            objeto3D.renderer.material = MAT_CASA6;

        }



        if (cor == COR_7)

        {

            objeto3D.renderer.material = MAT_CASA7;

        }



        if (cor == COR_8)

        {

            objeto3D.renderer.material = MAT_CASA8;

        }



        if (cor == COR_9)

        {

            objeto3D.renderer.material = MAT_CASA9;

        }



        if (cor == COR_10)

        {

            objeto3D.renderer.material = MAT_CASA10;

        }



        if (cor == COR_11)

        {

            objeto3D.renderer.material = MAT_CASA11;

        }



        if (cor == COR_12)

        {

            objeto3D.renderer.material = MAT_CASA12;

        }

    }



    /// <summary>

    /// Indexa todos os objetos via uma logica de ponteiros, todos apontando pra mesma memoria

    /// </summary>

    public void indexarRuas()

    {

        // Labels the connected road networks 1, 2, 3 and so on, then writes into each non-road,
        // non-empty object the labels of every network it touches on one of its four sides. In
        // contarMoneda, a house and a shop or public building count as connected when they share a
        // label.
        int indice = 1;

        // Works on _game.objetos and MAPA_RUAS, so it relabels the whole grid whichever cell calls
        // it.
        Objeto[,] objects = _game.objetos;



        // Reseta os indexadores de rua

        foreach (Objeto item in objects)

        {

            // Every list is replaced first, so labels from an earlier layout never survive.
            item.indiceRua = new List<int>();

        }



        bool achou, existe, jaExiste;

        // The grid is taken as square: the size of the first dimension bounds both x and y, for
        // MAPA_RUAS and _game.objetos alike.
        int ruaTamanho = MAPA_RUAS.GetLength(0);

        // These local lists hold the current search frontier and, inside this method, hide the
        // cell's own _x and _y fields.
        List<int> _x = new List<int>();

        List<int> _y = new List<int>();

        List<int> _x2;

        List<int> _y2;



        // Marks the road cells that already have a label, so each road cell joins exactly one
        // network.
        bool[,] ruaEncontrada = new bool[ruaTamanho, ruaTamanho];



        // Reseta os valores para cada busca

        for (int i = 0; i < ruaTamanho; ++i)

        {

            for (int j = 0; j < ruaTamanho; ++j)

            {

                ruaEncontrada[i, j] = false;

            }

        }



        // Each pass finds one unvisited road cell, floods its whole network with the current
        // label, then moves on to the next label; the loop ends when the scan finds no unvisited
        // road. Example: with roads at (0,0), (1,0) and (5,5), a house at (0,1) and a shop at
        // (2,0) both get [1], a building at (5,6) gets [2], and a building touching both networks
        // would get [1, 2].
        do

        {

            achou = false;



            // Each pass scans from (0, 0) in x-major order and stops at the first road cell not
            // yet visited.
            for (int i = 0; i < ruaTamanho; ++i)

            {

                for (int j = 0; j < ruaTamanho; ++j)

                {

                    // Se existe rua e ja nao foi verificada ainda, entao adiciona na fila e sai do laco

                    if (MAPA_RUAS[i, j] && !ruaEncontrada[i, j])

                    {

                        // The frontier restarts with this one seed cell.
                        _x = new List<int>();

                        _y = new List<int>();

                        _x.Add(i);

                        _y.Add(j);

                        ruaEncontrada[i, j] = true;



                        // The seed's own neighbours are tagged here because the flood below only
                        // tags around the cells it adds after the seed. The inner loop skips a
                        // label the object already holds, so a building touching the same network
                        // on two sides keeps one copy.
                        if (i < ruaTamanho - 1 && _game.objetos[i + 1, j].tipo != TIPO_NULL && _game.objetos[i + 1, j].tipo != TIPO_RUA)

                        {

                            jaExiste = false;

                            foreach (int _i in _game.objetos[i + 1, j].indiceRua)

                            {

                                if (_i == indice)

                                {

                                    jaExiste = true;

                                }

                            }

                            if (!jaExiste)

                            {

                                _game.objetos[i + 1, j].indiceRua.Add(indice);

                            }

                        }

                        if (i > 0 && _game.objetos[i - 1, j].tipo != TIPO_NULL && _game.objetos[i - 1, j].tipo != TIPO_RUA)

                        {

                            jaExiste = false;

                            foreach (int _i in _game.objetos[i - 1, j].indiceRua)

                            {

                                if (_i == indice)

                                {

                                    jaExiste = true;

                                }

                            }

                            if (!jaExiste)

                            {

                                _game.objetos[i - 1, j].indiceRua.Add(indice);

                            }

                        }

                        if (j < ruaTamanho - 1 && _game.objetos[i, j + 1].tipo != TIPO_NULL && _game.objetos[i, j + 1].tipo != TIPO_RUA)

                        {

                            jaExiste = false;

                            foreach (int _i in _game.objetos[i, j + 1].indiceRua)

                            {

                                if (_i == indice)

                                {

                                    jaExiste = true;

                                }

                            }

                            if (!jaExiste)

                            {

                                _game.objetos[i, j + 1].indiceRua.Add(indice);

                            }

                        }

                        if (j > 0 && _game.objetos[i, j - 1].tipo != TIPO_NULL && _game.objetos[i, j - 1].tipo != TIPO_RUA)

                        {

                            jaExiste = false;

                            foreach (int _i in _game.objetos[i, j - 1].indiceRua)

                            {

                                if (_i == indice)

                                {

                                    jaExiste = true;

                                }

                            }

                            if (!jaExiste)

                            {

                                _game.objetos[i, j - 1].indiceRua.Add(indice);

                            }

                        }



                        // Both breaks are needed to leave the nested scan once a seed is found.
                        achou = true;

                        break;

                    }

                }



                if (achou)

                {

                    break;

                }

            }



            // Faz a busca em largura a partir do PRIMEIRO indice que foi achado

            if (achou)

            {

                // Breadth-first flood: each round replaces the frontier with the unvisited road
                // cells next to it, and existe stays true only when a round adds nothing.
                existe = false;



                while (!existe)

                {

                    existe = true;



                    // The old frontier is kept in _x2 and _y2 while new lists collect the next
                    // ring.
                    _x2 = _x;

                    _y2 = _y;



                    _x = new List<int>();

                    _y = new List<int>();



                    for (int i = 0; i < _x2.Count; ++i)

                    {

                        int x = _x2[i];

                        int y = _y2[i];



                        // para cada um dos que foram adicionados, faz a verificacao para cada um pra saber se existe rua

                        if (x < ruaTamanho - 1 && MAPA_RUAS[x + 1, y] && !ruaEncontrada[x + 1, y])

                        {

                            // A cell is marked when it is added, not when it is expanded, so no
                            // cell enters the frontier twice even when two frontier cells share
                            // it.
                            _x.Add(x + 1);

                            _y.Add(y);

                            ruaEncontrada[x + 1, y] = true;

                            existe = false;

                        }

                        if (x > 0 && MAPA_RUAS[x - 1, y] && !ruaEncontrada[x - 1, y])

                        {

                            _x.Add(x - 1);

                            _y.Add(y);

                            ruaEncontrada[x - 1, y] = true;

                            existe = false;

                        }

                        if (y < ruaTamanho - 1 && MAPA_RUAS[x, y + 1] && !ruaEncontrada[x, y + 1])

                        {

                            _x.Add(x);

                            _y.Add(y + 1);

                            ruaEncontrada[x, y + 1] = true;

                            existe = false;

                        }

                        if (y > 0 && MAPA_RUAS[x, y - 1] && !ruaEncontrada[x, y - 1])

                        {

                            _x.Add(x);

                            _y.Add(y - 1);

                            ruaEncontrada[x, y - 1] = true;

                            existe = false;

                        }

                    }



                    // adiciona o indice nos objetos adjacentes as ruas encontradas

                    if (_x.Count > 0)

                    {

                        // Objects next to each newly found road cell get the current label, with
                        // the same duplicate check used for the seed.
                        for (int i = 0; i < _x.Count; ++i)

                        {

                            int x = _x[i];

                            int y = _y[i];



                            if (x < ruaTamanho - 1 && _game.objetos[x + 1, y].tipo != TIPO_NULL && _game.objetos[x + 1, y].tipo != TIPO_RUA)

                            {

                                jaExiste = false;

                                foreach (int _i in _game.objetos[x + 1, y].indiceRua)

                                {

                                    if (_i == indice)

                                    {

                                        jaExiste = true;

                                    }

                                }

                                if (!jaExiste)

                                {

                                    _game.objetos[x + 1, y].indiceRua.Add(indice);

                                }

                            }

                            if (x > 0 && _game.objetos[x - 1, y].tipo != TIPO_NULL && _game.objetos[x - 1, y].tipo != TIPO_RUA)

                            {

                                jaExiste = false;

                                foreach (int _i in _game.objetos[x - 1, y].indiceRua)

                                {

                                    if (_i == indice)

                                    {

                                        jaExiste = true;

                                    }

                                }

                                if (!jaExiste)

                                {

                                    _game.objetos[x - 1, y].indiceRua.Add(indice);

                                }

                            }

                            if (y < ruaTamanho - 1 && _game.objetos[x, y + 1].tipo != TIPO_NULL && _game.objetos[x, y + 1].tipo != TIPO_RUA)

                            {

                                jaExiste = false;

                                foreach (int _i in _game.objetos[x, y + 1].indiceRua)

                                {

                                    if (_i == indice)

                                    {

                                        jaExiste = true;

                                    }

                                }

                                if (!jaExiste)

                                {

                                    _game.objetos[x, y + 1].indiceRua.Add(indice);

                                }

                            }

                            if (y > 0 && _game.objetos[x, y - 1].tipo != TIPO_NULL && _game.objetos[x, y - 1].tipo != TIPO_RUA)

                            {

                                jaExiste = false;

                                foreach (int _i in _game.objetos[x, y - 1].indiceRua)

                                {

                                    if (_i == indice)

                                    {

                                        jaExiste = true;

                                    }

                                }

                                if (!jaExiste)

                                {

                                    _game.objetos[x, y - 1].indiceRua.Add(indice);

                                }

                            }

                        }

                    }

                    else { break; }

                }

            }

            else { break; }



            // se nao tiver esgotado as ruas de 1 indice, entao tem que atribuir a logica novamente pra mais indices

            indice++;

        } while (achou);

    }



    /// <summary>

    /// Chamado SOMENTE em objetos do tipo RUA para atualizar as curvas das ruas

    /// </summary>

    public void atualizar_ruas()

    {

        // Only road cells reshape themselves; every other type returns at once.
        if (tipo != TIPO_RUA) return;



        bool cima, baixo, direita, esquerda;

        cima = baixo = direita = esquerda = false;

        // cima and baixo are +y and -y, direita and esquerda are +x and -x; cells past the edge
        // count as having no road.
        int ruaTamanho = MAPA_RUAS.GetLength(0);



        int qtdDirecoes = 0;

        // Starts from the current shape so the method can tell below whether anything changed.
        int subTipoFinal = subTipo;

        int rotacaoFinal = rotacao;



        if (_x < ruaTamanho - 1) { direita = MAPA_RUAS[_x + 1, _y]; }

        if (_x > 0) { esquerda = MAPA_RUAS[_x - 1, _y]; }

        if (_y < ruaTamanho - 1) { cima = MAPA_RUAS[_x, _y + 1]; }

        if (_y > 0) { baixo = MAPA_RUAS[_x, _y - 1]; }



        qtdDirecoes = direita ? qtdDirecoes + 1 : qtdDirecoes;

        qtdDirecoes = esquerda ? qtdDirecoes + 1 : qtdDirecoes;

        qtdDirecoes = cima ? qtdDirecoes + 1 : qtdDirecoes;

        qtdDirecoes = baixo ? qtdDirecoes + 1 : qtdDirecoes;



        // Example: roads only to the right and left give two directions in a line, so SUB_ruaI at
        // ROT_0; roads to the right and below give SUB_ruaL at ROT_270.
        if (qtdDirecoes == 0) { subTipoFinal = SUB_ruaDefault; }

        // A dead end turns toward its only neighbour, using the same angle per side that mudarTipo
        // uses to face a building toward a road.
        if (qtdDirecoes == 1) { subTipoFinal = SUB_ruaU;

            if (direita) { rotacaoFinal = ROT_180; }

            if (esquerda) { rotacaoFinal = ROT_0; }

            if (cima) { rotacaoFinal = ROT_90; }

            if (baixo) { rotacaoFinal = ROT_270; }

        }

        if (qtdDirecoes == 2) {

            if (direita && esquerda) { subTipoFinal = SUB_ruaI; rotacaoFinal = ROT_0; }

            else if (baixo && cima) { subTipoFinal = SUB_ruaI; rotacaoFinal = ROT_90; }

            else { subTipoFinal = SUB_ruaL;

                // The four corners: below with right gives 270, below with left gives 0, above
                // with right gives 180, and above with left gives 90 degrees.
                if (baixo) {

                    if (direita) { rotacaoFinal = ROT_270; }

                    else if (esquerda) { rotacaoFinal = ROT_0; }

                } else if (cima) {

                    if (direita) { rotacaoFinal = ROT_180; }

                    else if (esquerda) { rotacaoFinal = ROT_90; }

                }

            }

        }

        // A T junction is rotated by its one missing side; exactly one of these tests matches when
        // three sides have roads.
        if (qtdDirecoes == 3) { subTipoFinal = SUB_ruaT;

            if (!direita) { rotacaoFinal = ROT_0; }

            if (!esquerda) { rotacaoFinal = ROT_180; }

            if (!cima) { rotacaoFinal = ROT_270; }

            if (!baixo) { rotacaoFinal = ROT_90; }

        }

        // Four neighbours give a crossing, which keeps its current rotation.
        if (qtdDirecoes == 4) { subTipoFinal = SUB_ruaX; }



        // Nothing changed, so the model is left untouched.
        if (subTipo == subTipoFinal && rotacao == rotacaoFinal) return;



        // A new shape needs a new prefab, so the old model is destroyed before the replacement is
        // spawned in the same place.
        if (subTipo != subTipoFinal) {

            GameObject.Destroy(objeto3D);



            if (subTipoFinal == SUB_ruaDefault) {

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_RUA1, new Vector3(_x, 0, _y), Quaternion.identity);

            }

            if (subTipoFinal == SUB_ruaI) {

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_RUARETA, new Vector3(_x, 0, _y), Quaternion.identity);

            }

            if (subTipoFinal == SUB_ruaL) {

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_RUAL, new Vector3(_x, 0, _y), Quaternion.identity);

            }

            if (subTipoFinal == SUB_ruaT) {

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_RUAT, new Vector3(_x, 0, _y), Quaternion.identity);

            }

            if (subTipoFinal == SUB_ruaX) {

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_RUAX, new Vector3(_x, 0, _y), Quaternion.identity);

            }

            if (subTipoFinal == SUB_ruaU) {

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_RUAU, new Vector3(_x, 0, _y), Quaternion.identity);

            }



            // The fresh prefab sits at zero rotation, so rotacao is set to match it; the rotation
            // step below then runs for any target other than ROT_0.
            rotacao = ROT_0;

        }

        

        // Keeps the X and Z angles and sets Y from rotacaoFinal, with the same mapping as
        // girarImediatamente.
        if (rotacao != rotacaoFinal) {

            Vector3 atualRotacao = objeto3D.transform.eulerAngles;



            if (rotacaoFinal == ROT_0) { atualRotacao.y = 0f; }

            if (rotacaoFinal == ROT_90) { atualRotacao.y = 90f; }

            if (rotacaoFinal == ROT_180) { atualRotacao.y = 180f; }

            if (rotacaoFinal == ROT_270) { atualRotacao.y = 270f; }



            objeto3D.transform.rotation = Quaternion.Euler(atualRotacao);

        }



        // Stored last, after the model matches, so the next call compares against what is on
        // screen.
        subTipo = subTipoFinal;

        rotacao = rotacaoFinal;

    }



    /// <summary>

    /// Todos os botões de dinheiro tem um valor por segundo. um tempo eh contado, e quando atinge o valor limite do timer, ele retorna o valor

    /// Soh deve funcionar quando o subTipo esta definido. Retorna true quando o objeto deve ser liberado aqui

    /// </summary>

    public bool contarMoneda()

    {

        // Only houses earn coins; a true return means this house's coin cycle has just completed.
        if (tipo != TIPO_CASA && tipo != TIPO_CASINHA && tipo != TIPO_CASONA) { return false; }



        // After a completed cycle the counting stops until resetarMoneda runs, so each cycle
        // returns true once.
        if (moedaAcionada) { return false; }



        // Population per house size is 10, 35 or 100. It is also the amount of food and service
        // each cycle takes, and it matches retornarPopulacao and the multiplier in
        // calcularValorCasa.
        int populacao = 0;



        if (tipo == TIPO_CASINHA) { populacao = 10; }

        if (tipo == TIPO_CASA) { populacao = 35; }

        if (tipo == TIPO_CASONA) { populacao = 100; }



        // Looks for food no more than once per check time and stops looking once the house is fed.
        // It takes the first shop, in grid order, that shares a road label with this house and
        // holds at least the population in stock. Example: a TIPO_CASA (35) on a network shared
        // with a shop holding 300 takes 35, leaving 265.
        if (!barrigaCheia && contMoneda >= nextLojaCheck) {

            foreach (Objeto item in _game.objetos) {

                if (item.tipo != TIPO_LOJA) {

                    continue;

                }

                foreach (int indiceMinha in indiceRua) {

                    foreach (int indiceLoja in item.indiceRua) {

                        if (indiceMinha == indiceLoja && item.estoqueComida >= populacao) {

                            item.estoqueComida -= populacao;

                            barrigaCheia = true;

                            break;

                        }

                    }

                    if (barrigaCheia) { break; }

                }

                if (barrigaCheia) { break; }

            }



            if (!barrigaCheia) {

                // No shop could feed the house, so the next try is put off by 0.3 to 1.5 seconds
                // of cycle time; a hungry house retries several times within one 10-second cycle.
                nextLojaCheck += UnityEngine.Random.Range(0.3f, 1.5f);

            }

        }



        // The same search for public buildings of either size, drawing from estoquePublic instead.
        if (!servicoCheia && contMoneda >= nextPublicCheck) {

            foreach (Objeto item in _game.objetos) {

                if (item.tipo != TIPO_PUBLICO_PEQUENO && item.tipo != TIPO_PUBLICO_GRANDE) {

                    continue;

                }

                foreach (int indiceMinha in indiceRua) {

                    foreach (int indicePublico in item.indiceRua) {

                        if (indiceMinha == indicePublico && item.estoquePublic >= populacao) {

                            item.estoquePublic -= populacao;

                            servicoCheia = true;

                            break;

                        }

                    }

                    if (servicoCheia) { break; }

                }

                if (servicoCheia) { break; }

            }



            if (!servicoCheia) {

                nextPublicCheck += UnityEngine.Random.Range(0.3f, 1.5f);

            }

        }



        // Time.deltaTime advances the cycle by the frame's length in seconds.
        contMoneda += Time.deltaTime;



        // The cycle completes when the counter passes CONT_MAX (10 seconds).
        if (contMoneda > CONT_MAX && !moedaAcionada)

        {

            moedaAcionada = true; // aciona o botao dentro do _game

            return true;

        }



        return false;

    }



    /// <summary>

    /// Depois que o botao de moeda eh pressionado e o painel eh fechado, os valores eh resetado

    /// </summary>

    public void resetarMoneda()

    {

        // Starts a new coin cycle: all three satisfaction flags are cleared, so food, service and
        // energy have to be obtained again before the next calcularValorCasa.
        valorMoneda = 0;

        contMoneda = 0f;

        moedaAcionada = false;

        energiaCheia = servicoCheia = barrigaCheia = false;

        nextLojaCheck = nextPublicCheck = 1.5f;

    }



    /// <summary>

    /// Soh deve funcionar quando o subTipo esta definido. Retorna true quando o objeto deve liberar o botao de contRaio

    /// </summary>

    public bool contarRaio()

    {

        // Only power plants count. Otherwise this follows contarMoneda without the neighbour
        // checks: add the frame time, and once past 10 seconds raise raioAcionada and return true
        // a single time until resetarRaio.
        if (tipo != TIPO_USINA) { return false; }



        if (raioAcionada) { return false; }



        contRaio += Time.deltaTime;



        if (contRaio > CONT_MAX && !raioAcionada)

        {

            raioAcionada = true; // aciona o botao dentro do _game

            return true;

        }



        return false;

    }



    /// <summary>

    /// Depois que o botao de contRaio eh pressionado e o painel eh fechado, os valores eh resetado

    /// </summary>

    public void resetarRaio()

    {

        valorRaio = 0;

        contRaio = 0f;

        raioAcionada = false;

    }



    /// <summary>

    /// Soh deve funcionar quando o subTipo esta definido. Retorna true quando o objeto deve liberar o botao de comida

    /// </summary>

    public bool contarComida()

    {

        // Farms only; the same 10-second pattern, paused by comidaAcionada until resetarComida.
        if (tipo != TIPO_FARM) { return false; }



        if (comidaAcionada) { return false; }



        contComida += Time.deltaTime;



        if (contComida > CONT_MAX && !comidaAcionada)

        {

            comidaAcionada = true; // aciona o botao dentro do _game

            return true;

        }



        return false;

    }



    /// <summary>

    /// Depois que o botao de comida eh pressionado e o painel eh fechado, os valores eh resetado

    /// </summary>

    public void resetarComida()

    {

        valorComida = 0;

        contComida = 0f;

        comidaAcionada = false;

    }



    /// <summary>

    /// Soh deve funcionar quando o subTipo esta definido. Retorna true quando o objeto deve liberar o botao de tijolo

    /// </summary>

    public bool contarTijolo()

    {

        // Factories only; the same 10-second pattern, paused by tijoloAcionada until
        // resetarTijolo.
        if (tipo != TIPO_FABRICA) { return false; }



        if (tijoloAcionada) { return false; }



        contTijolo += Time.deltaTime;



        if (contTijolo > CONT_MAX && !tijoloAcionada)

        {

            tijoloAcionada = true; // aciona o botao dentro do _game

            return true;

        }



        return false;

    }



    /// <summary>

    /// Depois que o botao de tijolo eh pressionado e o painel eh fechado, os valores eh resetado

    /// </summary>

    public void resetarTijolo()

    {

        valorTijolo = 0;

        contTijolo = 0f;

        tijoloAcionada = false;

    }



    /// <summary>
    /// Refills shop food from the global pool and restores public building capacity. Both timers
    /// advance by Time.deltaTime on each call, so the 20-second and 10-second periods hold only
    /// when this runs once per frame.
    /// </summary>
    public void encherEstoque()

    {

        // Applies to shops and public buildings only.
        if (tipo != TIPO_LOJA && tipo != TIPO_PUBLICO_GRANDE && tipo != TIPO_PUBLICO_PEQUENO) { return; }



        int confere = 0;



        if (tipo == TIPO_LOJA) {

            // Shops refill when empty or every 20 seconds; contPublic serves as the timer for both
            // branches.
            contPublic += Time.deltaTime;

            if (estoqueComida <= 0 || contPublic > 20f) {

                contPublic = 0f;

                // The refill tops the stock up to the shop's capacity of 100, 300 or 700. Example:
                // a SUB_normal shop holding 120 asks for 180; with 500 food in _game._comida it
                // ends at 300, and the pool ends at 320.
                if (subTipo == SUB_pequeno) { confere = 100 - estoqueComida; }

                if (subTipo == SUB_normal) { confere = 300 - estoqueComida; }

                if (subTipo == SUB_grande) { confere = 700 - estoqueComida; }

                if (_game._comida >= confere) {

                    estoqueComida += confere;

                    _game._comida -= confere;

                } else {

                    // When the global pool cannot cover the request, the shop takes all of it and
                    // the pool drops to zero. Example: the same shop with only 100 in the pool
                    // ends at 220. An empty shop repeats this request on every call until food
                    // arrives.
                    estoqueComida += _game._comida;

                    _game._comida = 0;

                }

            }

        }



        // Public buildings do not draw from a shared pool; every 10 seconds their capacity is
        // restored to full, 150 or 1500.
        if (tipo == TIPO_PUBLICO_PEQUENO || tipo == TIPO_PUBLICO_GRANDE) {

            if (tipo == TIPO_PUBLICO_PEQUENO) { confere = 150; }

            if (tipo == TIPO_PUBLICO_GRANDE) { confere = 1500; }

            contPublic += Time.deltaTime;

            if (contPublic > CONT_MAX) {

                estoquePublic = confere;

                contPublic = 0f;

            }

        }

    }



    /// <summary>

    /// Calcula os valores das contagem de felicidade de acordo com as indicacoes nos blocos vizinhos. Nesse caso, nao foi feita uma busca de cada uma das casas,

    /// e sim dentro das redondezas (dimensoes quadradas 3x3). Maximo 5.

    /// </summary>

    public int calcularValorCasa()

    {

        // variaveis locais

        bool temRua, temArvore;

        // Scores up to five points and turns them into this cycle's coin value. It has to run
        // after a completed coin cycle and before resetarMoneda clears the flags it reads.
        int somaFelicidade = 0;



        // calcula o valor do gasto de energia

        int consumoEnergia = 0;

        // Energy use equals the house's population.
        if (tipo == TIPO_CASINHA) { consumoEnergia = 10; }

        if (tipo == TIPO_CASA) { consumoEnergia = 35; }

        if (tipo == TIPO_CASONA) { consumoEnergia = 100; }



        // debito na energia de cada vez que eh pago na conta

        if (_game._energia >= consumoEnergia)

        {

            // Energy is paid from the global pool whenever enough is left, and energiaCheia then
            // stays set until resetarMoneda. With too little energy nothing is taken and the point
            // is lost for this call.
            energiaCheia = true;

            _game._energia -= consumoEnergia;

        }



        somaFelicidade += barrigaCheia ? 1 : 0;

        somaFelicidade += energiaCheia ? 1 : 0;

        somaFelicidade += servicoCheia ? 1 : 0;



        // The road and tree points are worked out from the maps on each call, unlike the three
        // flags earned during the cycle.
        temRua = temArvore = false;



        // percorre os vizinhos e descobre se tem algum elemento

        if (_x < MAPA_RUAS.GetLength(0) - 1 && MAPA_RUAS[_x + 1, _y])

        {

            temRua = true;

        }

        if (_x > 0 && MAPA_RUAS[_x - 1, _y])

        {

            temRua = true;

        }

        if (_y < MAPA_RUAS.GetLength(1) - 1 && MAPA_RUAS[_x, _y + 1])

        {

            temRua = true;

        }

        if (_y > 0 && MAPA_RUAS[_x, _y - 1])

        {

            temRua = true;

        }



        // Any environment object among the eight surrounding cells gives the tree point.
        if (MAPA_ARVORES[_x, _y] > 0)

        {

            temArvore = true;

        }



        somaFelicidade += temRua ? 1 : 0;

        somaFelicidade += temArvore ? 1 : 0;



        // Points map to a base value that grows faster than the points do: 0, 1, 2, 3, 4 and 5
        // points give 1, 2, 5, 7, 10 and 15.
        if (somaFelicidade == 0) { valorMoneda = 1; }

        if (somaFelicidade == 1) { valorMoneda = 2; }

        if (somaFelicidade == 2) { valorMoneda = 5; }

        if (somaFelicidade == 3) { valorMoneda = 7; }

        if (somaFelicidade == 4) { valorMoneda = 10; }

        if (somaFelicidade == 5) { valorMoneda = 15; }



        // The base is multiplied by population. Example: a TIPO_CASA that was fed and powered,
        // next to a road but with no service or trees, has 3 points, a base of 7, and earns 7
        // times 35, or 245.
        if (tipo == TIPO_CASINHA) { valorMoneda *= 10; }

        if (tipo == TIPO_CASA) { valorMoneda *= 35; }

        if (tipo == TIPO_CASONA) { valorMoneda *= 100; }



        // Stores the points as flags, so retornarFelicidade and retornarFelicidadeInt describe the
        // last computed value.
        happy1 = barrigaCheia;

        happy2 = energiaCheia;

        happy3 = servicoCheia;

        happy4 = temRua;

        happy5 = temArvore;



        return valorMoneda;

    }



    /// <summary>

    /// Controler em cima da producao das fazendas

    /// </summary>

    public int calcularValorFarm() {

        // Every farm earns 150, plus 300 per barn and 200 per silo on the whole map. Example: 2
        // barns and 1 silo give 150 + 600 + 200 = 950. retornarFazendaProducao shows the same
        // formula without storing the result.
        valorComida = 150 + (qtd_barn * 300) + (qtd_silo * 200);



        return valorComida;

    }



    /// <summary>

    /// Controle em cima da producao de energia das usinas

    /// </summary>

    public int calcularValorUsina() {

        // Power per cycle by size is 150, 500 or 1500; any other subTipo keeps the last valorRaio.
        if (subTipo == SUB_pequeno) {

            valorRaio = 150;

        }

        if (subTipo == SUB_normal) {

            valorRaio = 500;

        }

        if (subTipo == SUB_grande) {

            valorRaio = 1500;

        }



        return valorRaio;

    }



    /// <summary>

    /// Controle da producao de fabricas e tijolos

    /// </summary>

    public int calcularValorFabrica() {

        // Bricks per cycle by size are 10, 20 or 30; any other subTipo keeps the last valorTijolo.
        if (subTipo == SUB_pequeno) {

            valorTijolo = 10;

        }

        if (subTipo == SUB_normal) {

            valorTijolo = 20;

        }

        if (subTipo == SUB_grande) {

            valorTijolo = 30;

        }



        return valorTijolo;

    }



    /// <summary>

    /// Retorna a quantidade de pessoas que mora no objeto Casa na string. Se for outro tipo, retorna 0

    /// </summary>

    public string retornarPopulacao() {

        // The same populations as contarMoneda, as text for display.
        if (tipo == TIPO_CASINHA) { return "10"; }

        if (tipo == TIPO_CASA) { return "35"; }

        if (tipo == TIPO_CASONA) { return "100"; }



        return "0";

    }



    /// <summary>

    /// Manual dos valores de felicidade da casa

    /// </summary>

    public void setFelicidade(int qtd)

    {

        // Fills the flags from happy1 upward, because the post-decrement compares before it
        // subtracts. Example: qtd 3 sets happy1 to happy3 true and the other two false; zero or
        // less clears all five, and five or more sets all five.
        happy1 = qtd-- > 0 ? true : false;

        happy2 = qtd-- > 0 ? true : false;

        happy3 = qtd-- > 0 ? true : false;

        happy4 = qtd-- > 0 ? true : false;

        happy5 = qtd-- > 0 ? true : false;

    }



    /// <summary>

    /// Retorna a quantidade de felicidade em inteiro

    /// </summary>

    public int retornarFelicidadeInt()

    {

        int valor = 0;



        valor += happy1 ? 1 : 0;

        valor += happy2 ? 1 : 0;

        valor += happy3 ? 1 : 0;

        valor += happy4 ? 1 : 0;

        valor += happy5 ? 1 : 0;



        return valor;

    }



    /// <summary>

    /// Retorna uma string do total de felicidade

    /// </summary>

    public string retornarFelicidade()

    {

        int somaFelicidade = 0;

        string ret = string.Empty;



        somaFelicidade += happy1 ? 1 : 0;

        somaFelicidade += happy2 ? 1 : 0;

        somaFelicidade += happy3 ? 1 : 0;

        somaFelicidade += happy4 ? 1 : 0;

        somaFelicidade += happy5 ? 1 : 0;



        // Text for 0 to 5 points; with five flags the count cannot leave that range.
        if (somaFelicidade == 0) { ret = "Very sad"; }

        if (somaFelicidade == 1) { ret = "Sad"; }

        if (somaFelicidade == 2) { ret = "Regular mood"; }

        if (somaFelicidade == 3) { ret = "Very well"; }

        if (somaFelicidade == 4) { ret = "Happy"; }

        if (somaFelicidade == 5) { ret = "Super happy"; }



        return ret;

    }



    /// <summary>
    /// Shows the food stock for shops, the service capacity for public buildings, and an empty
    /// string for every other type.
    /// </summary>
    public string retornarEstoque()

    {

        string ret = string.Empty;



        if (tipo == TIPO_LOJA)

        {

            ret = estoqueComida.ToString();

        }

        if (tipo == TIPO_PUBLICO_GRANDE || tipo == TIPO_PUBLICO_PEQUENO)

        {

            ret = estoquePublic.ToString();

        }



        return ret;

    }



    public string retornarFazendaProducao()

    {

        return (150 + (qtd_barn * 300) + (qtd_silo * 200)).ToString();

    }



    public string retornarTimeRemaning()

    {

        int valor = 0;

        if (tipo == TIPO_USINA) {

            // Seconds left in the 10-second cycle, rounded up. Example: contRaio at 3.2 gives 6.8,
            // shown as 7. Just after a cycle completes, at 10.02 for instance, the ceiling of
            // -0.02 is 0.
            valor = Mathf.CeilToInt(CONT_MAX - contRaio);

        }

        if (tipo == TIPO_FARM) {

            valor = Mathf.CeilToInt(CONT_MAX - contComida);

        }

        if (tipo == TIPO_FABRICA) {

            valor = Mathf.CeilToInt(CONT_MAX - contTijolo);

        }



        // The number and the word are joined with no space, as in 7seconds; types other than power
        // plant, farm and factory give 0seconds.
        return valor + "seconds";

    }



    /// <summary>

    /// Resetter

    /// </summary>

    private void resetarTudo()

    {

        // Clears all four production cycles, the stock timer and the happiness flags. The stocks
        // themselves are not touched here, so callers zero estoqueComida and estoquePublic
        // separately.
        resetarMoneda();

        resetarRaio();

        resetarComida();

        resetarTijolo();

        contPublic = 0;

        happy1 = happy2 = happy3 = happy4 = happy5 = false;

    }



    public float retornarAltura()

    {

        // Height of the model's renderer bounds in world units, or 0 for a cell with no model.
        if (objeto3D != null)

        {

            return objeto3D.renderer.bounds.size.y;

        }

        else

        {

            return 0f;

        }

    }



    /// <summary>
    /// Loads each prefab by its path under a Resources folder. A missing path leaves that field
    /// null, and instantiating that type later fails. Run this once before any cell is placed or
    /// rebuilt.
    /// </summary>
    public static void carregarItens()

    {

        // Carrega os arquivos base

        OBJ_RUA1 = Resources.Load("Ruas/ruaDefault") as GameObject;

        OBJ_RUAX = Resources.Load("Ruas/ruaCruz") as GameObject;

        OBJ_RUARETA = Resources.Load("Ruas/ruaReta") as GameObject;

        OBJ_RUAT = Resources.Load("Ruas/ruaT") as GameObject;

        OBJ_RUAL = Resources.Load("Ruas/ruaL") as GameObject;

        OBJ_RUAU = Resources.Load("Ruas/ruaU") as GameObject;

        OBJ_CASA1 = Resources.Load("Casas/Casa1") as GameObject;

        OBJ_CASA2 = Resources.Load("Casas/Casa2") as GameObject;

        OBJ_CASA3 = Resources.Load("Casas/Casa3") as GameObject;

        OBJ_CASA4 = Resources.Load("Casas/Casa4") as GameObject;

        OBJ_CASA5 = Resources.Load("Casas/Casa5") as GameObject;

        OBJ_CASINHA1 = Resources.Load("Casas/Casinha1") as GameObject;

        OBJ_CASINHA2 = Resources.Load("Casas/Casinha2") as GameObject;

        OBJ_CASINHA3 = Resources.Load("Casas/Casinha3") as GameObject;

        OBJ_CASINHA4 = Resources.Load("Casas/Casinha4") as GameObject;

        OBJ_CASINHA5 = Resources.Load("Casas/Casinha5") as GameObject;

        OBJ_CASONA1 = Resources.Load("Casas/Casona1") as GameObject;

        OBJ_CASONA2 = Resources.Load("Casas/Casona2") as GameObject;

        OBJ_CASONA3 = Resources.Load("Casas/Casona3") as GameObject;

        OBJ_CASONA4 = Resources.Load("Casas/Casona4") as GameObject;

        OBJ_CASONA5 = Resources.Load("Casas/Casona5") as GameObject;

        OBJ_FABRICA_PEQUENA = Resources.Load("FabricasUsinas/FabricaPequena") as GameObject;

        OBJ_FABRICA_MEDIA = Resources.Load("FabricasUsinas/FabricaNormal") as GameObject;

        OBJ_FABRICA_GRANDE = Resources.Load("FabricasUsinas/FabricaGrande") as GameObject;

        OBJ_USINA_PEQUENA = Resources.Load("FabricasUsinas/UsinaPequena") as GameObject;

        OBJ_USINA_MEDIA = Resources.Load("FabricasUsinas/UsinaMedia") as GameObject;

        OBJ_USINA_GRANDE = Resources.Load("FabricasUsinas/UsinaGrande") as GameObject;

        OBJ_LOJA_PEQUENA = Resources.Load("Lojas/LojaPequena") as GameObject;

        OBJ_LOJA_MEDIA = Resources.Load("Lojas/LojaMedia") as GameObject;

        OBJ_LOJA_GRANDE = Resources.Load("Lojas/LojaGrande") as GameObject;

        OBJ_ESCOLA_PEQUENA = Resources.Load("Publicos/EscolaPequena") as GameObject;

        OBJ_ESCOLA_GRANDE = Resources.Load("Publicos/EscolaGrande") as GameObject;

        OBJ_HOSPITAL_PEQUENA = Resources.Load("Publicos/HospitalPequeno") as GameObject;

        OBJ_HOSPITAL_GRANDE = Resources.Load("Publicos/HospitalGrande") as GameObject;

        OBJ_POLICIA_PEQUENA = Resources.Load("Publicos/PoliciaPequena") as GameObject;

        OBJ_POLICIA_GRANDE = Resources.Load("Publicos/PoliciaGrande") as GameObject;

        OBJ_ARVORES = Resources.Load("Ambiental/Arvores") as GameObject;

        OBJ_LAGO = Resources.Load("Ambiental/Lago") as GameObject;

        OBJ_PEDRA = Resources.Load("Ambiental/Pedra") as GameObject;

        OBJ_FONTE = Resources.Load("Ambiental/Fonte") as GameObject;

        OBJ_FARM = Resources.Load("Fazendas/Farm") as GameObject;

        OBJ_SILO = Resources.Load("Fazendas/Silo") as GameObject;

        OBJ_BARN = Resources.Load("Fazendas/Barn") as GameObject;

    }



    /// <summary>

    /// Faz algo semelhante ao mudarTipo, a diferenca é que instancia um objeto de acordo com o que foi passado

    /// </summary>

    public void instantiateObject3D()

    {

        // Instancia o novo objeto de CASA

        if (tipo == TIPO_CASA) {

            // Rebuilds only the model from the stored tipo and subTipo, at identity rotation.
            // Unlike mudarTipo, it does not touch the maps, the barn and silo counts, stocks,
            // labels, rotation or colour; girarImediatamente and aplicarCor are what apply rotacao
            // and cor to the new model.
            if (subTipo == SUB_casa1)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASA1, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_casa2)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASA2, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_casa3)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASA3, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_casa4)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASA4, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_casa5)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASA5, new Vector3(_x, 0, _y), Quaternion.identity);

        }



        // Instancia o novo objeto de CASINHA

        if (tipo == TIPO_CASINHA) {

            if (subTipo == SUB_casa1)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASINHA1, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_casa2)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASINHA2, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_casa3)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASINHA3, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_casa4)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASINHA4, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_casa5)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASINHA5, new Vector3(_x, 0, _y), Quaternion.identity);

        }



        // Instancia o novo objeto de CASONA

        if (tipo == TIPO_CASONA) {

            if (subTipo == SUB_casa1)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASONA1, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_casa2)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASONA2, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_casa3)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASONA3, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_casa4)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASONA4, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_casa5)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_CASONA5, new Vector3(_x, 0, _y), Quaternion.identity);

        }



        // Instancia o novo objeto de LOJA

        if (tipo == TIPO_LOJA) {

            if (subTipo == SUB_pequeno)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_LOJA_PEQUENA, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_normal)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_LOJA_MEDIA, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_grande)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_LOJA_GRANDE, new Vector3(_x, 0, _y), Quaternion.identity);

        }



        // Instancia o novo objeto de FABRICA

        if (tipo == TIPO_FABRICA) {

            if (subTipo == SUB_pequeno)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_FABRICA_PEQUENA, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_normal)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_FABRICA_MEDIA, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_grande)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_FABRICA_GRANDE, new Vector3(_x, 0, _y), Quaternion.identity);

        }



        // Instancia o novo objeto de USINA

        if (tipo == TIPO_USINA) {

            if (subTipo == SUB_pequeno)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_USINA_PEQUENA, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_normal)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_USINA_MEDIA, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_grande)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_USINA_GRANDE, new Vector3(_x, 0, _y), Quaternion.identity);

        }



        // Instancia o novo objeto de AMBIENTE

        if (tipo == TIPO_AMBIENTE) {

            if (subTipo == SUB_arvore)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_ARVORES, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_fonte)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_FONTE, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_pedra)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_PEDRA, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_lago)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_LAGO, new Vector3(_x, 0, _y), Quaternion.identity);

        }



        // Instancia o novo objeto de PUBLICO PEQUENO

        if (tipo == TIPO_PUBLICO_PEQUENO) {

            if (subTipo == SUB_escola)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_ESCOLA_PEQUENA, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_hospital)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_HOSPITAL_PEQUENA, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_policia)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_POLICIA_PEQUENA, new Vector3(_x, 0, _y), Quaternion.identity);

        }



        // Instancia o novo objeto de PUBLICO GRANDE

        if (tipo == TIPO_PUBLICO_GRANDE) {

            if (subTipo == SUB_escola)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_ESCOLA_GRANDE, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_hospital)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_HOSPITAL_GRANDE, new Vector3(_x, 0, _y), Quaternion.identity);

            if (subTipo == SUB_policia)

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_POLICIA_GRANDE, new Vector3(_x, 0, _y), Quaternion.identity);

        }



        // Instancia o novo objeto de FAZENDA

        if (tipo == TIPO_FARM) {

            objeto3D = (GameObject)GameObject.Instantiate(OBJ_FARM, new Vector3(_x, 0, _y), Quaternion.identity);

        }



        // Instancia o novo objeto de SILO

        if (tipo == TIPO_SILO) {

            objeto3D = (GameObject)GameObject.Instantiate(OBJ_SILO, new Vector3(_x, 0, _y), Quaternion.identity);

        }



        // Instancia o novo objeto de CELEIRO

        if (tipo == TIPO_BARN) {

            objeto3D = (GameObject)GameObject.Instantiate(OBJ_BARN, new Vector3(_x, 0, _y), Quaternion.identity);

        }



        // Verifica o tipo do objeto

        if (tipo == TIPO_RUA) {

            // Roads use their stored subTipo directly here, because the shape was already chosen
            // by atualizar_ruas.
            if (subTipo == SUB_ruaDefault) {

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_RUA1, new Vector3(_x, 0, _y), Quaternion.identity);

            }

            if (subTipo == SUB_ruaI) {

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_RUARETA, new Vector3(_x, 0, _y), Quaternion.identity);

            }

            if (subTipo == SUB_ruaL) {

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_RUAL, new Vector3(_x, 0, _y), Quaternion.identity);

            }

            if (subTipo == SUB_ruaT) {

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_RUAT, new Vector3(_x, 0, _y), Quaternion.identity);

            }

            if (subTipo == SUB_ruaX) {

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_RUAX, new Vector3(_x, 0, _y), Quaternion.identity);

            }

            if (subTipo == SUB_ruaU) {

                objeto3D = (GameObject)GameObject.Instantiate(OBJ_RUAU, new Vector3(_x, 0, _y), Quaternion.identity);

            }

        }

    }



    /// <summary>

    /// Inicializa as listas de cada elemento da matriz do mapa

    /// </summary>

    public static void criarMapaRuas(int tamanho)

    {

        // Both maps are square and sized to the grid. They must exist before any mudarTipo or
        // demolir, which index them, and for indexarRuas their size has to match _game.objetos.
        MAPA_RUAS = new bool[tamanho, tamanho];

        MAPA_ARVORES = new int[tamanho, tamanho];

        for (int i = 0; i < tamanho; ++i)

        {

            for (int j = 0; j < tamanho; ++j)

            {

                MAPA_RUAS[i, j] = false;

                MAPA_ARVORES[i, j] = 0;

            }

        }

    }

}
